/*
 * Checks the match scene "1.Shoot". Each test enters it through Match with a menu button line,
 * then types the lines Program.Do reads: waits, shots at named triggers and Class.method presses.
 * It then asserts on which objects are on, the shown texts, saved PlayerPrefs and the printed
 * sound and ad lines. Waits count in frames of Program.step, so "wait 1" runs 50 frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The match's jobs, in scene "1.Shoot", reached from the menu.
/// </summary>
public class MatchTests : Play
{
	static string[] Sounds (string printed)
	{
		// Keeps the printed lines that start with "sound: " and drops that seven-character prefix,
		// so "sound: goal" gives "goal"; Trim removes any trailing carriage return.
		return printed.Split ('\n').Where (l => l.StartsWith ("sound: ")).Select (l => l.Substring (7).Trim ()).ToArray ();
	}

	static string[] Shots (int count, string trigger)
	{
		// Returns count identical shot lines, for example nine "shot LargeTarget" lines for a
		// single Do call.
		return Enumerable.Repeat ("shot " + trigger, count).ToArray ();
	}

	[Fact]
	public void MatchStartsWithCountdownThenTheTimer ()
	{
		string countdown = Match ("MainMenu.levelsSelectionTime 3");
		Assert.True (On ("ready") && !On ("game"));
		countdown += Do ("wait 1");
		Assert.True (On ("steady") && !On ("ready"));
		// The waits so far add up to 3.9 seconds, or 195 frames, just before the game panel opens.
		countdown += Do ("wait 2.9");
		Assert.Equal ("1:40", Shown ("time"));
		countdown += Do ("wait 0.1");
		Assert.Equal (new [] { "click", "countdown", "countdown", "countdown", "whistle" }, Sounds (countdown));
		Assert.True (On ("game") && On ("time panel") && !On ("target panel") && !On ("go"));
		Assert.Equal ("1700", Shown ("target score"));
		Do ("wait 2");
		Assert.Equal ("1:37", Shown ("time"));
	}

	[Fact]
	public void TimeModeWinsOnTheTargetScoreAndLosesWhenTimeRunsOut ()
	{
		PlayerPrefs.SetInt ("save_total_score", 100);
		Match ("MainMenu.levelsSelectionTime 1");
		// Large 300 plus medium 500 gives a score of 800; the time target adds nothing to the
		// score.
		Do ("wait 4", "shot LargeTarget", "shot MediumTarget", "shot TimeTarget");
		Assert.Equal ("800", Shown ("score"));
		Assert.Equal ("1:29", Shown ("time"));
		Do ("shot SmallTarget");
		Assert.True (On ("win text") && On ("finish effects") && On ("sky particles") && !On ("game") && !On ("touch control"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LEVELS_TIME"));
		// The starting 100 plus 300, 500 and 700 for the three scored hits gives 1600.
		Assert.Equal (1600, PlayerPrefs.GetInt ("save_total_score"));
		Do ("wait 2");
		Assert.True (GameController.moveCameraBack);
		string end = Do ("wait 5");
		Assert.True (On ("complete") && !On ("win text"));
		Assert.Contains ("ad: pause interstitial", end);

		// Button 3 restarts the level, and 84 seconds then run the clock out.
		Do ("GameController.gamemangerfunctions 3", "wait 84");
		Assert.True (On ("loss text") && !On ("failed"));
		end = Do ("wait 4");
		Assert.True (On ("failed") && !On ("loss text"));
		Assert.Contains ("ad: quit interstitial", end);
		// A loss leaves the saved total where the win left it.
		Assert.Equal (1600, PlayerPrefs.GetInt ("save_total_score"));
	}

	[Fact]
	public void TargetModeWinsOnTheTargetHitsAndLosesWhenTimeRunsOut ()
	{
		Match ("MainMenu.levelsSelectionTarget 1");
		Do ("wait 4");
		Do (Shots (9, "LargeTarget"));
		Assert.Equal ("9", Shown ("hits"));
		Assert.True (On ("game"));
		Do ("shot LargeTarget");
		Assert.True (On ("win text"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LEVELS_TARGET"));
		// Ten large hits at 300 each.
		Assert.Equal (3000, PlayerPrefs.GetInt ("save_total_score"));
		// Only the played mode's progress key moves.
		Assert.Equal (0, PlayerPrefs.GetInt ("LEVELS_TIME"));
		Assert.Contains ("ad: pause interstitial", Do ("wait 7"));

		Do ("GameController.gamemangerfunctions 3", "wait 84");
		Assert.True (On ("loss text"));
		Do ("wait 4");
		Assert.True (On ("failed"));
	}

	[Fact]
	public void KnockoutEndsOnTheFirstMiss ()
	{
		Match ("MainMenu.MainMenuFunctions 3");
		Do ("wait 4");
		Assert.True (On ("game") && !On ("timer") && !On ("time panel") && !On ("target panel"));
		Do ("shot Goal", "wait 1");
		Assert.True (On ("game"));
		// A shot that hits a target and then goes out still counts as the knockout miss.
		Do ("shot LargeTarget Out", "wait 1");
		Assert.True (On ("loss text") && !On ("game"));
		Assert.False (demonetSoundPlayScript.forknockout_miss);
		Assert.Contains ("ad: quit interstitial", Do ("wait 4"));
		Assert.True (On ("failed"));
		Do ("escape");
		Assert.True (On ("failed") && !On ("pause"));
	}

	[Fact]
	public void GoalOrMissIsDecidedHalfASecondAfterTheShot ()
	{
		Match ("MainMenu.levelsSelectionTime 1");
		Do ("wait 4");
		// A shot runs only two frames, 0.04 seconds, so the goal or miss is not decided yet.
		Assert.Empty (Sounds (Do ("shot Goal")));
		Assert.Equal (new [] { "goal" }, Sounds (Do ("wait 0.5")));
		Assert.NotNull (Find ("goal popup"));
		// The target's hit sound comes before the goal's.
		Assert.Equal (new [] { "target hit", "goal" }, Sounds (Do ("shot MediumTarget Goal", "wait 0.5")));
		Assert.Equal (new [] { "miss" }, Sounds (Do ("shot Out", "wait 0.5")));
		Assert.NotNull (Find ("miss popup"));
	}

	[Fact]
	public void HitTargetsSpinRiseAndLoseTheirParticles ()
	{
		Match ("MainMenu.levelsSelectionTarget 1");
		Do ("wait 4");
		Transform small = Find ("SmallTarget").transform;
		// A target that is not hit stays put while the others rise.
		GameObject spare = new GameObject ("spare");
		spare.AddComponent<Animator> ();
		spare.AddComponent<acticesprites> ();
		spare.AddComponent<largetargettrig> ();
		spare.AddComponent<mediumtargettrig> ();
		spare.AddComponent<smalltargettrig> ();
		string hit = Do ("shot SmallTarget");
		Assert.Equal (700, PlayerPrefs.GetInt ("save_level_score"));
		Assert.Equal (1, GameController.total_hits_in_levels);
		Assert.Contains ("sound: target hit", hit);
		Assert.False (small.GetComponent<Animator> ().enabled);
		Assert.NotNull (Find ("+700"));
		Assert.NotNull (Find ("small particles"));
		// At time scale 1, each frame moves the hit target up 0.02 × 1.2 = 0.024 and turns it 2
		// degrees, so 15 frames lift it 0.36.
		Do ("wait 0.3");
		Assert.Null (Find ("small particles"));
		Assert.True (small.position.y > 0 && small.rotation.eulerAngles.y > 0);

		Do ("shot TimeTarget LargeTarget MediumTarget", "wait 0.4");
		Assert.Null (Engine.scene.Find (o => o.tag == "partice_eff"));
		// The spare's scripts never receive OnTriggerEnter, so forTimerAnim stays false and Update
		// leaves the spare at 0.
		Assert.Equal (0, spare.transform.position.y);
		Do ("GameController.hideallthetargets");
		// The predicate overload passes only when On is false for all four names.
		Assert.DoesNotContain (new [] { "TimeTarget", "LargeTarget", "MediumTarget", "SmallTarget" }, On);
	}

	[Fact]
	public void MatchButtonsPauseResumeRestartAndLeave ()
	{
		Match ("MainMenu.levelsSelectionTime 1");
		Do ("wait 4");
		string pause = Do ("GameController.gamemangerfunctions 1");
		Assert.Contains ("ad: pause interstitial", pause);
		// With timeScale 0, each frame's deltaTime is 0, so the engine clock and the shown time
		// stand still.
		Assert.True (On ("pause") && !On ("game") && Time.timeScale == 0);
		string time = Shown ("time");
		Do ("wait 2");
		Assert.Equal (time, Shown ("time"));
		Do ("GameController.gamemangerfunctions 2");
		Assert.True (On ("game") && Time.timeScale == 1);
		// Escape toggles pause without showing an ad, unlike button 1.
		Assert.DoesNotContain ("ad:", Do ("escape"));
		Assert.True (On ("pause"));
		Do ("escape");
		Assert.True (On ("game"));
		Assert.Contains ("open: https://play.google.com/store/apps/details?id=com.grape.football.cup.flickergame", Do ("GameController.gamemangerfunctions 6"));
		Assert.Contains ("scene: 1.Shoot", Do ("GameController.gamemangerfunctions 3"));
		Assert.True (On ("ready"));

		// Button 5 leads back to the level list of the mode just played, and button 4 to the main
		// panel.
		Do ("GameController.gamemangerfunctions 5");
		Assert.True (On ("time levels") && !On ("main"));
		Match ("MainMenu.levelsSelectionTarget 1");
		Do ("GameController.gamemangerfunctions 5");
		Assert.True (On ("target levels") && !On ("main"));
		Match ("MainMenu.levelsSelectionTarget 1");
		Do ("GameController.gamemangerfunctions 4");
		Assert.True (On ("main"));
	}
}
