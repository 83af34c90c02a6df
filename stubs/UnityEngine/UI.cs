// Stand-in for the Unity engine: the UI texts and images, and the scene manager.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Color color = Color.white;
		public float fillAmount = 1;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	// A scene loads at the next frame's start: the old scene's objects end, and sceneLoaded has the host build the new one.
	public static class SceneManager {
		internal static List<string> names = new List<string> ();
		internal static string next;
		static string active;
		public static event Action<Scene> sceneLoaded;

		public static Scene GetActiveScene () { return new Scene { name = active }; }

		public static void LoadScene (string sceneName) {
			next = sceneName;
			if (!names.Contains (sceneName)) names.Add (sceneName);
		}

		internal static void Loaded () {
			active = next;
			next = null;
			sceneLoaded?.Invoke (GetActiveScene ());
		}
	}
}
