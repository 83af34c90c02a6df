// Stand-in for the Unity engine: objects, components, transforms and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		internal static int ids;
		internal int id = ++ids;
		internal bool destroyed;
		public string name;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject g = original.Copy (null);
			g.name += "(Clone)";
			// Always active here; Unity gives the clone the original's active state.
			g.activeSelf = true;
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		public static void Destroy (GameObject obj) { Engine.doomed.Add (obj); }

		public static T[] FindObjectsOfType<T> (bool includeInactive = false) {
			return Engine.objects.Where (g => includeInactive || g.activeInHierarchy).SelectMany (g => g.components.Prepend<Object> (g)).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component {
			T c = Activator.CreateInstance<T> ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Matches whole names only; Unity's Find also accepts a path such as parent/child.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }

		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) b.Call (methodName, value);
		}

		internal GameObject Copy (Transform parent) {
			GameObject g = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components.Where (c => !(c is Transform))) g.components.Add (c.Clone (g));
			foreach (Transform t in transform.children.ToArray ()) t.gameObject.Copy (g.transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		internal Component Clone (GameObject g) {
			// The shallow copy keeps the started flag, so a clone of a started script never gets
			// Start, and fields pointing into the copied hierarchy still point at the original;
			// Unity starts clones and redirects such fields to the copy.
			Component c = (Component)MemberwiseClone ();
			c.id = ++ids;
			c.gameObject = g;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (this, routine); }
		public static void print (object message) { Debug.Log (message); }

		// Unity's messages are private methods, called by name; an exception is logged, as Unity does.
		internal void Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null) m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}

	public class Transform : Component {
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (up != null) up.children.Remove (this);
				up = value;
				if (up != null) up.children.Add (this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse (up.rotation) * (value - up.position); }
		}
		public Quaternion rotation {
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse (up.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 right { get { return rotation * new Vector3 (1, 0, 0); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z); }
		public void Translate (float x, float y, float z) { position = position + rotation * new Vector3 (x, y, z); }

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler (-(float)Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, (float)Math.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	// The engine's loop: Engine.Run (n) plays n frames of the loaded scene.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		static List<(MonoBehaviour b, IEnumerator e, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static void Run (int frames) {
			for (int f = 0; f < frames; f++) {
				if (SceneManager.next != null) Load ();
				foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ().Where (b => b.enabled && !b.started)) {
					b.started = true;
					b.Call ("Start");
				}
				Each ("Update");
				// One physics step per frame, after Update; Unity steps physics on its own fixed
				// clock before Update.
				Physics.Step (touching);
				var due = routines.ToArray ();
				routines.Clear ();
				foreach (var r in due) {
					// Only a destroyed behaviour drops its routines; Unity also stops them when
					// the object is deactivated.
					if (r.wake > Time.time) routines.Add (r);
					else if (r.b) Resume (r.b, r.e);
				}
				Each ("LateUpdate");
				foreach (GameObject g in doomed) {
					if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform);
					Kill (g);
				}
				doomed.Clear ();
				Time.frameCount++;
			}
		}

		static void Each (string method) {
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) b.Call (method);
		}

		internal static void Resume (MonoBehaviour b, IEnumerator e) {
			if (e.MoveNext ()) routines.Add ((b, e, Time.time + (e.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		static void Kill (GameObject g) {
			g.destroyed = true;
			g.components.ForEach (c => c.destroyed = true);
			objects.Remove (g);
			g.transform.children.ForEach (t => Kill (t.gameObject));
		}

		static void Load () {
			Debug.Log ("load scene " + SceneManager.next);
			objects.ToList ().ForEach (Kill);
			touching.Clear ();
			SceneManager.Loaded ();
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed here: time is frameCount × 0.02, so 50 frames make one second, while Unity's
		/// deltaTime follows real time.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static int frameCount;
		public static float time { get { return frameCount * deltaTime; } }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}
}
