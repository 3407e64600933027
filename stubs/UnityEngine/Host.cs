// A plain stand-in for the Unity engine (not Unity): the player loop and the small host surface
// that play/ and the tests use to load scenes, run frames, give input and see what is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 1f / 30;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static List<string> drawn = new List<string>();
		internal static string pendingLevel, pressed;
		internal static double realtime;
		/// <summary>Exceptions thrown by the scripts' messages; each is also printed, and the frame goes on as in Unity.</summary>
		public static List<Exception> errors = new List<Exception>();

		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public Call(MonoBehaviour target, string method, double due) { this.target = target; this.method = method; this.due = due; }
		}

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		// Everything but the objects kept by DontDestroyOnLoad goes, then the scene is built.
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!root(go).keep) destroyNow(go);
			Application.loadedLevelName = name;
			scenes[name]();
		}

		public static void Frame()
		{
			Frame(null);
		}

		static void Frame(Action input)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.now += Time.deltaTime;
			realtime += step;
			foreach (MonoBehaviour mb in behaviours(false))
				if (!mb.started && live(mb)) {
					mb.started = true;
					send(mb, "Start");
				}
			if (input != null) input();
			foreach (MonoBehaviour mb in behaviours(true))
				if (live(mb)) send(mb, "Update");
			foreach (Call call in invokes.Where(c => c.due <= Time.now + 1e-6).ToList()) {
				invokes.Remove(call);
				if (call.target != null) send(call.target, call.method);
			}
			drawn.Clear();
			foreach (MonoBehaviour mb in behaviours(true))
				if (live(mb)) send(mb, "OnGUI");
			pressed = null;
			foreach (var d in destroys.Where(d => d.Value <= Time.now + 1e-6).ToList()) {
				destroys.Remove(d);
				if (d.Key is GameObject go) destroyNow(go);
				else if (d.Key is Component c && c.go != null) {
					c.go.components.Remove(c);
					c.destroyed = true;
				}
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame();
		}

		/// <summary>OnMouseDown then OnMouseUp on the named active object, in one frame.</summary>
		public static bool Click(string name) { return Mouse(name, "OnMouseDown", 0, 0, "OnMouseUp"); }
		public static bool Enter(string name, float dx, float dy) { return Mouse(name, "OnMouseEnter", dx, dy, null); }
		public static bool Exit(string name, float dx, float dy) { return Mouse(name, "OnMouseExit", dx, dy, null); }

		static bool Mouse(string name, string message, float dx, float dy, string then)
		{
			Frame();
			GameObject go = GameObject.Find(name);
			return go != null && tap(go, message, dx, dy, then);
		}

		/// <summary>A frame passes as the pointer goes to the object's screen centre plus (dx, dy)
		/// pixels; then the message reaches all its behaviours, in the next frame, when it is active
		/// and has an enabled Collider2D.</summary>
		public static bool Mouse(GameObject go, string message, float dx, float dy)
		{
			Frame();
			return tap(go, message, dx, dy, null);
		}

		static bool tap(GameObject go, string message, float dx, float dy, string then)
		{
			if (!go.activeInHierarchy || go.collider2D == null || !go.collider2D.enabled) return false;
			Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position) + new Vector3(dx, dy, 0);
			Frame(() => {
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb) send(mb, message);
				if (then != null && go != null)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb) send(mb, then);
			});
			return true;
		}

		/// <summary>Presses the OnGUI button with this caption; false when no such button was drawn.
		/// The next frame runs too, so a level the press loads has started when it is shown.</summary>
		public static bool Press(string caption)
		{
			pressed = caption;
			Frame();
			bool hit = drawn.Exists(line => line.StartsWith("button \"" + caption + "\" "));
			Frame();
			return hit;
		}

		public static void Resize(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
			Frame();
		}

		/// <summary>Each active object under its parent, with its sprite, text, colour, box and layer; what
		/// OnGUI drew; the sounds playing.</summary>
		public static string Show()
		{
			StringBuilder text = new StringBuilder();
			Camera cam = Camera.main;
			text.AppendLine("screen " + Screen.width + "x" + Screen.height + (cam == null ? "" : ", camera at " + (Vector2)cam.transform.position + " size " + cam.orthographicSize));
			foreach (GameObject go in objects)
				if (go.transform.parent == null) show(go, "", text);
			foreach (string line in drawn) text.AppendLine("gui: " + line);
			foreach (GameObject go in objects)
				foreach (AudioSource a in go.components.OfType<AudioSource>())
					if (a.isPlaying) text.AppendLine("sound: " + go.name + " plays " + a.clip.name + " at volume " + a.volume);
			return text.ToString();
		}

		static void show(GameObject go, string indent, StringBuilder text)
		{
			if (!go.active || go.hideFlags == HideFlags.HideInHierarchy) return;
			text.Append(indent + go.name);
			Renderer r = go.renderer;
			if (r is SpriteRenderer sr && sr.sprite != null) text.Append(" sprite=" + sr.sprite.name);
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null) text.Append(" text=\"" + mesh.text.Replace("\n", "\\n") + "\"");
			if (r != null) {
				Color c = r.material.color;
				if (r is SpriteRenderer s2) c = new Color(c.r * s2.color.r, c.g * s2.color.g, c.b * s2.color.b, c.a * s2.color.a);
				if (!c.Equals(Color.white)) text.Append(" colour=" + c);
				Bounds b = r.bounds;
				text.Append(" at " + (Vector2)b.center + " size " + (Vector2)b.size + " layer=" + r.sortingLayerName + (r.sortingOrder != 0 ? " order=" + r.sortingOrder : ""));
				if (!r.enabled) text.Append(" (hidden)");
			}
			if (go.collider2D != null && !go.collider2D.enabled) text.Append(" (no tap)");
			text.AppendLine();
			foreach (Transform child in go.transform.children) show(child.gameObject, indent + "  ", text);
		}

		/// <summary>A fresh engine: every object, scene, asset, call and the clock are gone.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) destroyNow(go);
			scenes.Clear();
			invokes.Clear();
			destroys.Clear();
			drawn.Clear();
			errors.Clear();
			Resources.registered.Clear();
			Resources.loaded.Clear();
			pendingLevel = pressed = null;
			Time.now = realtime = 0;
			Time.timeScale = 1;
			Screen.width = 1280;
			Screen.height = 720;
			PlayerPrefs.folder = PlayerPrefs.folder;
		}

		internal static void makeAsset(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) makeAsset(child.gameObject);
		}

		// Awake, once, on the behaviours of an object that has become active, and its children;
		// an AudioSource that plays on awake starts.
		internal static void awake(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) awake(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) awake(child.gameObject);
		}

		internal static void awake(Component c)
		{
			if (c is AudioSource a && a.playOnAwake && a.enabled) a.Play();
			if (c is MonoBehaviour mb && !mb.awoken) {
				mb.awoken = true;
				send(mb, "Awake");
			}
		}

		internal static void destroyLater(Object obj, float delay)
		{
			if (obj is Component c && c.go != null && c.go.asset || obj is GameObject g && g.asset) return;
			destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
		}

		static void destroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		static GameObject root(GameObject go)
		{
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			return go;
		}

		// Enabled behaviours of active objects, in the order the objects were made.
		static List<MonoBehaviour> behaviours(bool started)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb && (!started || mb.started)) list.Add(mb);
			return list;
		}

		static bool live(MonoBehaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

		// Unity's way: the most derived declaration of the message, whatever its access.
		static void send(MonoBehaviour target, string message)
		{
			Type type = target.GetType();
			string key = type.FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			if (method == null) return;
			try {
				method.Invoke(target, null);
			} catch (TargetInvocationException e) {
				errors.Add(e.InnerException);
				Console.WriteLine(e.InnerException);
			}
		}
	}
}
