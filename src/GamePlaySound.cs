using UnityEngine;

public class GamePlaySound : MonoBehaviour {

	/// <summary>
	/// GameController's countdown plays entries 4 and 5, so the array needs at least six.
	/// </summary>
	public AudioSource[] gamePlayS;


	//go make a variable of AudioSource which been is child of (GameSoundsController) 

	public static GamePlaySound instance;

	// Use this for initialization
	void Start () {
		instance = this;

	}
	
	// Update is called once per frame
	void Update () {




	}


}
