// Plain stand-in of the Unity engine, not the engine: only the UnityEngine and UnityEngine.UI members
// that the game's scripts call, and Host, a small frame loop that does the engine's own part.
// Turns are about the vertical axis only; colliders are boxes of a given size around their object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler (Vector3 euler) { Quaternion q; q.eulerAngles = euler; return q; }
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	// Nothing is drawn, so a colour holds nothing.
	public struct Color
	{
		public static Color red { get { return new Color (); } }
	}

	public enum KeyCode { Escape }

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public static class Time
	{
		public static float timeScale = 1f, deltaTime, time;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	// The host fills it before a frame; what is Down holds for that frame only.
	public static class Input
	{
		public static List<string> buttonsDown = new List<string> ();
		public static List<KeyCode> keysDown = new List<KeyCode> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static bool GetButtonDown (string buttonName) { return buttonsDown.Contains (buttonName); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		/// <summary>
		/// An axis never set reads 0 in this stub; Unity throws an ArgumentException for an axis
		/// not set up in its Input Manager.
		/// </summary>
		public static float GetAxis (string axisName) { float value; axes.TryGetValue (axisName, out value); return value; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		/// <summary>
		/// Draws nothing in this stub; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public struct LayerMask
	{
		// The stand-in has no named layers.
		public static int NameToLayer (string layerName) { return -1; }
	}

	// Kept in PlayerPrefs.txt in the working folder, which Save writes and the next run reads.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = Load ();

		static Dictionary<string, string> Load ()
		{
			Dictionary<string, string> loaded = new Dictionary<string, string> ();
			if (File.Exists (file)) {
				foreach (string line in File.ReadAllLines (file)) {
					int i = line.IndexOf ('=');
					loaded [line.Substring (0, i)] = line.Substring (i + 1);
				}
			}
			return loaded;
		}
		public static int GetInt (string key) { int value; int.TryParse (GetString (key), out value); return value; }
		public static string GetString (string key) { string value; return prefs.TryGetValue (key, out value) ? value : ""; }
		public static void SetInt (string key, int value) { prefs [key] = value.ToString (); }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pref in prefs) lines.Add (pref.Key + "=" + pref.Value);
			File.WriteAllLines (file, lines);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// Loading here clears every object at once, so the rest of the current frame sends no more
		/// messages; Unity does not load the scene until the frame ends.
		/// </summary>
		public static void LoadLevel (string name) { Host.Clear (); loadedLevelName = name; }
	}

	public class Object
	{
		public string name;
		/// <summary>
		/// Only GameObjects can be destroyed in this stub, any other Object throwing
		/// InvalidCastException on the cast; Unity's Destroy also takes components and assets.
		/// </summary>
		public static void Destroy (Object obj) { Host.doomed.Add ((GameObject)obj); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Host.objects.Add (this);
			transform = AddComponent<Transform> ();
		}
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		/// <summary>
		/// Only sets the flag in this stub; Unity also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Host.Send (component, "Awake");
			return component;
		}
		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T) return (T)component;
			}
			return null;
		}
		public T GetComponentInParent<T> () where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.GetComponent<T> ();
				if (found != null) return found;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInParent<T> () where T : Component { return gameObject.GetComponentInParent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke (string methodName, float time) { Host.Later (this, methodName, Time.time + time); }
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		float localYaw;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keep = position;
				float turn = yaw;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = keep;
				localYaw = turn - (value == null ? 0 : value.yaw);
			}
		}
		float yaw { get { return localYaw + (parentTransform == null ? 0 : parentTransform.yaw); } }
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.TransformDirection (localPosition); }
			set { localPosition = parentTransform == null ? value : Turn (value - parentTransform.position, -parentTransform.yaw); }
		}
		public Quaternion localRotation {
			get { return Quaternion.Euler (new Vector3 (0, localYaw, 0)); }
			set { localYaw = value.eulerAngles.y; }
		}
		public Vector3 forward { get { return TransformDirection (Vector3.forward); } }
		public Vector3 TransformDirection (Vector3 direction) { return Turn (direction, yaw); }
		public void Rotate (float xAngle, float yAngle, float zAngle) { localYaw += yAngle; }
		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			localYaw += (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI) - yaw;
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public int GetSiblingIndex () { return parentTransform == null ? 0 : parentTransform.children.IndexOf (this); }

		static Vector3 Turn (Vector3 v, float degrees)
		{
			double a = degrees * Math.PI / 180;
			float cos = (float)Math.Cos (a), sin = (float)Math.Sin (a);
			return new Vector3 (v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);
		internal List<Collider> touching = new List<Collider> ();
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// No gravity is added in this stub, while Unity's SimpleMove applies gravity by itself;
		/// both drop the vertical part of speed.
		/// </summary>
		public void SimpleMove (Vector3 speed) { transform.position += new Vector3 (speed.x, 0, speed.z) * Time.deltaTime; }
		// Moves by motion, but a fall stops on the top of the first collider below.
		public void Move (Vector3 motion)
		{
			RaycastHit hit;
			if (motion.y < 0 && Physics.Raycast (transform.position, Vector3.down, out hit, size.y / 2 - motion.y)) {
				motion.y = size.y / 2 - hit.distance;
			}
			transform.position += motion;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 force;
		/// <summary>
		/// Forces only add up in force here and never move the body; Unity turns them into velocity
		/// during its physics steps.
		/// </summary>
		public void AddForce (Vector3 force) { if (!isKinematic) this.force += force; }
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void Play (string animation) { playing = animation; }
		public void CrossFade (string animation) { playing = animation; }
		/// <summary>
		/// Queues nothing in this stub; Unity plays the clip once the current ones finish.
		/// </summary>
		public void PlayQueued (string animation) { }
	}

	public class Camera : Behaviour { }
	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip played;
		public void PlayOneShot (AudioClip clip) { played = clip; }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent) { }
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit ();
			foreach (Collider c in Host.Live<Collider> ()) {
				float near = 0, far = distance;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++) {
					float min = c.transform.position [i] - c.size [i] / 2, max = min + c.size [i];
					inside = inside && origin [i] >= min && origin [i] <= max;
					if (direction [i] == 0) {
						if (origin [i] < min || origin [i] > max) near = far + 1;
					} else {
						float t1 = (min - origin [i]) / direction [i], t2 = (max - origin [i]) / direction [i];
						near = Math.Max (near, Math.Min (t1, t2));
						far = Math.Min (far, Math.Max (t1, t2));
					}
				}
				if (!inside && near <= far) {
					distance = near;
					hitInfo.transform = c.transform;
					hitInfo.distance = near;
				}
			}
			return hitInfo.transform != null;
		}
	}

	/// <summary>The engine's own part: Frame runs one frame of the scene, Clear ends the scene.</summary>
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		static List<Call> calls = new List<Call> ();

		class Call { public float time; public MonoBehaviour target; public string method; }

		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour> ()) {
				if (!b.started) { b.started = true; Send (b, "Start"); }
			}
			foreach (MonoBehaviour b in Live<MonoBehaviour> ()) {
				if (b.started) Send (b, "Update");
			}
			foreach (Call call in calls.ToArray ()) {
				if (call.time <= Time.time && calls.Remove (call)) Send (call.target, call.method);
			}
			// Contacts: a trigger that newly overlaps a solid collider tells its scripts, once per entry.
			List<Collider> colliders = Live<Collider> ();
			foreach (Collider t in colliders) {
				foreach (Collider other in colliders) {
					if (!t.isTrigger || other.isTrigger || !Overlap (t, other)) {
						t.touching.Remove (other);
					} else if (!t.touching.Contains (other)) {
						t.touching.Add (other);
						// Only the trigger's own scripts hear of it and no Rigidbody is needed,
						// unlike Unity, which tells both objects and needs a Rigidbody on one of
						// them.
						foreach (Component c in t.gameObject.components.ToArray ()) Send (c, "OnTriggerEnter", other);
					}
				}
			}
			foreach (GameObject g in doomed) Remove (g);
			doomed.Clear ();
			Input.buttonsDown.Clear ();
			Input.keysDown.Clear ();
		}

		public static void Clear ()
		{
			objects.Clear ();
			doomed.Clear ();
			calls.Clear ();
		}

		internal static void Later (MonoBehaviour b, string method, float time)
		{
			calls.Add (new Call { time = time, target = b, method = method });
		}

		// Messages reach any method of that name, private ones too, on objects still in the scene.
		internal static void Send (Component c, string method, params object[] args)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && c is MonoBehaviour && objects.Contains (c.gameObject)) m.Invoke (c, args);
		}

		// The enabled ones on active objects of the scene.
		internal static List<T> Live<T> () where T : Behaviour
		{
			List<T> list = new List<T> ();
			foreach (GameObject g in objects) {
				foreach (Component c in g.components) {
					if (c is T && ((T)c).enabled && g.activeInHierarchy) list.Add ((T)c);
				}
			}
			return list;
		}

		static bool Overlap (Collider a, Collider b)
		{
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (a.transform.position [i] - b.transform.position [i]) * 2 >= a.size [i] + b.size [i]) return false;
			}
			return true;
		}

		static void Remove (GameObject g)
		{
			objects.Remove (g);
			g.transform.parent = null;
			while (g.transform.childCount > 0) Remove (g.transform.GetChild (0).gameObject);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
