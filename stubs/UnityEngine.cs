// Stand-in for the Unity engine, which cannot run here. It is not Unity: there is no physics, no
// rendering and no asset loading, only the types and members that src/, example/ and tests/ use, and
// Player, the frame loop that Unity's player runs and that the host here drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// A GameObject leaves the scene with its children; a component leaves its object.
		/// </summary>
		public static void Destroy (Object obj)
		{
			// Removal happens at once and no OnDestroy is sent; Unity defers destruction to the
			// end of the current frame and sends OnDestroy.
			if (obj is GameObject go) {
				go.transform.parent = null;
				Player.Remove (go);
			} else if (obj is Component c) {
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Player.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Only the flag changes: no OnEnable or OnDisable is sent and running coroutines go
			// on, whereas Unity sends those messages and stops the object's coroutines when it is
			// deactivated.
			active = value;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default (T);
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T one)
					found.Add (one);
			return found.ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// No Awake or OnEnable is ever sent in this stub, unlike Unity, which sends both as a
			// script is added to an active object.
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every script of the object; one that
		/// returns IEnumerator runs as a coroutine.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour b && Player.Call (b, methodName, value))
					received = true;
			if (!received)
				Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Only active objects are found; null where none has the name.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Player.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool destroyed;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// enabled is a plain field here, so switching it sends no OnEnable or OnDisable, unlike
		/// Unity's property.
		/// </summary>
		public bool enabled = true;
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Player.StartCoroutine (this, routine);
		}

		public void Invoke (string methodName, float time)
		{
			Player.invokes.Add (new Player.Routine { owner = this, method = methodName, until = Time.time + time });
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Local values are kept; world values follow the parent chain.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 pos = position;
				Quaternion rot = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = pos;
				rotation = rot;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get {
				if (parentTransform == null)
					return localPosition;
				return parentTransform.position + parentTransform.rotation * Vector3.Scale (parentTransform.lossyScale, localPosition);
			}
			set {
				if (parentTransform == null) {
					localPosition = value;
				} else {
					Vector3 p = Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
					Vector3 s = parentTransform.lossyScale;
					localPosition = new Vector3 (p.x / s.x, p.y / s.y, p.z / s.z);
				}
			}
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }

		public void Rotate (Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler (eulers);
		}
	}

	/// <summary>
	/// No contacts are detected in this stub; trigger and collision messages reach scripts only
	/// when the host sends them, while Unity's physics sends them itself.
	/// </summary>
	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision (GameObject other)
		{
			gameObject = other;
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// velocity is only stored and nothing moves the body, unlike Unity, whose physics applies
		/// it each step; isKinematic likewise changes nothing here.
		/// </summary>
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material
	{
		public Color color = new Color (1, 1, 1, 1);
		public Vector2 mainTextureOffset;

		public void SetTextureOffset (string name, Vector2 offset)
		{
			// The property name is ignored and the main texture offset always set, unlike Unity,
			// which sets the offset of the named property.
			mainTextureOffset = offset;
		}

		public override string ToString ()
		{
			return "color " + color + ", offset " + mainTextureOffset;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	/// <summary>
	/// Euler angles in degrees, applied as Unity does: z first, then x, then y.
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		static Quaternion Axis (float degrees, int axis)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, (float)Math.Cos (half));
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Axis (euler.y, 1) * Axis (euler.x, 0) * Axis (euler.z, 2);
		}

		public Vector3 eulerAngles {
			get {
				double sinX = Math.Max (-1, Math.Min (1, 2 * (w * x - y * z)));
				double ex = Math.Asin (sinX), ey, ez = 0;
				if (Math.Abs (sinX) < 0.9999) {
					ey = Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				} else {
					ex = Math.Sign (sinX) * Math.PI / 2;
					ey = Math.Atan2 (-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
				}
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians)
		{
			double d = radians * 180 / Math.PI % 360;
			return (float)(d < 0 ? d + 360 : d + 0);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "(x:{0:0.###}, y:{1:0.###}, width:{2:0.###}, height:{3:0.###})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Kept in memory, and written to file where the host names one, as Unity keeps them on disk
	/// from one run to the next.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string file;
		static Dictionary<string, int> ints;

		static Dictionary<string, int> Ints {
			get {
				if (ints == null) {
					ints = new Dictionary<string, int> ();
					if (file != null && File.Exists (file))
						foreach (string line in File.ReadAllLines (file))
							ints [line.Split ('=') [0]] = int.Parse (line.Split ('=') [1]);
				}
				return ints;
			}
		}

		public static int GetInt (string key)
		{
			int value;
			return Ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Ints [key] = value;
			if (file != null) {
				List<string> lines = new List<string> ();
				foreach (KeyValuePair<string, int> pair in ints)
					lines.Add (pair.Key + "=" + pair.Value);
				File.WriteAllLines (file, lines);
			}
		}

		public static void DeleteAll ()
		{
			// Only memory is cleared; the file keeps the old keys until the next SetInt rewrites
			// it, while in Unity deleted keys do not come back in a later run.
			Ints.Clear ();
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static void LoadLevel (int index)
		{
			LoadLevel (Player.scenes [index]);
		}

		public static void LoadLevel (string name)
		{
			Player.pending = name;
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			Player.loading = new AsyncOperation { scene = name };
			return Player.loading;
		}

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
			Player.quit = true;
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress;
		public bool isDone;
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Player.keys.Contains (key);
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Console.WriteLine ("Handheld.Vibrate");
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// The player's frame loop. The host names the scenes in build order, builds the one asked for,
	/// and calls Frame to advance time by one frame.
	/// </summary>
	public static class Player
	{
		public static string[] scenes;
		public static Action<string> build;
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<KeyCode> keys = new List<KeyCode> ();
		public static bool quit;
		internal static string pending;
		internal static AsyncOperation loading;
		internal static List<Routine> routines = new List<Routine> (), invokes = new List<Routine> ();
		static int frame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public float until;
			public int frame;
		}

		/// <summary>
		/// Every object goes, the host builds the named scene and its scripts start.
		/// </summary>
		public static void LoadScene (string name)
		{
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					c.destroyed = true;
			objects.Clear ();
			routines.Clear ();
			invokes.Clear ();
			loading = null;
			pending = null;
			Console.WriteLine ("scene " + name);
			build (name);
			StartAll ();
		}

		/// <summary>
		/// Start runs once on each active script before its first Update.
		/// </summary>
		static void StartAll ()
		{
			foreach (MonoBehaviour b in Running ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
		}

		public static void Frame (float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll ();
			foreach (MonoBehaviour b in Running ())
				if (b.started)
					Call (b, "Update", null);
			foreach (Routine r in routines.ToArray ())
				if (r.owner.destroyed)
					routines.Remove (r);
				else if (r.frame < frame && Time.time >= r.until)
					Step (r);
			foreach (Routine r in invokes.ToArray ())
				if (Time.time >= r.until) {
					invokes.Remove (r);
					if (!r.owner.destroyed)
						Call (r.owner, r.method, null);
				}
			if (loading != null) {
				// Progress grows a fixed 0.25 a frame, so the scene always loads at the end of the
				// fourth frame after the call; in Unity it follows the real loading work.
				loading.progress = Math.Min (1f, loading.progress + 0.25f);
				if (loading.progress >= 1) {
					loading.isDone = true;
					pending = loading.scene;
				}
			}
			if (pending != null) {
				string scene = pending;
				pending = null;
				LoadScene (scene);
			}
		}

		static List<MonoBehaviour> Running ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour b && b.enabled)
							list.Add (b);
			return list;
		}

		internal static void Remove (GameObject go)
		{
			objects.Remove (go);
			foreach (Component c in go.components)
				c.destroyed = true;
			for (int i = 0; i < go.transform.childCount; i++)
				Remove (go.transform.GetChild (i).gameObject);
		}

		/// <summary>
		/// Calls a message on one script, as Unity does: an exception is printed and play goes on.
		/// Returns whether the script has the method.
		/// </summary>
		internal static bool Call (MonoBehaviour b, string name, object value)
		{
			string key = b.GetType ().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [key] = m;
			}
			if (m == null)
				return false;
			try {
				object result = m.Invoke (b, m.GetParameters ().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator steps)
					StartCoroutine (b, steps);
			} catch (TargetInvocationException e) {
				Console.WriteLine (b.GetType ().Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		/// <summary>
		/// Runs to the first yield at once; the rest waits for the next frame or for a
		/// WaitForSeconds in scaled time.
		/// </summary>
		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			bool more;
			try {
				more = r.steps.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine (r.owner.GetType ().Name + ": " + e);
				more = false;
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frame;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public Color color = new Color (1, 1, 1, 1);
	}
}
