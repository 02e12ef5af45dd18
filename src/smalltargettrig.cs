using UnityEngine;

/// <summary>
/// Small target: like the large and medium targets, but each hit is worth 700.
/// </summary>
public class smalltargettrig : MonoBehaviour
{

	public bool forTimerAnim;
	private float speed;

	public GameObject particleEffects;
	public static bool forParticleEffects_false3;

	// Use this for initialization
	void Start () 
	{
		speed = 100f;
		forTimerAnim = false;
		forParticleEffects_false3 = false;

	}
	
	// Update is called once per frame
	void Update () {
		
		if (forTimerAnim) 
		{
			transform.Translate (0, Time.deltaTime * 1.2f, 0);
			transform.Rotate (0,  Time.deltaTime * speed, 0);
		}
		
		
	}
	
	public void OnTriggerEnter(Collider cc)
	{
		if (cc.gameObject.tag == "Ball")
		{
			forParticleEffects_false3 = true;
			GameController.total_hits_in_levels++;
			GameController.score_counter = 700;
			print ("show me score on small target : " + GameController.score_counter);
			PlayerPrefs.SetInt("save_level_score",PlayerPrefs.GetInt("save_level_score") + GameController.score_counter );

	
			GetComponent<Animator>().enabled = false;
			Instantiate(GameController.instance.small_target,new Vector3(0,17.5f,0),Quaternion.identity);
			Instantiate(particleEffects,transform.position,Quaternion.identity);
			forTimerAnim = true;
			GamePlaySound.instance.gamePlayS [2].Play ();
		
		} 
		
	}
}
