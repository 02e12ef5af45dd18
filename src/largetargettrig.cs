/*
 * Scores a hit when a collider tagged Ball enters. It counts the hit in GameController, sets
 * score_counter to 300 and adds that to the saved save_level_score. It then stops its Animator and
 * spawns a popup and particles, after which Update lifts and spins the object every frame. Entries
 * are not guarded, so each Ball entry scores again.
 */
using UnityEngine;

public class largetargettrig : MonoBehaviour

{

	public static bool time_sprite_bool = false;
	public bool forTimerAnim;
	private float speed;

	public GameObject particleEffects;
	public static bool forParticleEffects_false1;
	
	// Use this for initialization
	void Start () 
	{
		speed = 100f;
		time_sprite_bool = false;
		forTimerAnim = false;
		forParticleEffects_false1 = false;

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
			forParticleEffects_false1 = true;
			GameController.total_hits_in_levels++;
			GameController.score_counter = 300;
			print ("show me score on large target : " + GameController.score_counter);
			// The saved value accumulates: two hits here add 600.
			PlayerPrefs.SetInt("save_level_score",PlayerPrefs.GetInt("save_level_score") + GameController.score_counter );

	
			GetComponent<Animator>().enabled = false;
			Instantiate(GameController.instance.large_target,new Vector3(0,17.5f,0),Quaternion.identity);
			Instantiate(particleEffects,transform.position,Quaternion.identity);
			forTimerAnim = true;
			GamePlaySound.instance.gamePlayS [2].Play ();
		
		} 
		
	}
}
