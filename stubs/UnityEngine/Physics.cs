// Stand-in for the Unity engine: rigidbodies, box colliders, their messages, rays, the camera and the input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;

		public void AddForce (Vector3 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		Vector3 Lowest { get { return transform.position + center - size * 0.5f; } }
		Vector3 Highest { get { return transform.position + center + size * 0.5f; } }

		internal bool Overlaps (BoxCollider o) {
			for (int i = 0; i < 3; i++) if (Highest [i] <= o.Lowest [i] || o.Highest [i] <= Lowest [i]) return false;
			return true;
		}

		internal float Distance (Ray r) {
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float a = (Lowest [i] - r.origin [i]) / r.direction [i], b = (Highest [i] - r.origin [i]) / r.direction [i];
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			return near <= far ? near : float.MaxValue;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			foreach (BoxCollider c in Object.FindObjectsOfType<BoxCollider> ().Where (c => c.enabled)) {
				// A box that holds the ray's origin is hit at distance 0, while Unity's Raycast
				// skips colliders the ray starts inside.
				float d = c.Distance (ray);
				if (d <= maxDistance) {
					maxDistance = d;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		// Moves the rigidbodies, then sends the trigger and collision messages of the boxes that meet.
		internal static void Step (HashSet<(Collider, Collider)> touching) {
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody> ().Where (r => !r.isKinematic)) {
				if (r.useGravity) r.velocity = r.velocity + gravity * Time.deltaTime;
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			}
			BoxCollider[] all = Object.FindObjectsOfType<BoxCollider> ().Where (c => c.enabled).OrderBy (c => c.id).ToArray ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Length; i++) for (int j = i + 1; j < all.Length; j++) {
				BoxCollider a = all [i], b = all [j];
				// Nothing is pushed apart here: solid boxes pass through each other and get
				// OnCollisionEnter once when they start to overlap, with no OnCollisionStay or
				// OnCollisionExit as in Unity.
				if (!a.Overlaps (b) || a.GetComponent<Rigidbody> () == null && b.GetComponent<Rigidbody> () == null) continue;
				now.Add ((a, b));
				bool trigger = a.isTrigger || b.isTrigger;
				if (!touching.Contains ((a, b))) Send (a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
				else if (trigger) Send (a, b, "OnTriggerStay");
			}
			foreach (var p in touching.Where (p => !now.Contains (p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToArray ()) Send (p.Item1, p.Item2, "OnTriggerExit");
			touching.Clear ();
			touching.UnionWith (now);
		}

		static void Send (Collider a, Collider b, string message) {
			bool collision = message == "OnCollisionEnter";
			a.gameObject.SendMessage (message, collision ? new Collision { gameObject = b.gameObject } : b);
			b.gameObject.SendMessage (message, collision ? new Collision { gameObject = a.gameObject } : a);
		}
	}

	public class Camera : Behaviour {
		public static Camera main { get { return Object.FindObjectsOfType<Camera> ().FirstOrDefault (c => c.gameObject.tag == "MainCamera"); } }

		// An orthographic view, 20 pixels a unit.
		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 offset = new Vector3 (position.x - Screen.width / 2, position.y - Screen.height / 2, 0) * 0.05f;
			return new Ray (transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	// The host sets the mouse's state for the frame it plays.
	public static class Input {
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static float mouseX;

		/// <summary>
		/// True in every frame the host holds mouseDown, whereas Unity gives true only in the frame
		/// the button goes down.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static float GetAxis (string axisName) { return axisName == "Mouse X" ? mouseX : 0; }
	}
}
