/*
 * Decides goal or miss after a shot. A collider tagged soundsGoal entering this trigger raises the
 * static counter and sets showresult. Half a second after any entry, showresults plays a sound and
 * spawns a popup. The goal popup appears only when counter is exactly 1, and the miss popup only
 * when it is 0. Start resets counter and the flags.
 */
using UnityEngine;

public class demonetSoundPlayScript : MonoBehaviour {

	public GameObject missPopUp;
	public GameObject goalPopUp;
	public static bool miss;
	public static bool goal;
	public static bool netBorder;
	public static bool both_miss_goal;
	public static bool gkMiss;
	public static bool forknockout_miss;

	public static int counter;
	public bool showresult = false;


	// Use this for initialization
	void Start () 
	{
		counter = 0;
		miss = false;
		goal = false;
		netBorder = false;
		both_miss_goal = false;
		gkMiss = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	 void reset_counter_forGK_miss()
	{
		counter =0;
	}

	public void showresults()
	{
	
		
		if (showresult) {
			if (counter == 1) {
			
				GameObject.FindGameObjectWithTag("soundsGP").GetComponent<GamePlaySound>().gamePlayS[1].Play();
				Instantiate (goalPopUp, new Vector3 (11.6f, 4.48f, -3.17f), Quaternion.Euler (90, 180, 0));
				print("goal in condition");
			}
			print("goal");
		} 
		else
		{
			if (counter == 0) {
				GameObject.FindGameObjectWithTag("soundsGP").GetComponent<GamePlaySound>().gamePlayS[0].Play();
				
				Instantiate (missPopUp, new Vector3 (11.6f, 4.48f, -3.17f), Quaternion.Euler (90, 180, 0));

				print("miss in condition");
				// In knockout mode the first miss ends the match; GameController shows the failed panel.
				if (MainMenu.knockOut_levels == 1) {
					forknockout_miss = true;
				}
			}
			print("miss");
		}
		// Cleared after each check, so a later untagged entry is judged a miss unless another
		// tagged entry sets it again first.
		showresult = false;
	}

		public void OnTriggerEnter(Collider cc)
	{
		if (cc.gameObject.tag == "soundsGoal") 
		{
		 counter ++;
			showresult = true;
		
		}
		// Every entry, tagged or not, schedules its own check.
		Invoke ("showresults", 0.5f);
	}

	public void OnCollisionEnter(Collision c)
	{}



}
