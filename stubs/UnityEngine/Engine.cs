// A plain stand-in for the Unity engine (not Unity): time, screen, input, resources, immediate
// GUI, logging and the player's preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields that start at 1280 by 720 and that any code may assign; in Unity they are
		/// read-only and follow the real window.
		/// </summary>
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static bool runInBackground;
		public static string loadedLevelName = "";

		// The scene is swapped at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition;

		// This host has no keyboard.
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// Prefabs and materials, engine assets, are handed in by the host; a prefab leaves the scene.
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go) Host.makeAsset(go);
			registered[path] = asset;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// Files of the Resources folder beside the program; anything missing gives null.
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (registered.TryGetValue(path, out asset)) return type.IsInstanceOfType(asset) ? asset : null;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (type == typeof(Sprite)) {
				Texture2D texture = Load(path, typeof(Texture2D)) as Texture2D;
				return texture == null ? null : cached(path + "#sprite", () => Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
			}
			if (File.Exists(file + ".png") && type.IsAssignableFrom(typeof(Texture2D)))
				return cached(path, () => {
					byte[] png = File.ReadAllBytes(file + ".png");
					return new Texture2D(bigEndian(png, 16), bigEndian(png, 20)) { name = path };
				});
			if (File.Exists(file + ".wav") && type.IsAssignableFrom(typeof(AudioClip)))
				return cached(path, () => new AudioClip { name = path, length = wavLength(File.ReadAllBytes(file + ".wav")) });
			foreach (string ext in new[] { ".txt", ".xml" })
				if (File.Exists(file + ext) && type.IsAssignableFrom(typeof(TextAsset)))
					return cached(path, () => new TextAsset { name = path, text = File.ReadAllText(file + ext) });
			return null;
		}

		static Object cached(string key, Func<Object> make)
		{
			Object asset;
			if (!loaded.TryGetValue(key, out asset)) loaded[key] = asset = make();
			return asset;
		}

		static int bigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

		// Seconds of a RIFF WAVE file: the data chunk's size over the byte rate of its format.
		static float wavLength(byte[] wav)
		{
			int byteRate = 0, at = 12;
			while (at + 8 <= wav.Length) {
				string id = System.Text.Encoding.ASCII.GetString(wav, at, 4);
				int size = BitConverter.ToInt32(wav, at + 4);
				if (id == "fmt ") byteRate = BitConverter.ToInt32(wav, at + 16);
				if (id == "data") return byteRate > 0 ? (float)size / byteRate : 0;
				at += 8 + size + (size & 1);
			}
			return 0;
		}
	}

	public static class GUI
	{
		// True in the OnGUI pass after the host pressed the button with this caption.
		public static bool Button(Rect position, string text)
		{
			Host.drawn.Add("button \"" + text + "\" " + position);
			if (Host.pressed != text) return false;
			Host.pressed = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Host.drawn.Add("texture " + (image == null ? "(none)" : image.name) + " " + position);
		}
	}

	// Kept in a JSON file in `folder`, written at each change so a save survives a restart.
	public static class PlayerPrefs
	{
		static string _folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Assembly-CSharp");
		static Dictionary<string, string> values;

		public static string folder {
			get { return _folder; }
			set { _folder = value; values = null; }
		}

		static string file { get { return Path.Combine(_folder, "PlayerPrefs.json"); } }

		static Dictionary<string, string> store {
			get {
				if (values == null)
					values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
				return values;
			}
		}

		static string get(string key) { string v; return store.TryGetValue(key, out v) ? v : null; }

		static void set(string key, string value)
		{
			store[key] = value;
			Save();
		}

		/// <summary>
		/// Every value is kept here as text, whichever setter wrote it, so GetInt reads a key saved
		/// by SetString("k", "5") as 5 and throws on text that is not a number; Unity keeps each
		/// value's type and gives the default for a key of another type.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { string v = get(key); return v == null ? defaultValue : int.Parse(v); }
		public static float GetFloat(string key, float defaultValue = 0) { string v = get(key); return v == null ? defaultValue : float.Parse(v); }
		public static string GetString(string key, string defaultValue = "") { return get(key) ?? defaultValue; }
		public static void SetInt(string key, int value) { set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { set(key, value.ToString("R")); }
		public static void SetString(string key, string value) { set(key, value); }

		public static void Save()
		{
			Directory.CreateDirectory(_folder);
			File.WriteAllText(file, JsonSerializer.Serialize(store));
		}
	}
}
