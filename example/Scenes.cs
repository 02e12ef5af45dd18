/*
 * Builds the two scenes in code. Register puts Welcome and Shoot into Engine.builders under their
 * scene names, and Engine.Load clears the scene list and calls the matching builder. Each object
 * comes from Make, whose GameObject constructor adds it to Engine.scene, so the building order is
 * also the scene's order. Welcome fills a MainMenu's fields with named placeholders and Shoot does
 * the same for a GameController, while Prefab takes templates back out of the scene so that only
 * their copies can be found.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes, built in code in place of the editor's scene files, with blank placeholders
/// named after their roles for the art.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order is the country index: select_country 2 picks Spain, and Flags and the per-country
	/// name objects follow the same order.
	/// </summary>
	public static readonly string[] countries = { "Brazil", "Germany", "Spain", "France" };

	/// <summary>
	/// Must run before Engine.Load, which looks the name up in builders; a name that was never
	/// registered throws KeyNotFoundException.
	/// </summary>
	public static void Register ()
	{
		Engine.builders ["0.Welcome"] = Welcome;
		Engine.builders ["1.Shoot"] = Shoot;
	}

	/// <summary>
	/// The parent is set before the active flag. Because activeInHierarchy checks the whole parent
	/// chain, an active child of an inactive panel still cannot be found by GameObject.Find.
	/// </summary>
	public static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject (name);
		if (parent != null) {
			made.transform.SetParent (parent.transform);
		}
		made.SetActive (active);
		return made;
	}

	static T Make<T> (string name, GameObject parent) where T : Component, new()
	{
		return Make (name, parent).AddComponent<T> ();
	}

	// A prefab is an asset, not part of the scene: only its instances are.
	public static GameObject Prefab (string name, string tag = "Untagged")
	{
		// The template leaves Engine.scene, so GameObject.Find and Frame never see it; Instantiate
		// then makes an object in the scene with the template's name and tag.
		GameObject prefab = Make (name);
		prefab.tag = tag;
		Engine.scene.Remove (prefab);
		return prefab;
	}

	static Sprite[] Flags ()
	{
		// Each sprite is named "flag " plus the country, for example "flag Brazil"; the menu test
		// strips those five characters to get the country back.
		return countries.Select (c => new Sprite { name = "flag " + c }).ToArray ();
	}

	// A level list: a button a level, level 1 open, then the list's back button as the last child.
	static GameObject Levels (string mode, GameObject panel)
	{
		// Buttons are named like "time level 3", which the tests pass to Find; with fifteen levels
		// the back button sits at child index 15.
		GameObject list = Make ("Levels_" + mode, panel);
		for (int level = 1; level <= 15; level++) {
			Make<Button> (mode + " level " + level, list).interactable = level == 1;
		}
		Make<Button> (mode + " levels back", list);
		return list;
	}

	static void Welcome ()
	{
		MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
		// This order fixes the panel indexes: main is 4, store 5, settings 6 and character 9, and
		// only main starts active.
		string[] panels = { "modes", "time levels", "target levels", "loading", "main", "store", "settings", "quit", "country", "character" };
		menu.panels = panels.Select (p => Make (p, null, p == "main")).ToArray ();
		GameObject main = menu.panels [4], settings = menu.panels [6], character = menu.panels [9], store = menu.panels [5];

		menu.soundController = Make ("soundController");
		Make<AudioSource> ("music", menu.soundController);
		Make<AudioSource> ("click", menu.soundController);
		menu.soundOn = Make ("sound on", settings);
		menu.soundOff = Make ("sound off", settings);
		menu.musicOn = Make ("music on", settings);
		menu.musicOff = Make ("music off", settings);

		menu.total_score = Make<Text> ("total_score", main);
		menu.flag_main = Make<SpriteRenderer> ("flag_main", main).gameObject;
		menu.total_flags = Flags ();
		menu.names_country = countries.Select (c => Make (c, main, false)).ToArray ();

		menu.player = Make ("player", character);
		// The material starts with no texture; after one step right, the test reads "character 1"
		// from these three textures.
		menu.player_material = new Material { name = "player" };
		menu.players_mat = new [] { "character 0", "character 1", "character 2" }.Select (t => new Texture { name = t }).ToArray ();
		menu.left = Make<Button> ("left", character).gameObject;
		menu.right = Make<Button> ("right", character).gameObject;
		menu.hitPower = Make<Slider> ("hitPower", character);
		menu.stamina = Make<Slider> ("stamina", character);
		menu.dogde = Make<Slider> ("dogde", character);
		menu.buy_btn = Make ("buy", character);
		menu.lock_btn = Make ("lock", character);
		menu.cash_25000 = Make ("price 25000", character);
		menu.cash_50000 = Make ("price 50000", character);
		menu.next_btn = Make ("next", character);

		// Placed under the loading panel at index 3; it reads 0.25 after the first frame of an
		// asynchronous load.
		menu.loadingSlider = Make<Slider> ("loadingSlider", menu.panels [3]);
		menu.Levels_Time = Levels ("time", menu.panels [1]);
		menu.Levels_Target = Levels ("target", menu.panels [2]);

		// Starts hidden with no parent; Program.Show lists its two texts only while this object is
		// active.
		menu.not_enough_cash = Make ("not_enough_cash", null, false);
		menu.nocashText = Make ("nocashText", menu.not_enough_cash);
		menu.novideoText = Make ("novideoText", menu.not_enough_cash);
		menu.removeads_btn = Make ("remove ads", store);
		menu.unlocklevelstime_btn = Make ("unlock time levels", store);
		menu.unlocktargetlevels_btn = Make ("unlock target levels", store);
	}

	static GameObject Target (string name)
	{
		// The collider is what Program.Shot requires of a trigger, and the animator is what a hit
		// disables.
		GameObject target = Make (name);
		target.AddComponent<Collider> ();
		target.AddComponent<Animator> ();
		return target;
	}

	static void Shoot ()
	{
		GameController game = Make ("GameController").AddComponent<GameController> ();
		// All five match panels and the four countdown objects start inactive.
		game.panelsGM = new [] { "game", "pause", "complete", "panel 3", "failed" }.Select (p => Make (p, null, false)).ToArray ();
		game.readyGo = new [] { "ready", "steady", "set", "go" }.Select (r => Make (r, null, false)).ToArray ();
		GameObject play = game.panelsGM [0];
		game.time_panel = Make ("time panel", play);
		game.target_score = Make<Text> ("target score", game.time_panel);
		game.target_panel = Make ("target panel", play);
		game.target_hits = Make<Text> ("target hits", game.target_panel);
		game.levels_hit = Make<Text> ("hits", game.target_panel);
		game.timer_obj_KO = Make ("timer", play);
		game.timer_text = Make<Text> ("time", game.timer_obj_KO);
		game.score_text = Make<Text> ("score", play);

		game.flag_replace = Make<SpriteRenderer> ("flag", null).gameObject;
		game.flags = Flags ();
		game.flag_names = countries.Select (c => Make (c, null, false)).ToArray ();
		game.finishEffects = Make ("finish effects", null, false);
		game.skyparticleeffects = Make ("sky particles", null, false);
		game.wintext = Make ("win text", null, false);
		game.losstext = Make ("loss text", null, false);
		game.touchControl = Make ("touch control");
		// These popups are templates kept out of the scene; a small-target hit, for example,
		// copies "+700" at height 17.5.
		game.timerPlus = Prefab ("+10 s");
		game.large_target = Prefab ("+300");
		game.medium_target = Prefab ("+500");
		game.small_target = Prefab ("+700");

		GameObject sounds = Make ("GameSoundsController");
		sounds.tag = "soundsGP";
		// The order matters: smalltargettrig plays gamePlayS[2], the "target hit" source, on each
		// hit.
		string[] names = { "miss", "goal", "target hit", "sound 3", "countdown", "whistle", "button", "pause", "sound 8" };
		sounds.AddComponent<GamePlaySound> ().gamePlayS = names.Select (n => Make<AudioSource> (n, sounds)).ToArray ();

		// Each target gets a collider and an animator from Target plus its own hit script; that
		// script's particle template is tagged "partice_eff", so its copies can be found by tag.
		GameObject time = Target ("TimeTarget"), large = Target ("LargeTarget"), medium = Target ("MediumTarget"), small = Target ("SmallTarget");
		time.AddComponent<acticesprites> ().particleEffects = Prefab ("time particles", "partice_eff");
		large.AddComponent<largetargettrig> ().particleEffects = Prefab ("large particles", "partice_eff");
		medium.AddComponent<mediumtargettrig> ().particleEffects = Prefab ("medium particles", "partice_eff");
		small.AddComponent<smalltargettrig> ().particleEffects = Prefab ("small particles", "partice_eff");
		game.targets = new [] { time, large, medium, small };
		// Goal and Out only need colliders to pass Program.Shot's check; Goal's tag is set on its
		// GameObject through the component.
		Make ("Goal").AddComponent<Collider> ().gameObject.tag = "soundsGoal";
		Make ("Out").AddComponent<Collider> ();
	}
}
