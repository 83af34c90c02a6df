// Stand-in for the Unity engine: animation, materials, sound, saved settings and the application, shown on the console.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		string state = "";

		public void Play (string stateName) { state = stateName; }
		/// <summary>
		/// Ignores layerIndex, unlike Unity: the state is just the last name passed to Play.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public struct AnimatorStateInfo {
		internal string state;

		public bool IsName (string name) { return name == state; }
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Material : Object {
		Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetFloat (string name, float value) { floats [name] = value; }
	}

	public static class RenderSettings {
		public static Material skybox = new Material ();
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		bool playing, paused;

		public bool isPlaying { get { return enabled && playing; } }
		public void Play () { playing = true; paused = false; }
		public void Pause () { paused = playing; playing = false; }
		public void UnPause () { playing |= paused; paused = false; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		public static SortedDictionary<string, int> ints = new SortedDictionary<string, int> ();

		public static int GetInt (string key) { return ints.TryGetValue (key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application {
		public static string identifier = "com.DefaultCompany.BirdyFlight";
		public static event Action quitting;

		public static int loadedLevel { get { return SceneManagement.SceneManager.names.IndexOf (SceneManagement.SceneManager.GetActiveScene ().name); } }
		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (SceneManagement.SceneManager.names [index]); }
		/// <summary>
		/// Only logs the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("open URL " + url); }

		public static void Quit () {
			Debug.Log ("quit");
			quitting?.Invoke ();
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}
}
