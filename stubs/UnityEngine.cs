// A stand-in for the Unity engine, which cannot run here: only the members these scripts call.
// Nothing is drawn, heard or collided; the only surface is the floor, the plane y = 0.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 ();
		public static bool operator == (Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
		public static bool operator != (Vector2 a, Vector2 b) => !(a == b);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator - (Vector3 a) => a * -1;
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public Vector3 normalized => sqrMagnitude > 0 ? this * (1 / MathF.Sqrt (sqrMagnitude)) : this;
		public float sqrMagnitude => Dot (this, this);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public struct Quaternion {}

	public static class Mathf {
		public static float Abs (float f) => Math.Abs (f);
		public static float Max (float a, float b) => Math.Max (a, b);
		public static int Min (int a, int b) => Math.Min (a, b);
	}

	public static class Random {
		static System.Random r = new System.Random ();
		public static float value => r.NextSingle ();
		public static int Range (int min, int max) => r.Next (min, max);
		public static float Range (float min, float max) => min + (max - min) * value;
	}

	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) {
			float t = -origin.y / direction.normalized.y;
			return t >= 0 && t <= maxDistance;
		}
	}

	public static class Time {
		public static float timeSinceLevelLoad, deltaTime;

		public static void Step (float dt) {
			deltaTime = dt;
			// Only Start and FixedUpdate are called here, unlike Unity, which also calls Awake,
			// Update and other messages.
			foreach (var g in Object.scene.ToArray ()) {
				foreach (var c in g.components.ToArray ()) {
					if (!g.activeSelf) break;
					if (!c.started) {
						c.started = true;
						c.Call ("Start");
					}
					c.Call ("FixedUpdate");
				}
			}
			timeSinceLevelLoad += dt;
			foreach (var p in Object.pending.ToArray ()) {
				if (p.t <= timeSinceLevelLoad && Object.pending.Remove (p)) {
					if (p.n == null) Object.scene.Remove ((GameObject)p.o);
					else ((Component)p.o).Call (p.n);
				}
			}
		}
	}

	public static class Application {
		public static int loadedLevel;

		// There are no scene files: the scene is emptied.
		public static void LoadLevel (int index) {
			loadedLevel = index;
			Object.scene.Clear ();
			Object.pending.Clear ();
			Time.timeSinceLevelLoad = 0;
		}
	}

	public class Object {
		public string name;
		internal static List<GameObject> scene = new ();
		// Invoke calls and delayed Destroys (n == null) with the time they fall due.
		internal static List<(float t, Object o, string n)> pending = new ();

		public static Object FindObjectOfType (Type type) {
			foreach (var g in scene) {
				var c = g.activeSelf ? g.GetComponent (type) : null;
				if (c != null) return c;
			}
			return null;
		}

		/// <summary>
		/// Gives an empty object with only the name and position, unlike Unity, which copies the
		/// original's components and appends "(Clone)" to its name.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var g = new GameObject (original.name);
			g.transform.position = position;
			return g;
		}

		public static void Destroy (GameObject obj, float t = 0) {
			// With no delay the object leaves the scene at once, unlike Unity, which destroys it
			// at the end of the frame.
			if (t > 0) pending.Add ((Time.timeSinceLevelLoad + t, obj, null));
			else scene.Remove (obj);
		}
	}

	public class GameObject : Object {
		public Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public Component GetComponent (Type type) => components.Find (type.IsInstanceOfType);

		public void SendMessage (string methodName, object value = null) {
			foreach (var c in components.ToArray ()) c.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		internal bool started;

		internal void Call (string method, object value = null) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, m.GetParameters ().Length > 0 ? new[] { value } : null);
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke (string method, float seconds) {
			pending.Add ((Time.timeSinceLevelLoad + seconds, this, method));
		}

		public bool IsInvoking (string method) => pending.Exists (p => p.o == this && p.n == method);

		public void CancelInvoke (string method) {
			pending.RemoveAll (p => p.o == this && p.n == method);
		}
	}

	public class Transform {
		public Vector3 position, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		/// <summary>
		/// Always gives world up whatever the rotation, unlike Unity, where it follows the
		/// transform's rotation.
		/// </summary>
		public Vector3 up => Vector3.up;
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public Vector3 position => transform.position;
		public void MovePosition (Vector3 p) { transform.position = p; }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider {
		public float height = 2;
	}
}
