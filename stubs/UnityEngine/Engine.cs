// A plain stand-in for the Unity engine, not Unity itself: the objects, components and player loop
// that the game's scripts call, plus the few members that the example needs to build a scene and
// run frames (Engine, AddComponent, SetParent, Input.Press).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Prefabs are not in the scene; the copy is, with the original's name, tag, position and rotation.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (GameObject obj)
		{
			Engine.scene.Remove (obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Calls the method on each script of the object that has it.
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				script.GetType ().GetMethod (methodName, Engine.methods)?.Invoke (script, new [] { value });
			}
		}

		public static GameObject Find (string name)
		{
			return Engine.scene.Find (o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.scene.Find (o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform newParent)
		{
			parent = newParent;
			newParent.children.Add (this);
		}

		public void Translate (float x, float y, float z)
		{
			position = new Vector3 (position.x + x, position.y + y, position.z + z);
		}

		public void Rotate (float x, float y, float z)
		{
			Vector3 e = rotation.eulerAngles;
			rotation = Quaternion.Euler (e.x + x, e.y + y, e.z + z);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.pending.Add (new Engine.Call { owner = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.pending.RemoveAll (c => c.owner == this && c.method == methodName);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.Resume (new Engine.Call { owner = this, routine = (IEnumerator)Engine.Run (this, methodName) });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	// The engine's player loop (not a Unity class): the current scene, its frames and scene loads; an
	// asynchronous load takes four frames.
	public static class Engine
	{
		public class Call
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
			public IEnumerator routine;
		}

		internal const BindingFlags methods = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		public static List<GameObject> scene = new List<GameObject> ();
		public static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		public static bool quit;
		internal static List<Call> pending = new List<Call> ();
		internal static double time;
		internal static string nextScene;
		internal static AsyncOperation nextLoad;

		internal static object Run (MonoBehaviour owner, string method)
		{
			return owner.GetType ().GetMethod (method, methods)?.Invoke (owner, null);
		}

		internal static void Resume (Call call)
		{
			if (call.routine.MoveNext ()) {
				WaitForSeconds wait = call.routine.Current as WaitForSeconds;
				call.due = time + (wait == null ? 0 : wait.seconds);
				pending.Add (call);
			}
		}

		static bool Live (MonoBehaviour script)
		{
			return script.enabled && script.gameObject.activeInHierarchy && scene.Contains (script.gameObject);
		}

		// Start once for each new script, Update for the live ones, then the invokes and coroutines
		// that are due on the scaled clock; a scene load asked for in the frame happens at its end.
		public static void Frame (float step)
		{
			Time.frameCount++;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			Input.NextFrame ();
			List<MonoBehaviour> scripts = scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour script in scripts) {
				if (!script.started && Live (script)) {
					script.started = true;
					Run (script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.started && Live (script)) {
					Run (script, "Update");
				}
			}
			foreach (Call call in pending.ToList ()) {
				if (call.due > time + 1e-4 || !pending.Contains (call) || !scene.Contains (call.owner.gameObject)) {
					continue;
				}
				if (call.repeat > 0) {
					call.due += call.repeat;
				} else {
					pending.Remove (call);
				}
				if (call.routine != null) {
					Resume (call);
				} else {
					Run (call.owner, call.method);
				}
			}
			if (nextLoad != null) {
				nextLoad.progress += 0.25f;
			}
			if (nextScene != null && (nextLoad == null || nextLoad.progress >= 1)) {
				Load (nextScene);
			}
		}

		public static void Load (string name)
		{
			Debug.Log ("scene: " + name);
			nextScene = null;
			nextLoad = null;
			scene.Clear ();
			pending.Clear ();
			builders [name] ();
		}
	}
}
