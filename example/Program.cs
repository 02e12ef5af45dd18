using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads "0.Welcome", runs frames of a fixed step and turns each typed line
/// into a button press, the Escape key, a shot or a wait, then prints what changed on the screen.
/// </summary>
public static class Program
{
	public const float step = 0.02f;
	static Dictionary<object, string> shown = new Dictionary<object, string> ();
	static GameObject firstObject;

	static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Do (line);
		}
	}

	public static void Start ()
	{
		Scenes.Register ();
		Engine.quit = false;
		Engine.Load ("0.Welcome");
		Show ();
	}

	public static void Do (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (words.Length == 0) {
				Engine.Frame (step);
			} else if (words [0] == "escape") {
				Input.Press (KeyCode.Escape);
				Engine.Frame (step);
			} else if (words [0] == "wait") {
				for (int i = Math.Max (1, (int)Math.Round (float.Parse (words [1]) / step)); i > 0; i--) {
					Engine.Frame (step);
				}
			} else if (words [0] == "shot") {
				Shot (words.Skip (1).ToArray ());
			} else {
				Press (words);
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
		Show ();
	}

	// A button's OnClick: the public method of the script in this scene, with its argument.
	static void Press (string[] words)
	{
		string[] call = words [0].Split ('.');
		Type type = call.Length == 2 ? typeof (MainMenu).Assembly.GetType (call [0]) : null;
		MonoBehaviour script = Engine.scene.SelectMany (o => o.components).OfType<MonoBehaviour> ().FirstOrDefault (c => c.GetType () == type);
		if (script == null) {
			throw new ArgumentException ("no script " + call [0] + " in this scene");
		}
		MethodInfo method = type.GetMethod (call [1], BindingFlags.Public | BindingFlags.Instance) ?? throw new ArgumentException ("no method " + words [0]);
		object[] args = words.Skip (1).Select (w => int.TryParse (w, out int n) ? (object)n : w).ToArray ();
		method.Invoke (script, args);
		Engine.Frame (step);
	}

	// A new ball is flicked: once its Start has run, it enters the named triggers in order.
	static void Shot (string[] names)
	{
		GameObject[] triggers = names.Select (n => GameObject.Find (n)).ToArray ();
		int missing = Array.FindIndex (triggers, t => t == null || t.GetComponent<Collider> () == null);
		if (names.Length == 0 || missing >= 0) {
			throw new ArgumentException (names.Length == 0 ? "shot needs a trigger" : "no trigger " + names [missing]);
		}
		GameObject ball = Scenes.Make ("Ball");
		ball.tag = "Ball";
		ball.AddComponent<Collider> ();
		demonetSoundPlayScript flight = ball.AddComponent<demonetSoundPlayScript> ();
		flight.goalPopUp = Scenes.Prefab ("goal popup");
		flight.missPopUp = Scenes.Prefab ("miss popup");
		Engine.Frame (step);
		foreach (GameObject trigger in triggers) {
			trigger.SendMessage ("OnTriggerEnter", ball.GetComponent<Collider> ());
			ball.SendMessage ("OnTriggerEnter", trigger.GetComponent<Collider> ());
		}
		Engine.Frame (step);
	}

	static string Detail (Component c)
	{
		switch (c) {
		case Text text:
			return " \"" + text.text + "\"";
		case Slider slider:
			return " " + slider.value;
		case SpriteRenderer renderer:
			return " " + renderer.sprite?.name;
		case Button button when !button.interactable:
			return " (not interactable)";
		case Behaviour behaviour when !behaviour.enabled:
			return " (" + c.GetType ().Name + " off)";
		default:
			return "";
		}
	}

	// Prints each object that turned on or off, changed its content or was removed, where its
	// parent is on the screen, and the menu character's texture.
	static void Show ()
	{
		// A scene just loaded gets its first frame before it is shown.
		if (Engine.scene.FirstOrDefault () != firstObject) {
			Engine.Frame (step);
			firstObject = Engine.scene.FirstOrDefault ();
			shown.Clear ();
		}
		Dictionary<object, string> now = new Dictionary<object, string> ();
		foreach (GameObject o in Engine.scene) {
			if (o.transform.parent == null || o.transform.parent.gameObject.activeInHierarchy) {
				now [o] = o.name + ": " + (o.activeSelf ? "on" + string.Concat (o.components.Select (Detail)) : "off");
			}
			MainMenu menu = o.GetComponent<MainMenu> ();
			if (menu != null) {
				now [menu.player_material] = "player texture: " + menu.player_material.mainTexture?.name;
			}
		}
		foreach (KeyValuePair<object, string> entry in now) {
			if (shown.TryGetValue (entry.Key, out string before) ? before != entry.Value : !entry.Value.EndsWith (": off")) {
				Console.WriteLine (entry.Value);
			}
		}
		foreach (KeyValuePair<object, string> entry in shown) {
			if (entry.Key is GameObject o && !Engine.scene.Contains (o) && !entry.Value.EndsWith (": off")) {
				Console.WriteLine (o.name + ": removed");
			}
		}
		shown = now;
	}
}
