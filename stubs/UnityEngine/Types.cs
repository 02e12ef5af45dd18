// A plain stand-in for the Unity engine, not Unity itself: its small types and static services,
// with only the members that the game's scripts call; sprites, textures and sounds are blank named
// placeholders, and what the engine would show or play is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion (); } }

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Sprite : Object { }

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Collider : Component { }

	public class Collision { }

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		public void Play ()
		{
			if (enabled) {
				Debug.Log ("sound: " + gameObject.name);
			}
		}
	}

	public class AsyncOperation
	{
		public float progress;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static int frameCount;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		static List<KeyCode> pressed = new List<KeyCode> ();
		static List<KeyCode> down = new List<KeyCode> ();

		// The example's part: the key is down for the one frame after this.
		public static void Press (KeyCode key)
		{
			pressed.Add (key);
		}

		internal static void NextFrame ()
		{
			down = pressed;
			pressed = new List<KeyCode> ();
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the run and are never written to disk, unlike
		/// Unity, which keeps them between sessions.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Application
	{
		public static void LoadLevel (string name)
		{
			Engine.nextScene = name;
			Engine.nextLoad = null;
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			Engine.nextScene = name;
			return Engine.nextLoad = new AsyncOperation ();
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("open: " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("quit");
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Only stored here, unlike Unity, where setting it changes whether the device screen dims.
		/// </summary>
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Mathf
	{
		// Math.Round rounds half to even, as the engine does.
		public static int RoundToInt (float f)
		{
			return (int)Math.Round (f);
		}

		public static float Max (float a, float b)
		{
			return Math.Max (a, b);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		/// <summary>
		/// A bare field here with no range: unlike Unity's Slider, which clamps value to its
		/// minValue and maxValue, any number is kept.
		/// </summary>
		public float value;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

// Only imported by the menu.
namespace UnityEngine.SocialPlatforms { }
