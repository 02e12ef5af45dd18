/*
 * Runs one match scene. Start resets the match state, applies the saved flag and audio settings,
 * and picks a time-score, target-hits or knockout mode from MainMenu's level fields. It then
 * starts a ready countdown that ticks once per second. Once the countdown ends, Update decrements
 * game_timer while start_timer is set and checks the active mode's win or loss rule each frame.
 * Either result schedules forcameraLerp and then forlevelcompleteInvoke or forlevelfailInvoke
 * through Invoke. Much of the state is public static and outlives scene loads, so Start resets it
 * on each load.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

	public GameObject finishEffects;
	public GameObject cameraLerp;
	public GameObject wintext;
	public GameObject losstext;
	public GameObject skyparticleeffects;
	public GameObject flag_replace;
	public Sprite[] flags;
	public GameObject[] flag_names;

	public GameObject touchControl;

	public Text target_score;
	/// <summary>
	/// Score in save_level_score that wins a time-mode level; Start sets it per level, from 1500 at
	/// level 1 up to 2900 at level 15.
	/// </summary>
	public static int target_score_int;

	public GameObject timer_obj_KO;
	public static int knock_out_counter;
	public Text target_hits;
	public Text levels_hit;
	public static int target_hits_int;
	/// <summary>
	/// Hits made in the current level, compared with target_hits_int in target-hits mode; this
	/// class only resets it, so another class must raise it for such a level to be won.
	/// </summary>
	public static int total_hits_in_levels;
	/// <summary>
	/// Set true by forcameraLerp after a level ends and false again when the complete panel
	/// appears; Start clears it so a new scene never begins with it set.
	/// </summary>
	public static bool moveCameraBack=false;

	//forpanels
	public GameObject[] panelsGM;

	//for ready steady go
	public GameObject[] readyGo;
	/// <summary>
	/// Step of the ready countdown: 1 to 4 show a readyGo entry, 5 starts play, and it reaches 6
	/// once the repeat is cancelled.
	/// </summary>
	public static int counter_for_go;

	//timer for time panle || target panel
	public GameObject time_panel;
	public GameObject target_panel;

	//sprite show in levels time according to time remain
	public GameObject timer_sprite;
	public GameObject timerPlus;
	public GameObject large_target, medium_target, small_target;
	public static int timer_image_counter;


	//Unity Button casting enum for ShotFlicker script
	public enum Buttonss
	{
		NONE,
		PAUSE,
		RESUME,
		RESTART,
		HOME,
		NEXT,
		RATEUS}
	;


	//gola find script instence for other scripts
	public static GameController instance;
	/// <summary>
	/// Set by the NEXT action to record which mode was played; being static they stay readable
	/// after the 0.Welcome scene loads, and Start clears them.
	/// </summary>
	public static bool next_bool;
	public static bool next_bool1;
	/// <summary>
	/// Gate for both the countdown and the win/loss checks in Update; true from countdown step 5
	/// until the level ends.
	/// </summary>
	public static bool start_timer;

	public GameObject[] targets;
	public GameObject collider_GK;
	public Text timer_text;
	public Text score_text;
	/// <summary>
	/// Seconds left in the level; it can dip a fraction below zero before the loss check fires, and
	/// is then set to -1 to mark the level finished.
	/// </summary>
	public static float game_timer;
	public static int score_counter;
	public static Buttonss btnType;

	/// <summary>
	/// Runs at once and then every second from the InvokeRepeating in Start, so play begins about
	/// four seconds after load. Calls 1 to 3 show readyGo[0..2] with sound 4, and call 4 shows
	/// readyGo[3] with sound 5. Call 5 hides them all, shows the game panel and starts the timer.
	/// </summary>
	void calling_counter ()
	{

		if (counter_for_go <= 5) {

			if (counter_for_go == 1) {

				readyGo [0].SetActive (true);
				readyGo [1].SetActive (false);
				readyGo [2].SetActive (false);
				readyGo [3].SetActive (false);
				GamePlaySound.instance.gamePlayS [4].Play ();

			} else if (counter_for_go == 2) {
				readyGo [0].SetActive (false);
				readyGo [1].SetActive (true);
				readyGo [2].SetActive (false);
				readyGo [3].SetActive (false);
				GamePlaySound.instance.gamePlayS [4].Play ();

			} else if (counter_for_go == 3) {
				readyGo [0].SetActive (false);
				readyGo [1].SetActive (false);
				readyGo [2].SetActive (true);
				readyGo [3].SetActive (false);
				GamePlaySound.instance.gamePlayS [4].Play ();

			} else if (counter_for_go == 4) {
				readyGo [0].SetActive (false);
				readyGo [1].SetActive (false);
				readyGo [2].SetActive (false);
				readyGo [3].SetActive (true);
				GamePlaySound.instance.gamePlayS [5].Play ();


			} else if (counter_for_go == 5) {
				readyGo [0].SetActive (false);
				readyGo [1].SetActive (false);
				readyGo [2].SetActive (false);
				readyGo [3].SetActive (false);
				forpanelsclose ();
				panelsGM [0].SetActive (true);
				start_timer = true;
				// Stops the repeat; above 5 no branch matches, so further calls would only keep
				// raising counter_for_go.
				CancelInvoke ("calling_counter");

			}
             
		}
		counter_for_go++;
		
	}

	void Start ()
	{
		// Keeps the screen awake during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		moveCameraBack = false;
		knock_out_counter = 0;
		total_hits_in_levels = 0;
		// timeScale is global and a pause or level end leaves it at 0, so it is restored when the
		// scene loads.
		Time.timeScale = 1;
		counter_for_go = 1;
		InvokeRepeating ("calling_counter", 0f, 1f);

		next_bool = false;
		start_timer = false;
		next_bool1 = false;
		score_counter = 0;
		// Stores 0 as the level score, which Update shows and compares every frame, so an earlier
		// level's score cannot count toward this one.
		PlayerPrefs.SetInt ("save_level_score", score_counter);
		// Other classes reach this object through instance only after this Start has run.
		instance = this;
		timer_image_counter = 0;

		// saveCountry indexes both flags and flag_names, so it must be in range for both arrays; a
		// missing key reads as 0.
		flag_replace.GetComponent<SpriteRenderer> ().sprite = flags [PlayerPrefs.GetInt ("saveCountry")];
		flag_names [PlayerPrefs.GetInt ("saveCountry")].SetActive (true);

		// A stored value of 2 turns audio off: SOUND disables child 6 of GameSoundsController, and
		// MUSIC disables children 0 to 5, 7 and 8.
		if (PlayerPrefs.GetInt ("SOUND") == 2) {

			GameObject.Find ("GameSoundsController").transform.GetChild (6).GetComponent<AudioSource> ().enabled = false;
		}

		if (PlayerPrefs.GetInt ("MUSIC") == 2) {
			
			GameObject.Find ("GameSoundsController").transform.GetChild (0).GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("GameSoundsController").transform.GetChild (1).GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("GameSoundsController").transform.GetChild (2).GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("GameSoundsController").transform.GetChild (3).GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("GameSoundsController").transform.GetChild (4).GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("GameSoundsController").transform.GetChild (5).GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("GameSoundsController").transform.GetChild (7).GetComponent<AudioSource> ().enabled = false;
			GameObject.Find ("GameSoundsController").transform.GetChild (8).GetComponent<AudioSource> ().enabled = false;
		}

		//TARGET TIMER
		if (MainMenu.storeLevels_T >= 1 && MainMenu.storeLevels_T <= 15) {

			// Time-score mode is checked first, then target hits, then knockout, so if several
			// level fields are set the earlier mode wins. Each level sets the seconds allowed and
			// the score to reach; for example, level 3 gives 100 seconds to reach 1700.
			time_panel.SetActive (true);
			target_panel.SetActive (false);
			timer_obj_KO.SetActive (true);

			if (MainMenu.storeLevels_T == 1) {


				game_timer = 80;
				target_score_int = 1500;
			
			} else if (MainMenu.storeLevels_T == 2) {
				game_timer = 90;
				target_score_int = 1600;
			
			} else if (MainMenu.storeLevels_T == 3) {
				game_timer = 100; 
				target_score_int = 1700;
			
			} else if (MainMenu.storeLevels_T == 4) {
				game_timer = 110;
				target_score_int = 1800;
			
			} else if (MainMenu.storeLevels_T == 5) {
				game_timer = 120;
				target_score_int = 1900; 
			
			} else if (MainMenu.storeLevels_T == 6) {
				game_timer = 130;
				target_score_int = 2000;
			
			} else if (MainMenu.storeLevels_T == 7) {
				game_timer = 130;
				target_score_int = 2100;
			
			} else if (MainMenu.storeLevels_T == 8) {
				game_timer = 150;
				target_score_int = 2200;
			
			} else if (MainMenu.storeLevels_T == 9) {
				game_timer = 160;
				target_score_int = 2300;
			
			} else if (MainMenu.storeLevels_T == 10) {
				game_timer = 170;
				target_score_int = 2400;
			
			} else if (MainMenu.storeLevels_T == 11) {
				game_timer = 180;
				target_score_int = 2500;
			
			} else if (MainMenu.storeLevels_T == 12) {
				game_timer = 190;
				target_score_int = 2600;
			
			} else if (MainMenu.storeLevels_T == 13) {
				game_timer = 200;
				target_score_int = 2700;
			
			} else if (MainMenu.storeLevels_T == 14) {
				game_timer = 230;
				target_score_int = 2800;
			
			} else if (MainMenu.storeLevels_T == 15) {
				game_timer = 250;
				target_score_int = 2900;
			
			}

		}


		//TARGET HITS

		else if (MainMenu.storeLevels_TR >= 1 && MainMenu.storeLevels_TR <= 15) {

			// Target-hits mode sets a number of hits to reach; for example, level 9 gives 170
			// seconds for 25 hits.
			time_panel.SetActive (false);
			target_panel.SetActive (true);
			timer_obj_KO.SetActive (true);

			if (MainMenu.storeLevels_TR == 1) {


				game_timer = 80;
				target_hits_int = 10;

			} else if (MainMenu.storeLevels_TR == 2) {
				game_timer = 90;
				target_hits_int = 10;

			} else if (MainMenu.storeLevels_TR == 3) {
				game_timer = 100; 
				target_hits_int = 15;

			} else if (MainMenu.storeLevels_TR == 4) {
				game_timer = 120;
				target_hits_int = 15;

			} else if (MainMenu.storeLevels_TR == 5) {
				game_timer = 140; 
				target_hits_int = 15;

			} else if (MainMenu.storeLevels_TR == 6) {
				game_timer = 140;
				target_hits_int = 20;

			} else if (MainMenu.storeLevels_TR == 7) {
				game_timer = 140;
				target_hits_int = 20;

			} else if (MainMenu.storeLevels_TR == 8) {
				game_timer = 150;
				target_hits_int = 20;

			} else if (MainMenu.storeLevels_TR == 9) {
				game_timer = 170;
				target_hits_int = 25;

			} else if (MainMenu.storeLevels_TR == 10) {
				game_timer = 180;
				target_hits_int = 25;

			} else if (MainMenu.storeLevels_TR == 11) {
				game_timer = 190;
				target_hits_int = 25;

			} else if (MainMenu.storeLevels_TR == 12) {
				game_timer = 200;
				target_hits_int = 30;

			} else if (MainMenu.storeLevels_TR == 13) {
				game_timer = 210;
				target_hits_int = 30;

			} else if (MainMenu.storeLevels_TR == 14) {
				game_timer = 240;
				target_hits_int = 30;

			} else if (MainMenu.storeLevels_TR == 15) {
				game_timer = 270;
				target_hits_int = 35;

			}

		} else if (MainMenu.knockOut_levels == 1) {

			// Knockout hides the timer and target panels; its only end condition in this class is
			// the forknockout_miss check in Update.
			time_panel.SetActive (false);
			target_panel.SetActive (false);
			timer_obj_KO.SetActive (false);

		}

	}

	public void gamemangerfunctions (int f)
	{


		// The int maps by enum order: 1 PAUSE, 2 RESUME, 3 RESTART, 4 HOME, 5 NEXT, 6 RATEUS. 0 or
		// any other value reaches default and does nothing.
		btnType = (Buttonss)f;
		buttonsActions ();
	}

	void buttonsActions ()
	{
		
		switch (btnType) {
		case Buttonss.PAUSE:
			if (PlayerPrefs.GetInt ("removeads") == 0) {
				AdsManager.Instance.pause_by_renrevel ();
			}
			GameObject.Find ("GameSoundsController").transform.GetChild (7).GetComponent<AudioSource> ().Play ();
			// With timeScale at 0 Time.deltaTime is 0, which freezes the countdown in Update, and
			// pending Invoke calls wait too.
			Time.timeScale = 0;
			forpanelsclose ();
			panelsGM [1].SetActive (true);
			break;
		case Buttonss.RESUME:

			GameObject.Find ("GameSoundsController").transform.GetChild (5).GetComponent<AudioSource> ().Play ();
			Time.timeScale = 1;
			forpanelsclose ();
			panelsGM [0].SetActive (true);
			break;
		case Buttonss.RESTART:
			
			GameObject.Find ("GameSoundsController").transform.GetChild (6).GetComponent<AudioSource> ().Play ();
			// Reset before loading because timeScale carries over into the next scene.
			Time.timeScale = 1;	
			Application.LoadLevel ("1.Shoot");
			break;
		case Buttonss.HOME:

			GameObject.Find ("GameSoundsController").transform.GetChild (6).GetComponent<AudioSource> ().Play ();
			Time.timeScale = 1;	
			Application.LoadLevel ("0.Welcome");
			break;
		case Buttonss.NEXT:
			
			GameObject.Find ("GameSoundsController").transform.GetChild (6).GetComponent<AudioSource> ().Play ();

			// The flags set below are static, so they keep their values across this load.
			Application.LoadLevel ("0.Welcome");
			if (MainMenu.storeLevels_T >= 1 && MainMenu.storeLevels_T <= 15) {
				next_bool = true;
			} else if (MainMenu.storeLevels_TR >= 1 && MainMenu.storeLevels_TR <= 15) {
				next_bool1 = true;
			}
			break;
		case Buttonss.RATEUS:
			
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.grape.football.cup.flickergame");
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Deactivates every object in targets.
	/// </summary>
	public void hideallthetargets ()
	{
		foreach (GameObject o in targets) {
			o.SetActive (false);
		}

	}

	/// <summary>
	/// Deactivates every panel in panelsGM; callers then activate the one panel they want, so only
	/// that panel stays visible.
	/// </summary>
	public void forpanelsclose ()
	{


		foreach (GameObject o in panelsGM) {
			o.SetActive (false);
		}

	}

	// Update is called once per frame
	void Update ()
	{
		// Clamping at zero makes -1 and small negatives show 0:00. For example, 125.4 seconds
		// gives 125 / 60 = 2 and 125 % 60 = 5, shown as 2:05.
		timer_text.text = string.Format ("{0}:{1:00}", (int)Mathf.Max (game_timer, 0) / 60, (int)Mathf.Max (game_timer, 0) % 60);
		// Shows the saved level score, the same value the time-mode win check compares.
		score_text.text = PlayerPrefs.GetInt ("save_level_score").ToString (); 

		//target score conditions

		if (MainMenu.storeLevels_T >= 1 && MainMenu.storeLevels_T <= 15) {

			target_score.text = target_score_int.ToString ();

			if (start_timer) {
				// Decrements only while non-negative, so the timer goes at most one frame's step
				// below zero.
				if (game_timer >= 0) {
					game_timer -= Time.deltaTime;
				} 

				//WIN LEVEL!!

				if (game_timer >= 0 && PlayerPrefs.GetInt ("save_level_score") >= target_score_int) {
					// Win is checked before loss, so reaching the target while the timer is still
					// non-negative counts as a win even in the final half second.
					start_timer = false;
					finishEffects.SetActive (true);
					skyparticleeffects.SetActive (true);
					wintext.SetActive (true);

					GameObject.Find ("GameSoundsController").transform.GetChild (5).GetComponent<AudioSource> ().Play ();

					// Keeps the highest time-mode level beaten; replaying a lower level never
					// lowers it.
					if (PlayerPrefs.GetInt ("LEVELS_TIME") < MainMenu.storeLevels_T) {
						PlayerPrefs.SetInt ("LEVELS_TIME", MainMenu.storeLevels_T);
					} 

					// Adds the level score to the total once, since start_timer is cleared above
					// and this block cannot run again this level.
					PlayerPrefs.SetInt ("save_total_score", PlayerPrefs.GetInt ("save_total_score") + PlayerPrefs.GetInt ("save_level_score"));
					
					touchControl.SetActive (false);
					forpanelsclose ();
					// Camera move at 2 seconds and complete panel at 7; these delays run in scaled
					// time.
					Invoke ("forcameraLerp", 2f);
					Invoke ("forlevelcompleteInvoke", 7f);
					
					print ("print time check in complete level : " + (Mathf.RoundToInt (game_timer)));
					// Marks the level as over; with start_timer false the timer no longer changes.
					game_timer = -1;

				} else if (Mathf.RoundToInt (game_timer) == 0 && PlayerPrefs.GetInt ("save_level_score") < target_score_int) {
					// Loss fires when the rounded timer is 0 while under target, that is, once it
					// drops to 0.5 seconds or below; 0.4 rounds to 0, and Mathf.RoundToInt rounds
					// exactly 0.5 to even, so 0.5 also counts.
					start_timer = false;
					losstext.SetActive (true);

					GameObject.Find ("GameSoundsController").transform.GetChild (5).GetComponent<AudioSource> ().Play ();
					touchControl.SetActive (false);
					forpanelsclose ();
					Invoke ("forcameraLerp", 0.7f);
					Invoke ("forlevelfailInvoke", 4f);
					print ("print time check in fail level : " + (Mathf.RoundToInt (game_timer)));
					
					game_timer = -1;

				}

			}
		}


		//LEVELS TARGET CONDITIONS
		else if (MainMenu.storeLevels_TR >= 1 && MainMenu.storeLevels_TR <= 15) {

			// Both counters are redrawn every frame from the static fields.
			target_hits.text = target_hits_int.ToString ();
			levels_hit.text = total_hits_in_levels.ToString ();
			if (start_timer) {
				if (game_timer >= 0) {
					game_timer -= Time.deltaTime;
				} 

				//WIN LEVEL!!

				if (game_timer >= 0 && total_hits_in_levels >= target_hits_int) {
					// Same sequence as time mode, but judged on total_hits_in_levels, with the
					// highest level kept under LEVELS_TARGET.
					start_timer = false;
					finishEffects.SetActive (true);
					skyparticleeffects.SetActive (true);
					wintext.SetActive (true);

					GameObject.Find ("GameSoundsController").transform.GetChild (5).GetComponent<AudioSource> ().Play ();

					if (PlayerPrefs.GetInt ("LEVELS_TARGET") < MainMenu.storeLevels_TR) {
						PlayerPrefs.SetInt ("LEVELS_TARGET", MainMenu.storeLevels_TR);
					} 

					PlayerPrefs.SetInt ("save_total_score", PlayerPrefs.GetInt ("save_total_score") + PlayerPrefs.GetInt ("save_level_score"));
					touchControl.SetActive (false);

					Invoke ("forcameraLerp", 2f);
					Invoke ("forlevelcompleteInvoke", 7f);
					forpanelsclose ();

					print ("print time check in complete level : " + (Mathf.RoundToInt (game_timer)));
					game_timer = -1;

				} else if (Mathf.RoundToInt (game_timer) == 0 && total_hits_in_levels < target_hits_int) {
					start_timer = false;
					losstext.SetActive (true);

					GameObject.Find ("GameSoundsController").transform.GetChild (5).GetComponent<AudioSource> ().Play ();
					touchControl.SetActive (false);
	
					forpanelsclose ();
					Invoke ("forcameraLerp", 0.7f);
					Invoke ("forlevelfailInvoke", 4f);					
					print ("print time check in fail level : " + (Mathf.RoundToInt (game_timer)));
					
					game_timer = -1;
					
				}
			

			}

		} else if (MainMenu.knockOut_levels == 1) {


		}

		//knockout world lose cond. 
		if (demonetSoundPlayScript.forknockout_miss) {
			// Runs in every mode. The flag belongs to demonetSoundPlayScript and is cleared here
			// after use, so one raise schedules the loss sequence once.
			losstext.SetActive (true);

			forpanelsclose ();
			Invoke ("forcameraLerp", 0.7f);

			Invoke ("forlevelfailInvoke", 4f);
			demonetSoundPlayScript.forknockout_miss = false;

		}


		if (acticesprites.time_sprite_bool) {

			acticesprites.time_sprite_bool = false;
		}


		//for destroying 100 score particle effect
		if (acticesprites.forParticleEffects_false || largetargettrig.forParticleEffects_false1 || mediumtargettrig.forParticleEffects_false2 || smalltargettrig.forParticleEffects_false3) {
			// Any of the four flags schedules removal of a tagged particle object after 0.3
			// seconds. Only the first set flag in this order is cleared per frame, so if two were
			// set together, the next frame schedules a second removal.
			Invoke ("makeFalseParticleEffect", 0.3f);

			if (acticesprites.forParticleEffects_false) {
				acticesprites.forParticleEffects_false = false;
			} else if (largetargettrig.forParticleEffects_false1) {
				largetargettrig.forParticleEffects_false1 = false;
			} else if (mediumtargettrig.forParticleEffects_false2) {
				mediumtargettrig.forParticleEffects_false2 = false;
			} else if (smalltargettrig.forParticleEffects_false3) {
				smalltargettrig.forParticleEffects_false3 = false;
			}

		}


		//FOR ESCAPE KEY PRESSED CONDITION
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape toggles between the game panel and the pause panel like PAUSE and RESUME, but
			// without the ad call. After a level ends all panels are closed, so Escape then does
			// nothing.
			if (panelsGM [0].activeSelf) { //=> game screen panelsGM [0]

				GameObject.Find ("GameSoundsController").transform.GetChild (7).GetComponent<AudioSource> ().Play ();
				Time.timeScale = 0;

				forpanelsclose ();
				panelsGM [1].SetActive (true);

			} else if (panelsGM [1].activeSelf) { //pause screen

				GameObject.Find ("GameSoundsController").transform.GetChild (5).GetComponent<AudioSource> ().Play ();
				Time.timeScale = 1;

				forpanelsclose ();
				panelsGM [0].SetActive (true);
			}

		} //END condition of escape key


	} // end update function

	public void forcameraLerp ()
	{
		// Only sets the static flag; nothing in this class moves the camera.
		moveCameraBack = true;
	}

	public void makeFalseParticleEffect ()
	{
		// Destroys one object tagged partice_eff, the one FindGameObjectWithTag returns.
		Destroy (GameObject.FindGameObjectWithTag ("partice_eff"));
	}



	public void forlevelcompleteInvoke ()
	{
		// Runs 7 seconds after a win: clears the camera flag, freezes play with timeScale 0, shows
		// panelsGM[2] and then calls levelsCompleteAds.
		moveCameraBack = false;
		wintext.SetActive (false);

		Time.timeScale = 0;
		print ("when level complete time zero : " + Time.timeScale);
		panelsGM [2].SetActive (true);
		levelsCompleteAds ();
	}

	public void levelsCompleteAds ()
	{
		// Ad calls are made only when removeads reads 0, which is also the value for a missing
		// key.
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.pause_by_renrevel ();
		}
	}

	public void levelsFailAds ()
	{
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			AdsManager.Instance.quit_by_renrevel ();
		}
	}

	public void forlevelfailInvoke ()
	{
		
		// Runs 4 seconds after a loss: freezes play, swaps the loss text for panelsGM[4] and then
		// calls levelsFailAds.
		Time.timeScale = 0;
		
		losstext.SetActive (false);
		panelsGM [4].SetActive (true);
		levelsFailAds ();

	}

}
