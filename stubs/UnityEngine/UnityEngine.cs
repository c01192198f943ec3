// Plain stand-in for the Unity engine, so that the game's scripts build and run here: no renderer,
// no physics and no audio device. It keeps the scene's objects and runs them frame by frame as Unity
// does (Awake, OnEnable, Start, Update, Invoke, Destroy, scene loads). The host (the example or a
// test) builds the scenes, runs the frames, gives the input and reports the physics contacts with
// SendMessage("OnCollisionEnter2D", collision) and SendMessage("OnTriggerEnter2D", collider).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	// The host's side of the engine.
	public static class Host {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static int next = -1;
		// Makes the scene of a build index when it loads.
		public static Action<int> build;

		public static void Reset () {
			scene.Clear();
			timers.Clear();
			PlayerPrefs.ints.Clear();
			Input.keys.Clear();
			Input.mouseButton = false;
			Input.Next();
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			next = -1;
			Social.Active = null;
		}

		// Runs one frame of the given length.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live()) if (!b.awoken) b.Wake();
			foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in Live()) if (b.started) b.Call("Update");
			for (Timer t = Due(); t != null; t = Due()) {
				timers.Remove(t);
				if (t.owner) t.run();
			}
			Input.Next();
			if (next < 0) return;
			foreach (GameObject go in scene.ToArray()) if (!go.transform.parent && !go.kept) Object.Destroy(go);
			Application.loadedLevel = next;
			next = -1;
			if (build != null) build(Application.loadedLevel);
		}

		// Takes an object and its children out of the scene, to be cloned with Instantiate.
		public static GameObject Prefab (GameObject go) {
			scene.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		static IEnumerable<MonoBehaviour> Live () {
			foreach (GameObject go in scene.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b && b.enabled && go.activeInHierarchy) yield return b;
		}

		static Timer Due () {
			return timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).FirstOrDefault();
		}
	}

	internal record Timer (float due, Object owner, bool invoke, Action run);

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static GameObject Instantiate (GameObject original) {
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(original, null, map);
			// Every field, private ones too, is copied and remapped, but only arrays are
			// duplicated, so a List stays shared with the original. Unity copies only serialized
			// fields, including lists, and leaves the others at their defaults.
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
				for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(b, Remap(f.GetValue(b), map));
			// The copy's behaviours wake at the next Host.Frame, while Unity runs Awake and
			// OnEnable inside Instantiate for an active object.
			return copy;
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject go = Instantiate(original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		public static void Destroy (Object obj) {
			// Destruction happens at once here, so the object tests false straight away; Unity
			// destroys at the end of the frame.
			if (obj) obj.Kill();
		}

		public static void Destroy (Object obj, float t) {
			Host.timers.Add(new Timer(Time.time + t, obj, false, () => Destroy(obj)));
		}

		public static void DontDestroyOnLoad (GameObject target) {
			target.kept = true;
		}

		internal virtual void Kill () {
			destroyed = true;
		}

		static GameObject Copy (GameObject o, Transform parent, Dictionary<object, object> map) {
			GameObject go = new GameObject(parent ? o.name : o.name + "(Clone)") { tag = o.tag, active = o.active };
			map[o] = go;
			map[o.transform] = go.transform;
			go.transform.SetParent(parent);
			go.transform.localPosition = o.transform.localPosition;
			foreach (Component c in o.components.Skip(1)) {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = go;
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in o.transform.children) Copy(child.gameObject, go.transform, map);
			return go;
		}

		// A field that pointed into the original points at the copy's part.
		static object Remap (object v, Dictionary<object, object> map) {
			if (v is Array a) {
				a = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			return v != null && map.TryGetValue(v, out object to) ? to : v;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Host.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Deactivating never calls OnDisable, as Unity does.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Wake(this);
		}

		static void Wake (GameObject go) {
			if (!go.active) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) if (b.enabled) b.Wake();
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T> () {
			T c = GetComponent<T>();
			return c != null || !transform.parent ? c : transform.parent.gameObject.GetComponentInParent<T>();
		}

		/// <summary>
		/// The new behaviour wakes at the next frame, while Unity calls Awake inside AddComponent
		/// on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		// Calls the method on each behaviour of this object, whatever its access.
		public void SendMessage (string methodName, object value = null) {
			// An inactive object still gets the call, and a missing method is skipped silently.
			// Unity sends nothing to an inactive object and by default logs an error when there is
			// no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
		}

		public static GameObject Find (string name) {
			return Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		internal override void Kill () {
			if (destroyed) return;
			base.Kill();
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			transform.SetParent(null);
			Host.scene.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		internal override void Kill () {
			base.Kill();
			gameObject.components.Remove(this);
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Quaternion rotation;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }
		public Vector3 position {
			// Children follow only the parent's position, while Unity also applies the parent's
			// rotation and scale.
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		// Keeps the world position, as Unity does.
		public void SetParent (Transform p) {
			Vector3 at = position;
			if (parentTransform) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p) p.children.Add(this);
			position = at;
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition { get { return localPosition; } }
	}

	public class Behaviour : Component {
		/// <summary>
		/// Changing this field calls neither OnEnable nor OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) {
			Host.timers.Add(new Timer(Time.time + time, this, true, () => Call(methodName)));
		}

		public void CancelInvoke () {
			Host.timers.RemoveAll(t => t.invoke && ReferenceEquals(t.owner, this));
		}

		public static void print (object message) {
			Debug.Log(message);
		}

		internal void Wake () {
			if (!awoken) {
				awoken = true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		internal void Call (string methodName, object arg = null) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// The float range excludes max here, while Unity's float Range can return max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { Escape }

	// The host sets the pointer, the left button and the keys held; the Down and Up calls are true in
	// the frame of the change.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool wasButton;
		static HashSet<KeyCode> wasKeys = new HashSet<KeyCode>();

		public static bool GetMouseButton (int button) { return mouseButton; }
		public static bool GetMouseButtonDown (int button) { return mouseButton && !wasButton; }
		public static bool GetMouseButtonUp (int button) { return !mouseButton && wasButton; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key) && !wasKeys.Contains(key); }
		public static bool GetKeyDown (string name) { return GetKeyDown(Enum.Parse<KeyCode>(name, true)); }

		internal static void Next () {
			wasButton = mouseButton;
			wasKeys = new HashSet<KeyCode>(keys);
		}
	}

	public class Camera {
		public static readonly Camera main = new Camera();
		/// <summary>
		/// Screen and world points are the same here, while Unity maps one to the other through the
		/// camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Only ints are kept, and only in memory for the run; Save writes nothing, where Unity
		/// stores prefs on disk.
		/// </summary>
		public static int GetInt (string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static bool HasKey (string key) { return ints.ContainsKey(key); }
		public static void Save () { }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static event Action quitting;
		public static void LoadLevel (int index) { SceneManager.LoadScene(index); }
		public static void Quit () { if (quitting != null) quitting(); }
	}

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { public float length; }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, while in Unity it turns false when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }

		// Plays the clip on a new object that goes when the clip ends.
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(go, clip.length);
		}
	}

	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Animator : Behaviour { }
	/// <summary>
	/// There is no physics: velocity is only a value and never moves the body.
	/// </summary>
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public class Collision2D { public GameObject gameObject; }

	// A box of the given size around its object.
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
		public bool OverlapPoint (Vector2 point) {
			Vector3 at = transform.position;
			return Math.Abs(point.x - at.x) <= size.x / 2 && Math.Abs(point.y - at.y) <= size.y / 2;
		}
	}

	public class LineRenderer : Component {
		public Material material;
		public bool useWorldSpace;
		Vector3[] positions = new Vector3[0];
		public void SetVertexCount (int count) { positions = new Vector3[count]; }
		public void SetWidth (float start, float end) { }
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition (int index) { return positions[index]; }
	}

	public static class Social {
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}
	public class Button : Behaviour { public bool interactable = true; }
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Loads at the end of the frame.
		public static void LoadScene (int sceneBuildIndex) { Host.next = sceneBuildIndex; }
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform { ILocalUser localUser { get; } }
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}
}
