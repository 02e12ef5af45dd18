/*
 * Checks the menu scene "0.Welcome" by pressing MainMenu's buttons as Class.method lines and
 * escape. Each test then asserts on open panels, texts, slider values, button states and saved
 * PlayerPrefs, and on the lines printed by sounds and by the stub ad, share and store calls. A few
 * tests go on into the match and come back, to see what carries over between scenes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu's jobs, in scene "0.Welcome".
/// </summary>
public class MenuTests : Play
{
	static string[] OpenPanels ()
	{
		// Returns panel names in MainMenu.panels order where activeSelf is true; the panels have
		// no parent, so this is also what is visible.
		return Find ("MainMenu").GetComponent<MainMenu> ().panels.Where (p => p.activeSelf).Select (p => p.name).ToArray ();
	}

	[Fact]
	public void MenuOpensWithBannerScoreAndChangingFlags ()
	{
		PlayerPrefs.SetInt ("save_total_score", 1234);
		// 0.6 seconds, or 30 frames, gives the menu time to set the score and pick a flag.
		Do ("wait 0.6");
		Assert.Equal ("1234", Shown ("total_score"));
		string flag = Find ("flag_main").GetComponent<SpriteRenderer> ().sprite.name;
		// Substring(5) drops "flag " from the sprite name, and only that country's name object may
		// be on.
		Assert.Equal (new [] { flag.Substring (5) }, Scenes.countries.Where (On).ToArray ());

		PlayerPrefs.SetInt ("removeads", 1);
		Do ("MainMenu.MainMenuFunctions 8");
		Assert.False (On ("remove ads"));
		// With removeads at 1, leaving the menu and coming back prints no banner.
		Assert.DoesNotContain ("ad: banner", Do ("MainMenu.loadnewscene", "GameController.gamemangerfunctions 4"));
	}

	[Fact]
	public void MenuButtonsOpenOnePanelWithClickAndAds ()
	{
		// Button 9 opens the country panel and plays the click.
		Assert.Contains ("sound: click", Do ("MainMenu.MainMenuFunctions 9"));
		Assert.Contains ("ad: interstitial", Do ("MainMenu.MainMenuFunctions 1"));
		Assert.Equal (new [] { "time levels" }, OpenPanels ());
		Assert.Contains ("ad: interstitial", Do ("MainMenu.MainMenuFunctions 2"));
		Assert.Equal (new [] { "target levels" }, OpenPanels ());
		Do ("MainMenu.MainMenuFunctions 4");
		Assert.Equal (new [] { "modes" }, OpenPanels ());
		Assert.DoesNotContain ("ad:", Do ("MainMenu.MainMenuFunctions 7"));
		Assert.Equal (new [] { "settings" }, OpenPanels ());
		Do ("MainMenu.MainMenuFunctions 8");
		Assert.Equal (new [] { "store" }, OpenPanels ());
		Do ("MainMenu.MainMenuFunctions 11");
		Assert.Equal (new [] { "main" }, OpenPanels ());
		Do ("MainMenu.MainMenuFunctions 10");
		// Button 10 sets Engine.quit, which ends Program.Main's read loop.
		Assert.True (Engine.quit);
	}

	[Fact]
	public void EscapeWalksBackOnePanel ()
	{
		// From main, escape opens the quit panel with its ad, and a second escape closes it again.
		Assert.Contains ("ad: quit interstitial", Do ("escape"));
		Assert.Equal (new [] { "quit" }, OpenPanels ());
		Do ("escape");
		Assert.Equal (new [] { "main" }, OpenPanels ());
		Do ("MainMenu.MainMenuFunctions 9", "escape");
		Assert.Equal (new [] { "main" }, OpenPanels ());
		// select_country leads to the character panel and button 13 to the modes, so escape steps
		// back from levels to modes, then to character, then to country.
		Do ("MainMenu.select_country 1", "MainMenu.MainMenuFunctions 13", "MainMenu.MainMenuFunctions 1", "escape");
		Assert.Equal (new [] { "modes" }, OpenPanels ());
		Do ("MainMenu.MainMenuFunctions 2", "escape");
		Assert.Equal (new [] { "modes" }, OpenPanels ());
		Do ("escape");
		Assert.Equal (new [] { "character" }, OpenPanels ());
		Do ("escape");
		Assert.Equal (new [] { "country" }, OpenPanels ());
	}

	[Fact]
	public void CountryIsSavedAndShownInTheMatch ()
	{
		Do ("MainMenu.MainMenuFunctions 9", "MainMenu.select_country 2");
		// Index 2 of Scenes.countries is Spain, which the match later shows as "flag Spain".
		Assert.Equal (2, PlayerPrefs.GetInt ("saveCountry"));
		Assert.Equal (new [] { "character" }, OpenPanels ());
		Match ("MainMenu.levelsSelectionTime 1");
		Assert.Equal ("flag Spain", Find ("flag").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (new [] { "Spain" }, Scenes.countries.Where (On).ToArray ());
	}

	static float[] Skills ()
	{
		return new [] { "hitPower", "stamina", "dogde" }.Select (s => Find (s).GetComponent<Slider> ().value).ToArray ();
	}

	[Fact]
	public void BrowsingStepsTheSlidersToEachCharacter ()
	{
		// The wait lets the sliders step to the selected character's values.
		Do ("MainMenu.select_country 0", "wait 1");
		Assert.Equal (new float[] { 50, 40, 30 }, Skills ());
		Assert.False (Find ("left").GetComponent<Button> ().interactable);
		Do ("MainMenu.sounds right", "wait 1");
		Assert.Equal ("character 1", Find ("MainMenu").GetComponent<MainMenu> ().player_material.mainTexture.name);
		Assert.Equal (new float[] { 80, 70, 65 }, Skills ());
		Assert.True (Find ("left").GetComponent<Button> ().interactable);
		// A character not yet bought shows lock, buy and its price instead of next.
		Assert.True (On ("lock") && On ("buy") && On ("price 25000") && !On ("next"));
		Do ("MainMenu.sounds right", "wait 1");
		Assert.Equal (new float[] { 105, 90, 85 }, Skills ());
		Assert.False (Find ("right").GetComponent<Button> ().interactable);
		Assert.True (On ("price 50000"));
		Do ("MainMenu.sounds left", "MainMenu.sounds left", "wait 2");
		Assert.Equal (new float[] { 50, 40, 30 }, Skills ());
		Assert.True (Find ("right").GetComponent<Button> ().interactable && On ("next") && !On ("lock"));
	}

	[Fact]
	public void BuyingSpendsTheScoreOrShowsNotEnoughCash ()
	{
		PlayerPrefs.SetInt ("save_total_score", 30000);
		Do ("MainMenu.select_country 0", "MainMenu.sounds right", "MainMenu.buy");
		// 30000 minus the 25000 price of character 1.
		Assert.Equal (5000, PlayerPrefs.GetInt ("save_total_score"));
		Assert.True (On ("next") && !On ("lock") && !On ("price 25000"));
		// Character 2 costs 50000, more than the 5000 left, so nothing is spent and the
		// not-enough-cash box shows its cash text.
		Do ("MainMenu.sounds right", "MainMenu.buy");
		Assert.Equal (5000, PlayerPrefs.GetInt ("save_total_score"));
		Assert.True (On ("nocashText") && !On ("novideoText") && On ("lock"));
		// 2.1 seconds, or 105 frames, are enough for the box to hide again.
		Do ("wait 2.1");
		Assert.False (On ("not_enough_cash"));
	}

	[Fact]
	public void SoundAndMusicSwitchBothScenes ()
	{
		// soundon and musicon switch both sources off and show the off switches; after that, no
		// sound line is printed in the menu or in the match.
		Do ("MainMenu.sounds soundon", "MainMenu.sounds musicon");
		Assert.False (Find ("click").GetComponent<AudioSource> ().enabled || Find ("music").GetComponent<AudioSource> ().enabled);
		Assert.True (Find ("sound off").activeSelf && !Find ("sound on").activeSelf && Find ("music off").activeSelf);
		Assert.DoesNotContain ("sound:", Do ("MainMenu.MainMenuFunctions 9"));
		string match = Match ("MainMenu.levelsSelectionTime 1") + Do ("wait 4", "GameController.gamemangerfunctions 4");
		Assert.DoesNotContain ("sound:", match);

		Do ("MainMenu.sounds soundoff", "MainMenu.sounds musicoff");
		Assert.True (Find ("click").GetComponent<AudioSource> ().enabled && Find ("music").GetComponent<AudioSource> ().enabled);
		Assert.True (Find ("sound on").activeSelf && Find ("music on").activeSelf);
	}

	[Fact]
	public void RewardedVideoPaysOnlyWhenAnAdIsReady ()
	{
		// The stub reports Finished at once, so this call pays 500.
		Do ("MainMenu.rewarded_video");
		Assert.Equal (500, PlayerPrefs.GetInt ("save_total_score"));
		Advertisement.ready = false;
		// With no ad ready, nothing is paid and the box shows its video text instead.
		Do ("MainMenu.rewarded_video");
		Assert.Equal (500, PlayerPrefs.GetInt ("save_total_score"));
		Assert.True (On ("novideoText") && !On ("nocashText"));
		Do ("wait 2.1");
		Assert.False (On ("not_enough_cash"));
	}

	[Fact]
	public void ShareAndLinksOpenTheStore ()
	{
		Assert.Contains ("share: Flicker Football Cup 2018 https://play.google.com/store/apps/developer?id=Example+Studio", Do ("MainMenu.MainMenuFunctions 5"));
		Assert.Contains ("open: https://play.google.com/store/apps/developer?id=Example+Studio", Do ("MainMenu.MainMenuFunctions 6"));
		Assert.Contains ("open: https://play.google.com/store/apps/details?id=com.example.coastergame", Do ("MainMenu.sounds rollarCoasterLink"));
		Assert.Contains ("open: https://play.google.com/store/apps/details?id=com.example.bowlinggame", Do ("MainMenu.sounds skiballLink"));
		Assert.Contains ("open: https://play.google.com/store/apps/details?id=com.example.footballgame", Do ("MainMenu.sounds rateUs"));
	}

	[Fact]
	public void LevelListsUnlockAndLoadingShowsProgress ()
	{
		PlayerPrefs.SetInt ("LEVELS_TIME", 3);
		PlayerPrefs.SetInt ("LEVELS_TARGET", 15);
		// LEVELS_TIME 3 leaves levels 1 to 4 open and level 5 locked; LEVELS_TARGET 15 opens all
		// fifteen.
		Do ("MainMenu.MainMenuFunctions 1");
		Assert.True (Find ("time level 4").GetComponent<Button> ().interactable);
		Assert.False (Find ("time level 5").GetComponent<Button> ().interactable);
		Do ("MainMenu.MainMenuFunctions 2");
		Assert.True (Find ("target level 15").GetComponent<Button> ().interactable);

		// The empty line runs one frame, so the four-frame asynchronous load reaches a progress of
		// 0.25.
		Do ("MainMenu.levelsSelectionTarget 3", "");
		Assert.Equal (new [] { "loading" }, OpenPanels ());
		Assert.Equal (0.25f, Find ("loadingSlider").GetComponent<Slider> ().value);
		// Five more frames finish the load.
		Assert.Contains ("scene: 1.Shoot", Do ("wait 0.1"));
		Assert.Equal ("15", Shown ("target hits"));
		Assert.Contains ("scene: 1.Shoot", Do ("GameController.gamemangerfunctions 4", "MainMenu.loadnewscene"));
	}

	[Fact]
	public void UnreadableLinesGetAnErrorAndPlayGoesOn ()
	{
		// Foo is not a type in the game's assembly, so no script matches and Program.Press throws
		// this message.
		Assert.Equal ("error: no script Foo in this scene", Do ("Foo.bar 1").Trim ());
		// MainMenu has no public method by this name.
		Assert.StartsWith ("error:", Do ("MainMenu.nothing"));
		// The menu scene has no Goal, so Shot reports a missing trigger.
		Assert.StartsWith ("error:", Do ("shot Goal"));
		// The errors are caught and printed, and the next button still works.
		Assert.Contains ("country: on", Do ("MainMenu.MainMenuFunctions 9"));
	}
}
