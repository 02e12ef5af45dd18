/*
 * Scores a hit when a collider tagged Ball enters. It counts the hit in GameController, sets
 * score_counter to 500 and adds that to the saved save_level_score. It then disables its Animator
 * and spawns a popup and particles, after which Update moves the object upward and spins it each
 * frame. The static flag is reset in Start and raised on every hit.
 */
using UnityEngine;

public class mediumtargettrig : MonoBehaviour {

		public static bool time_sprite_bool = false;
		public bool forTimerAnim;
		private float speed;
		
		public GameObject particleEffects;
		public static bool forParticleEffects_false2;
		
		
		// Use this for initialization
		void Start () 
		{
			speed = 100f;
			time_sprite_bool = false;
			forTimerAnim = false;
			forParticleEffects_false2 = false;
			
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
				forParticleEffects_false2 = true;
				GameController.total_hits_in_levels++;
				GameController.score_counter = 500;
				print ("show me score on medium target : " + GameController.score_counter);
				// Shares the save_level_score key with largetargettrig, so a medium hit followed
				// by a large hit adds 800.
				PlayerPrefs.SetInt("save_level_score",PlayerPrefs.GetInt("save_level_score") + GameController.score_counter );
		
				GetComponent<Animator>().enabled = false;
				Instantiate(GameController.instance.medium_target,new Vector3(0,17.5f,0),Quaternion.identity);
				Instantiate(particleEffects,transform.position,Quaternion.identity);
				forTimerAnim = true;
				GamePlaySound.instance.gamePlayS [2].Play ();
			
			} 
			
		}
	}
