/*
 * Runs the menu scene by showing one entry of the panels array at a time. Button clicks come in as
 * ints, are cast to the Buttons enum and dispatched in buttonsActionOccur. Every frame, Update
 * re-reads PlayerPrefs to sync the sound and music icons, the level unlocks, the buy widgets and
 * the score text. Choices made here are kept in static fields that other scripts read: the level
 * numbers, the knockout flag, the player and the country. demonetSoundPlayScript, for example,
 * reads knockOut_levels. When GameController raises one of its static next flags, Update opens a
 * level-selection panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

public class MainMenu : MonoBehaviour 
{

	//-----------------------arrays-----------------

	public GameObject[] panels;

	//----------Storing level number for next scene----------

	public static int storeLevels_T;
	/// <summary>
	/// Target-mode level number set by levelsSelectionTarget; the time-mode field above is set by
	/// levelsSelectionTime. Start resets both to 0.
	/// </summary>
	public static int storeLevels_TR;

	//---------storing level for knock out or turned based

	public static int knockOut_levels;
	

	//------------for player score------------------

	public Text total_score;

	public static  int  totol_score ;

	

	//-------------sounds&music-----------------

	public Slider soundSD;
	public Slider musicSD;
	/// <summary>
	/// Child 0 holds the music AudioSource toggled by the MUSIC key, and child 1 holds the click
	/// source toggled by the SOUND key and played on almost every button press.
	/// </summary>
	public GameObject soundController;
	private float musicV;
	
	public GameObject soundOn;
	public GameObject soundOff;
	
	public GameObject musicOn;
	public GameObject musicOff;

	//------------flag selection------------

	public static int country_select;
	

	//-------------Player selection and attributes---------------

	public GameObject[] players_skills;
	public GameObject player;
	public Material player_material;
	public Texture[] players_mat;
	public GameObject left;
	public GameObject right;
	/// <summary>
	/// Index into players_mat, moved by the "right" and "left" cases of sounds(). Update disables
	/// the arrow at index 0 and index 2, and nothing else bounds it.
	/// </summary>
	public static int select_player_int;
	/// <summary>
	/// Copied from select_player_int only on NEXTMODESELECTION, so browsing players afterwards does
	/// not change it.
	/// </summary>
	public static int fornextsceneplayer_int;
	/// <summary>
	/// Update calls changevalues only on frames whose frameCount is a multiple of this value. At 3,
	/// the stat sliders move one 5-point step every third frame.
	/// </summary>
	private int interval;
	public Slider hitPower;
	public Slider stamina;
	public Slider dogde;

	//------------Loading scene---------------

	private AsyncOperation loading;
	public Slider loadingSlider;

	//---------for levels selection in game play---------

	public GameObject Levels_Time;
	public GameObject Levels_Target;

	//---------for buy option-------

	public GameObject buy_btn;
	public GameObject lock_btn;
	public GameObject cash_25000;
	public GameObject cash_50000;
	public GameObject next_btn;
	public GameObject not_enough_cash;

	//---------for animation purpose-----------

	public GameObject flag_main;
	public Sprite[] total_flags;
	public GameObject[] names_country;


	public GameObject novideoText;
	public GameObject nocashText;
	

	public GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;

	//for rewards

	public GameObject removeads_btn;
	public GameObject unlocklevelstime_btn;
	public GameObject unlocktargetlevels_btn;


	//singleton instance
	public static MainMenu instance;



	//----------- buttons selection-----------

	public enum Buttons
	{
		/// <summary>
		/// MainMenuFunctions casts its int argument to this enum, so member order fixes the numbers
		/// callers pass: NONE is 0, TIMEMODE 1, KNOCKOUTMODE 3, PLAY 9, YES 10,
		/// BACKFROMMODESELECTION 14. Reordering or inserting members changes which action each
		/// number triggers.
		/// </summary>
		NONE,
		TIMEMODE,
		TARGETMODE,
		KNOCKOUTMODE,
		BACKLEVELS,
		SHARE,
		MORE,
		SETTINGS,
		STORE,
		PLAY,
		YES,
		NO,
		COUNTRYSBACK,
		NEXTMODESELECTION,
		BACKFROMMODESELECTION
		
	}
	public Buttons buttonType ;

	// Use this for initialization
	void Start () 
	{
		// Stops the screen dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// A removeads value of 0, which is also the value when the key was never written, means
		// ads are still on; 1 means they were removed.
		if (PlayerPrefs.GetInt ("removeads") == 0) 
		{
			AdsManager.Instance.showBanner ();
		}

		// Restores normal time flow when the menu starts.
		Time.timeScale = 1;
		country_select = 0;
		select_player_int = 0;
		interval = 3;
		fornextsceneplayer_int = 0;

		musicV = 10;
		storeLevels_T = 0;
		storeLevels_TR = 0;
		knockOut_levels = 0;
		// Writes the score back unchanged. If the key did not exist, it now exists with 0.
		PlayerPrefs.SetInt ("save_total_score",PlayerPrefs.GetInt("save_total_score"));
		// After a 0.5 s delay, a random flag and its country name change every 1.5 s.
		InvokeRepeating ("callFlagsAndNames", 0.5f, 1.5f);
	}

	public void callFlagsAndNames()
	{
		// Range with int arguments excludes the upper bound, giving 0 to Length-1. The same index
		// selects the name object, so names_country must be in the same order as total_flags and
		// be at least as long.
		int randomSelection = UnityEngine.Random.Range (0, total_flags.Length);
		flag_main.GetComponent<SpriteRenderer> ().sprite = total_flags [randomSelection];
		hide_countryNames ();
		names_country [randomSelection].SetActive (true);
	}

	public void hide_countryNames()
	{
		foreach (GameObject country_name in names_country) 
		{
			country_name.SetActive(false);

		}
	}

	
	// Update is called once per frame
	void Update () 
	{
		if (PlayerPrefs.GetInt ("removeads") == 1) 
		{
			removeads_btn.SetActive (false);
		}
		// LEVELS_TIME holds how many time-mode levels are unlocked; at 14 the unlock button is
		// hidden.
		if (PlayerPrefs.GetInt ("LEVELS_TIME") == 14) 
		{
			unlocklevelstime_btn.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LEVELS_TARGET") == 14) 
		{
			unlocktargetlevels_btn.SetActive (false);
		}
		

		total_score.text = PlayerPrefs.GetInt ("save_total_score").ToString ();
		// GameController sets these flags to reopen level selection: panel 1 for time mode, panel
		// 2 for target mode. The else-if handles at most one per frame, and clearing the flag
		// makes it fire once.
		if (GameController.next_bool) 
		{
			forAllthePanels ();
			panels [1].SetActive (true);
			Time.timeScale = 1;
			GameController.next_bool = false;
		}
		else if (GameController.next_bool1) 
		{
			forAllthePanels ();
			panels [2].SetActive (true);
			Time.timeScale = 1;
			GameController.next_bool1 = false;
		}

		
		//-----------------key press---------------------

		if (Input.GetKeyDown (KeyCode.Escape)) 
		{

			// Escape moves one step back along a fixed chain: 4 to 7, 7 or 8 to 4, 9 to 8, 0 to 9,
			// and 1 or 2 to 0. Only the first active panel in this order is handled. Example: with
			// panel 9 showing, Escape shows panel 8, and a second Escape shows panel 4.
			if (panels[4].activeSelf)
			{
				if (PlayerPrefs.GetInt ("removeads") == 0) 
				{
					// The extra ad call runs only on this path out of panel 4, and only while ads
					// are still on.
					AdsManager.Instance.quit_by_renrevel();
				}
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels ();
				panels[7].SetActive(true);
			}
			else if (panels[8].activeSelf || panels[7].activeSelf) 
			{
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels ();
				panels[4].SetActive(true);
				
			}
				
			else if (panels[9].activeSelf) 
			{
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels ();
				panels [8].SetActive (true);
			} 
			else if (panels[0].activeSelf) 
			{
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels ();
				panels [9].SetActive (true);
			} 
			else if (panels[1].activeSelf) 
			{
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels ();
				panels [0].SetActive (true);
			} 
			else if (panels[2].activeSelf) 
			{
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels ();
				panels [0].SetActive (true);
			}
			
			
		}
		
		//-------------------sounds and music handling----------------

		if (PlayerPrefs.GetInt ("SOUND") == 0) 
		{
			// SOUND 0 (never set) and 3 mean on, and 2 means muted; sounds() writes 2 or 3. Any
			// other value leaves the source and icons as they were. The MUSIC block below follows
			// the same rule.
			soundController.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
			soundOn.SetActive(true);
			soundOff.SetActive(false);
		} 
		else if (PlayerPrefs.GetInt ("SOUND") == 2) 
		{
			soundController.transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
			soundOn.SetActive(false);
			soundOff.SetActive(true);
		}
		else if (PlayerPrefs.GetInt ("SOUND") == 3) 
		{
			soundController.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
			soundOn.SetActive(true);
			soundOff.SetActive(false);
		} 
		
		if (PlayerPrefs.GetInt ("MUSIC") == 0) 
		{
			soundController.transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
			musicOn.SetActive(true);
			musicOff.SetActive(false);
		} 
		else if (PlayerPrefs.GetInt ("MUSIC") == 2) 
		{
			soundController.transform.GetChild(0).GetComponent<AudioSource>().enabled = false;
			musicOn.SetActive(false);
			musicOff.SetActive(true);
		}
		else if (PlayerPrefs.GetInt ("MUSIC") == 3) 
		{
			soundController.transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
			musicOn.SetActive(true);
			musicOff.SetActive(false);
		} 

		//--------------player scrolling right left----------------

		if (select_player_int == 0) 
		{
			// Only the end indexes are handled here: at 0 the left arrow is disabled and at 2 the
			// right arrow. The middle texture is set by sounds(), which also re-enables the
			// opposite arrow after a move.
			player_material.mainTexture = players_mat[select_player_int];
			
			left.GetComponent<Button>().interactable = false;
		}
		else if (select_player_int == 2) 
		{
			player_material.mainTexture = players_mat[select_player_int];
			
			right.GetComponent<Button>().interactable = false;
		}

		//-------------------player selection attributes--------------

		if (Time.frameCount % interval == 0) 
		{
			
			changevalues();
		}

		//---------------show screen for loading-------------

		if (panels [3].activeSelf && loading !=null) 
		{
			// Mirrors the async load started in loading_panel while the loading panel is open.
			loadingSlider.value = loading.progress;
		}

		if (panels [1].activeSelf) 
		{
			// Child 0 is skipped, so a LEVELS_TIME of N enables children 1 to N. Example: 3
			// enables children 1, 2 and 3. Buttons are only ever enabled here, so locked ones keep
			// whatever state they start with.
			for (int i = 0; i < PlayerPrefs.GetInt("LEVELS_TIME"); i++) 
			{
				Levels_Time.transform.GetChild(i+1).GetComponent<Button>().interactable = true;
				
			}
		
		}
		if (panels [2].activeSelf) 
		{
			for (int i = 0; i < PlayerPrefs.GetInt("LEVELS_TARGET"); i++) 
			{
				Levels_Target.transform.GetChild(i+1).GetComponent<Button>().interactable = true;
				
			}
		}
		//-----------for when player is 0-------------

		if (select_player_int == 0) 
		{
			
			// Player 0 needs no purchase. Player 1 counts as owned once for_hide_btn is 2, and
			// player 2 once for_hide_btn1 is 3; buy() writes both values. Owned players show
			// next_btn, and unowned ones show the price, buy and lock widgets.
			buy_btn.SetActive(false);
			lock_btn.SetActive(false);
			cash_25000.SetActive(false);
			cash_50000.SetActive(false);
			next_btn.SetActive(true);
		}
		
		if (select_player_int == 1) 
		{
			if (PlayerPrefs.GetInt("for_hide_btn") == 2) 
			{
				
				cash_25000.SetActive(false);
				buy_btn.SetActive(false);
				lock_btn.SetActive(false);
				next_btn.SetActive(true);
				
			}
			else 
			{
				cash_25000.SetActive(true);
				buy_btn.SetActive(true);
				lock_btn.SetActive(true);
				next_btn.SetActive(false);
			}
		}
		
		if (select_player_int == 2) 
		{
			if (PlayerPrefs.GetInt("for_hide_btn1") == 3)
			{
				
				cash_50000.SetActive(false);
				buy_btn.SetActive(false);
				lock_btn.SetActive(false);
				next_btn.SetActive(true);
				
				
			}
			else 
			{
				
				cash_50000.SetActive(true);
				buy_btn.SetActive(true);
				lock_btn.SetActive(true);
				next_btn.SetActive(false);
			}
		}

		
		
	}
	
	//--------------player attributes change-----------------
	
	public void changevalues()
	{
		// Each stat steps up by 5 while at or below its target and down by 5 while above it.
		// At the target both run, so it holds steady. Example: hitPower 45 goes to 50; at 50 it
		// gains 5 then loses 5.
		if (select_player_int == 0 )
			
			
		{
			if (hitPower.value <= 50) 
			{
				hitPower.value += 5;
			}
			if (stamina.value <= 40)
			{
				stamina.value += 5;
			}
			if (dogde.value <= 30)
			{
				dogde.value += 5;
			}
			
			if (hitPower.value > 50) 
			{
				hitPower.value -= 5;
			}
			if (stamina.value > 40)
			{
				stamina.value -= 5;
			}
			if (dogde.value > 30)
			{
				dogde.value -= 5;
			}
		}
		else if (select_player_int == 4)
		{
			if (hitPower.value <= 70) 
			{
				hitPower.value += 5;
			}
			if (stamina.value <= 60)
			{
				stamina.value += 5;
			}
			if (dogde.value <= 50)
			{
				dogde.value += 5;
			}
			
			if (hitPower.value > 70) 
			{
				hitPower.value -= 5;
			}
			if (stamina.value > 60)
			{
				stamina.value -= 5;
			}
			if (dogde.value > 50)
			{
				dogde.value -= 5;
			}
		}
		
		else if (select_player_int == 1)
		{
			if (hitPower.value <= 80) 
			{
				hitPower.value += 5;
			}
			if (stamina.value <= 70)
			{
				stamina.value += 5;
			}
			if (dogde.value <= 65)
			{
				dogde.value += 5;
			}
			
			if (hitPower.value > 80) 
			{
				hitPower.value -= 5;
			}
			if (stamina.value > 70)
			{
				stamina.value -= 5;
			}
			if (dogde.value > 65)
			{
				dogde.value -= 5;
			}
		}
		
		else if (select_player_int == 2)
		{
			// Player 2 has the highest targets in this method. Each call still moves each slider
			// by only 5, so switching players shows a gradual climb or fall.
			if (hitPower.value <= 105) 
			{
				hitPower.value += 5;
			}
			if (stamina.value <= 90)
			{
				stamina.value += 5;
			}
			if (dogde.value <= 85)
			{
				dogde.value += 5;
			}
			
			if (hitPower.value > 105) 
			{
				hitPower.value -= 5;
			}
			if (stamina.value > 90)
			{
				stamina.value -= 5;
			}
			if (dogde.value > 85)
			{
				dogde.value -= 5;
			}
		}
	}
	
	//------------------start of main menu functions----------

	
	public void MainMenuFunctions(int param)
	{
		// A number with no matching member still casts without error; the switch has no case or
		// default for it, so nothing happens.
		buttonType = (Buttons)param;
		
		buttonsActionOccur();
	}
	
	private void buttonsActionOccur()
	{
		switch(buttonType)
		{
			
			
			
			case Buttons.TIMEMODE:
			  // Each mode entry shows an interstitial first when ads are on, then plays the click
			  // and shows that mode's level panel.
			  if (PlayerPrefs.GetInt("removeads") == 0) 
			  {
			    AdsManager.Instance.ShowInterstitail ();
			  }

				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels ();
				panels [1].SetActive (true);
			
			
			break;
			
			case Buttons.TARGETMODE:
			  if (PlayerPrefs.GetInt("removeads") == 0) 
			  {
			    AdsManager.Instance.ShowInterstitail ();
			  }
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels ();
				panels [2].SetActive (true);
			
			
			break;
			
			case Buttons.BACKLEVELS:
			
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels ();
				panels [0].SetActive (true);

		


			
			break;
			
			case Buttons.KNOCKOUTMODE:

			  if (PlayerPrefs.GetInt("removeads") == 0) 
			  {
			    AdsManager.Instance.ShowInterstitail ();
			  }
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				// Marks the session as knockout before loading the gameplay scene. Only Start
				// resets it, so it stays 1 for the rest of that scene's use.
				knockOut_levels = 1;
				forAllthePanels ();
				panels [3].SetActive (true);
				StartCoroutine ("loading_panel");
		

			
			break;
			
			case Buttons.SHARE:
				

				// Shares a store link through SocialNetworks and changes no panel.
				SocialNetworks.ShareURL ("Flicker Football Cup 2018", "https://play.google.com/store/apps/developer?id=Example+Studio");
				
			break;
			
			case Buttons.MORE:

				Application.OpenURL( "https://play.google.com/store/apps/developer?id=Example+Studio");
			
			break;
			
			case Buttons.SETTINGS:
				
				forAllthePanels();
				panels[6].SetActive(true);
				
				
			break;
			
			case Buttons.STORE:
				
				forAllthePanels();
				panels[5].SetActive(true);
				
				
			break;
			
			case Buttons.PLAY:
			  if (PlayerPrefs.GetInt("removeads") == 0) 
			  {
			    AdsManager.Instance.ShowInterstitail ();
			  }
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels();
				panels[8].SetActive(true);
				
				
			break;
			
			// Only YES leaves the app; NO and COUNTRYSBACK both return to panel 4.
			case Buttons.YES:
				Application.Quit();
				
			break;
			
			case Buttons.NO:
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels();
				panels[4].SetActive(true);
				
			break;
			case Buttons.COUNTRYSBACK:
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();

				forAllthePanels();
				panels[4].SetActive(true);
				
			break;
			case Buttons.NEXTMODESELECTION:
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				fornextsceneplayer_int = select_player_int;
				forAllthePanels();
				panels[0].SetActive(true);
				
				
			break;
			case Buttons.BACKFROMMODESELECTION:
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				forAllthePanels();
				panels[9].SetActive(true);
				
				
			break;
		}
	} //------------end of buttons action-------------
	
	//------------------loaing scene logic-----------------------
	
	IEnumerator loading_panel()
	{
		
		// The operation is stored in the loading field so Update can drive loadingSlider from its
		// progress. The short wait only ends the coroutine and does not hold back the load.
		loading = Application.LoadLevelAsync("1.Shoot");
		
		
		yield return new WaitForSeconds(0.01f);
		
	}
	
	//---all panels are closed.this method is for easy managing------------------
	
	private void forAllthePanels()
	{
		
		// Every caller hides all panels first and then activates the single panel it wants.
		for (int i = 0; i < panels.Length; i++) 
		{
			panels[i].SetActive(false);
		}
	}
	
	//------------levels selection screen time mode and target mode------------
	
	public void levelsSelectionTime(int lvlno)
	{
		soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
		// lvlno comes from the caller, and is stored before the load starts so the level number is
		// in place when the next scene reads the static.
		storeLevels_T = lvlno;
		forAllthePanels();
		panels[3].SetActive(true);
		StartCoroutine ("loading_panel");
		
	}
	
	public void levelsSelectionTarget(int lvlno)
	{
		soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
		storeLevels_TR = lvlno;
		forAllthePanels();
		panels[3].SetActive(true);
		StartCoroutine ("loading_panel");
		
	}
	
	
	//---------------loading scene for android or pc---------------------

	public void loadnewscene(){
		
		// Loads the same scene as loading_panel, but synchronously and without progress.
		Application.LoadLevel("1.Shoot");
	}
	
	public void sounds(string fallsound)
	{
		switch(fallsound)
		{
			
			case "soundon":
				
				// "soundon" stores 2, which Update reads as muted, and "soundoff" stores 3, which
				// Update reads as on. The music cases work the same way with the MUSIC key.
				PlayerPrefs.SetInt ("SOUND", 2);
				
			break;
			case "soundoff":
				
				PlayerPrefs.SetInt ("SOUND", 3);
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
			break;
			case "musicon":
				
		PlayerPrefs.SetInt ("MUSIC", 2);
			break;
			case "musicoff":
				
				PlayerPrefs.SetInt ("MUSIC", 3);
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
			break;

			case "right":

				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				// Has no bounds check of its own; it relies on Update disabling the right arrow at
				// index 2. Example: from 1, pressing right gives 2, sets the texture, and the next
				// Update disables the right arrow.
				select_player_int++;
				player_material.mainTexture = players_mat[select_player_int];
				left.GetComponent<Button>().interactable = true;
				

			break;
			case "left":
				soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
				select_player_int--;
				player_material.mainTexture = players_mat[select_player_int];
				right.GetComponent<Button>().interactable = true;
			break;

			case "rollarCoasterLink":
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.coastergame");

			break;

			case "skiballLink":
				
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bowlinggame");
			
			break;
			
			case "rateUs":
				
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.footballgame");
			
			break;
		}
	}
	
	//-------------for country selection-------------
	
	public void select_country(int param)
	{
		if (PlayerPrefs.GetInt("removeads") == 0) 
		{
			AdsManager.Instance.ShowInterstitail ();
		}
		soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
		// The country is kept both in the static and in PlayerPrefs under saveCountry, then panel
		// 9 opens; Escape from 9 goes back to 8.
		country_select = param;
		PlayerPrefs.SetInt("saveCountry", country_select);
		forAllthePanels();
		panels[9].SetActive(true);
	}
	
	
	//-------------------buy option-------------------
	
	public void buy()
	{
		soundController.transform.GetChild (1).GetComponent<AudioSource> ().Play ();
		// The price check is tied to the selected player. Example: a score of 30000 with player 1
		// leaves 5000 and sets for_hide_btn to 2, so the next Update hides the buy widgets. Any
		// other case shows the not-enough-cash popup.
		if (PlayerPrefs.GetInt ("save_total_score") >= 25000 && select_player_int == 1) 
		{
			
			PlayerPrefs.SetInt("save_total_score",PlayerPrefs.GetInt("save_total_score") - 25000);
		
			PlayerPrefs.SetInt("for_hide_btn",2);
			
		}
		
		else if (PlayerPrefs.GetInt ("save_total_score") >= 50000 && select_player_int == 2) 
		{
			PlayerPrefs.SetInt("save_total_score",PlayerPrefs.GetInt("save_total_score") - 50000);
			
			PlayerPrefs.SetInt("for_hide_btn1",3);
			
		}
		
		else
		{
			// The popup is only configured when it is hidden, but each call schedules another hide
			// 2 s later.
			if (!not_enough_cash.activeSelf)
			{
				not_enough_cash.SetActive (true);
				nocashText.SetActive(true);
				novideoText.SetActive(false);
			}
			Invoke("hideCashPanel",2);
		}
	}

	public void hideCashPanel()
	{
		not_enough_cash.SetActive (false);
	}
	public void rewarded_video()
	{
	
		
	// Uses Unity Ads. Only a Finished result adds 500 to the saved score; skipped or failed
	// results change nothing. When no ad is ready, the same popup shows the no-video text for 2 s.
	if( Advertisement.IsReady()) 
		{
			ShowOptions options = new ShowOptions ();
			options.resultCallback = result => {
				Debug.Log (result.ToString());
				if(result == ShowResult.Finished) 
				{
					// ads complete - occurs only when the ad is watched until the end and the user recieve a reward - the command that calls the reward should be here
					
					Debug.Log("Watched full Video . Result was :: " + result);
					PlayerPrefs.SetInt("save_total_score",PlayerPrefs.GetInt("save_total_score") + 500);
					
					
				} 
				else 
				{
					// ads skipped or failed
					
					Debug.Log("No award given. Result was :: " + result);
				}
			};
			Advertisement.Show (null, options);
		} else 
		{
			
			not_enough_cash.SetActive (true);
			nocashText.SetActive(false);
			novideoText.SetActive(true);
			Invoke("hideCashPanel",2);
		}
	}
	
	
	
}
