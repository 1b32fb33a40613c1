// A plain stand-in for the Unity engine (Unity 4 API), which cannot run on these machines and is
// not rebuilt: no rendering, no real physics. It holds only what the scripts in src/ call, plus what
// a host needs to build a scene in code, feed the mouse and run frames (Engine.Frame).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		// Adds a copy of the original and of its components to the scene, at the given position.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			foreach (var component in source.components.Skip (1))
				copy.components.Add (component.CopyTo (copy));
			copy.transform.position = position;
			return copy;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy (Object obj) {
			((GameObject)obj).destroyed = true;
		}
	}

	public class GameObject : Object {
		// The live scene, in the order its objects joined it. A prefab is an object kept out of it.
		public static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			scene.Add (this);
		}

		public static GameObject Find (string name) => scene.Find (g => g.name == name);

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
		public Transform transform => GetComponent<Transform> ();
		public Renderer renderer => GetComponent<Renderer> ();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody2D rigidbody2D => gameObject.GetComponent<Rigidbody2D> ();
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T[] GetComponents<T> () => gameObject.GetComponents<T> ();

		internal Component CopyTo (GameObject owner) {
			var copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Calls a message method such as Start or OnTriggerEnter2D, private or not, where the script
		// has one. As in Unity, an exception in it is logged and the frame goes on.
		internal void Send (string message, params object[] args) {
			var method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public struct Bounds {
		public Vector3 extents;
	}

	// The extents also make the box of the object's collider, around its position.
	public class Renderer : Component {
		public bool enabled = true;
		public Bounds bounds;
	}

	public class Collider2D : Component {
	}

	public class Rigidbody2D : Component {
		public float gravityScale;
		public Vector2 velocity;
	}

	public class AudioClip : Object {
		public float length;
	}

	// Plays for its clip's length; no sound is made.
	public class AudioSource : Component {
		public AudioClip clip;
		float end;

		public bool isPlaying => Time.time < end;

		public void Play () {
			end = Time.time + (clip == null ? 0 : clip.length);
			Console.WriteLine ("AudioSource.Play: " + name);
		}
	}

	// An orthographic camera that shows ten world units from the bottom of the screen to the top.
	public class Camera : Component {
		public static Camera main => GameObject.scene.Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null);
		static float unitsPerPixel => 10f / Screen.height;

		public Vector3 ScreenToWorldPoint (Vector3 p) => new Vector3 (
			transform.position.x + (p.x - Screen.width / 2f) * unitsPerPixel,
			transform.position.y + (p.y - Screen.height / 2f) * unitsPerPixel, p.z);

		public Vector3 WorldToScreenPoint (Vector3 p) => new Vector3 (
			(p.x - transform.position.x) / unitsPerPixel + Screen.width / 2f,
			(p.y - transform.position.y) / unitsPerPixel + Screen.height / 2f, p.z);
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class Input {
		public static Vector3 mousePosition;
		// Set by the host for the frame in which button 0 goes down; cleared after that frame.
		public static bool buttonDown;

		public static bool GetMouseButtonDown (int button) => button == 0 && buttonDown;
	}

	public struct RaycastHit2D {
		public Transform transform;

		public static implicit operator bool (RaycastHit2D hit) => hit.transform != null;
	}

	public static class Physics2D {
		// Only the direction the scripts use, zero: hits the first collider whose box holds the point.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			var hit = Engine.Colliders ().FirstOrDefault (g => Engine.Overlap (g, origin, Vector3.zero));
			return new RaycastHit2D { transform = hit?.transform };
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2 ();
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 ();

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta)
				return target;
			float step = maxDistanceDelta / distance;
			return new Vector3 (current.x + dx * step, current.y + dy * step, current.z + dz * step);
		}
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion ();
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random {
		static readonly System.Random source = new System.Random ();

		public static int Range (int min, int max) => source.Next (min, max);
	}

	public static class Time {
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application {
		// The level asked for in this frame, for the host to switch to; null when none is.
		public static string levelToLoad;

		public static void LoadLevel (string name) {
			levelToLoad = name;
			Console.WriteLine ("Application.LoadLevel: " + name);
		}
	}

	// Kept in memory for the process; an unsaved key gives "" or 0.
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object> ();

		public static string GetString (string key) => saved.TryGetValue (key, out var value) && value is string s ? s : "";
		public static int GetInt (string key) => saved.TryGetValue (key, out var value) && value is int i ? i : 0;
		public static void SetString (string key, string value) => saved[key] = value;
		public static void SetInt (string key, int value) => saved[key] = value;
	}

	// Not Unity's API: the player loop, which the host calls once a frame.
	public static class Engine {
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)> ();

		public static void Frame () {
			var behaviours = GameObject.scene.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (var b in behaviours.Where (b => !b.started).ToList ()) {
				b.started = true;
				b.Send ("Start");
			}
			foreach (var b in behaviours)
				b.Send ("Update");
			foreach (var b in behaviours)
				b.Send ("FixedUpdate");
			foreach (var body in GameObject.scene.SelectMany (g => g.GetComponents<Rigidbody2D> ())) {
				body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
				body.transform.position.y += body.velocity.y * Time.deltaTime;
			}
			var colliders = Colliders ().ToList ();
			var now = new HashSet<(GameObject, GameObject)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					GameObject a = colliders[i], b = colliders[j];
					if (!Overlap (a, b.transform.position, b.renderer.bounds.extents))
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)))
						continue;
					foreach (var m in a.GetComponents<MonoBehaviour> ())
						m.Send ("OnTriggerEnter2D", b.GetComponent<Collider2D> ());
					foreach (var m in b.GetComponents<MonoBehaviour> ())
						m.Send ("OnTriggerEnter2D", a.GetComponent<Collider2D> ());
				}
			touching = now;
			GameObject.scene.RemoveAll (g => g.destroyed);
			Input.buttonDown = false;
			Time.time += Time.deltaTime;
		}

		internal static IEnumerable<GameObject> Colliders () => GameObject.scene.Where (g => g.GetComponent<Collider2D> () != null);

		// Whether the object's box meets a box of the given extents around the point.
		internal static bool Overlap (GameObject g, Vector3 point, Vector3 extents) {
			Vector3 p = g.transform.position, e = g.renderer.bounds.extents;
			return Math.Abs (p.x - point.x) < e.x + extents.x && Math.Abs (p.y - point.y) < e.y + extents.y;
		}
	}
}
