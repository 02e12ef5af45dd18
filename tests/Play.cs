using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The scripts share statics, as they do in the engine: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh for each test and plays typed lines through it, as a player would.
/// </summary>
public abstract class Play
{
	StringWriter output = new StringWriter ();

	protected Play ()
	{
		PlayerPrefs.DeleteAll ();
		Advertisement.ready = true;
		Console.SetOut (output);
		Program.Start ();
	}

	// Plays the lines and returns what the example printed for them.
	protected string Do (params string[] lines)
	{
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines) {
			Program.Do (line);
		}
		return output.ToString ();
	}

	// Selects a level or mode from the menu and waits for the match's countdown to start.
	protected string Match (string select)
	{
		return Do (select, "wait 0.1");
	}

	protected static GameObject Find (string name)
	{
		return Engine.scene.Find (o => o.name == name);
	}

	protected static bool On (string name)
	{
		return Find (name).activeInHierarchy;
	}

	protected static string Shown (string name)
	{
		return Find (name).GetComponent<Text> ().text;
	}
}
