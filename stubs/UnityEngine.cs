// Stand-in for the Unity engine: only the members the game's scripts call, and Engine, which plays
// the player loop (Start once, Update every frame, coroutines) for the start in example/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name, params GameObject[] children)
		{
			this.name = name;
			transform = new Transform { gameObject = this, children = children };
		}

		public GameObject gameObject { get { return this; } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}
	}

	public class Transform
	{
		public GameObject gameObject;
		public GameObject[] children;

		public Transform Find (string name)
		{
			foreach (GameObject child in children) {
				if (child.name == name)
					return child.transform;
			}
			return null;
		}
	}

	public class MonoBehaviour
	{
		internal bool started;

		public MonoBehaviour ()
		{
			Engine.behaviours.Add (this);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (routine);
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class WaitForSeconds
	{
		public double end;

		public WaitForSeconds (float seconds)
		{
			end = Engine.time + seconds;
		}
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		public int scene;
	}

	/// <summary>
	/// The player loop, 60 frames a second. Each frame the scene loads go on, new behaviours get Start,
	/// all get Update, then each coroutine whose wait is over runs to its next yield.
	/// </summary>
	public static class Engine
	{
		public static double time;
		public static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static List<IEnumerator> routines = new List<IEnumerator> ();
		internal static List<AsyncOperation> loads = new List<AsyncOperation> ();

		public static void Frame ()
		{
			time += 1.0 / 60;
			foreach (AsyncOperation load in loads.ToArray ()) {
				// The progress rises to 0.9 over frames; a frame later the scene is ready.
				if (load.progress >= 0.9f) {
					load.isDone = true;
					loads.Remove (load);
					Application.levelAsked = load.scene;
				} else
					load.progress = Math.Min (0.9f, load.progress + 0.25f);
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
				if (!behaviour.started) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray ())
				Call (behaviour, "Update");
			foreach (IEnumerator routine in routines.ToArray ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				AsyncOperation load = routine.Current as AsyncOperation;
				if ((wait == null || time >= wait.end - 1e-6) && (load == null || load.isDone))
					Resume (routine);
			}
		}

		internal static void Resume (IEnumerator routine)
		{
			routines.Remove (routine);
			if (routine.MoveNext ())
				routines.Add (routine);
		}

		/// <summary>
		/// Unloads the scene: its behaviours get OnDestroy, and their coroutines and loads end.
		/// </summary>
		public static void Clear ()
		{
			foreach (MonoBehaviour behaviour in behaviours)
				Call (behaviour, "OnDestroy");
			behaviours.Clear ();
			routines.Clear ();
			loads.Clear ();
		}

		static void Call (MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (behaviour, null);
		}
	}

	public enum RuntimePlatform
	{
		Android
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>The scene that LoadLevel or a finished LoadLevelAsync asks for, -1 for none.</summary>
		public static int levelAsked = -1;
		public static bool quit;
		public static string openedURL;

		public static void LoadLevel (int index)
		{
			levelAsked = index;
		}

		public static AsyncOperation LoadLevelAsync (int index)
		{
			AsyncOperation load = new AsyncOperation { scene = index };
			Engine.loads.Add (load);
			return load;
		}

		public static void Quit ()
		{
			quit = true;
			Console.WriteLine ("Application.Quit");
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
			Console.WriteLine ("Application.OpenURL " + url);
		}
	}

	public static class Input
	{
		public static List<KeyCode> held = new List<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class WWW
	{
		public static string EscapeURL (string url)
		{
			return WebUtility.UrlEncode (url);
		}
	}

	/// <summary>
	/// Ints kept in memory; where PLAYERPREFS names a file, read from it at start and written back to
	/// it on each change, a "key=value" line each.
	/// </summary>
	public static class PlayerPrefs
	{
		public static Dictionary<string, int> ints = new Dictionary<string, int> ();
		static string file = Environment.GetEnvironmentVariable ("PLAYERPREFS");

		static PlayerPrefs ()
		{
			if (file != null && File.Exists (file)) {
				foreach (string line in File.ReadAllLines (file)) {
					string[] pair = line.Split ('=');
					ints [pair [0]] = int.Parse (pair [1]);
				}
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
			if (file != null)
				File.WriteAllLines (file, ints.Select (pair => pair.Key + "=" + pair.Value));
		}
	}
}
