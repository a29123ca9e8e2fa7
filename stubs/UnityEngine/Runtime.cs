// Stand-in for the Unity engine (not the engine): time, input, screen, application and saved prefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { Escape, I, R, O }

	public enum RuntimePlatform { WebGLPlayer, Android, WindowsEditor, WindowsPlayer }

	public struct Touch
	{
		public Vector2 position;
	}

	// The host sets what is held; Down is held in this frame and not in the one before, Up the reverse.
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition;

		// Host: holds or releases a key by Unity's name ("left", "x", "return", "escape" ...).
		public static void SetKey(string key, bool down) { if (down) held.Add(key); else held.Remove(key); }

		// Host: holds or releases a mouse button (0 left, 1 right).
		public static void SetMouseButton(int button, bool down) { SetKey("mouse " + button, down); }

		// Host: the touches now on the screen, in pixels.
		public static void SetTouches(params Vector2[] positions)
		{
			touches = Array.ConvertAll(positions, p => new Touch { position = p });
		}

		internal static void EndFrame() { heldBefore = new HashSet<string>(held); }

		internal static void Reset()
		{
			held.Clear();
			heldBefore.Clear();
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}

		static string Name(KeyCode key) { return key.ToString().ToLowerInvariant(); }

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !heldBefore.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { return !held.Contains(name) && heldBefore.Contains(name); }

		public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp("mouse " + button); }

		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { foreach (string k in held) if (!heldBefore.Contains(k)) return true; return false; } }

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		// Neither Android nor Windows unless the host says so.
		public static RuntimePlatform platform = RuntimePlatform.WebGLPlayer;
		public static string loadedLevelName { get; internal set; } = "";
		internal static string levelToLoad;

		// What the game asked of the engine, kept for the host to read.
		public static bool quitAsked { get; internal set; }
		public static List<string> openedURLs = new List<string>();
		public static List<string> evaluated = new List<string>();

		// Loads after the frame's Updates.
		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void Quit() { quitAsked = true; }
		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void ExternalEval(string script) { evaluated.Add(script); }
	}

	// Kept in memory and, where the host names a file, read from it and written to it on each change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		// Host: the file that keeps the prefs between runs (null: memory alone).
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				if (parts[0] == "int") values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else if (parts[0] == "float") values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
				else values[parts[1]] = parts[2];
			}
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(file, lines);
		}

		static T Get<T>(string key, T missing)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : missing;
		}

		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static string GetString(string key) { return Get(key, ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll()
		{
			values.Clear();
			if (file != null) File.WriteAllLines(file, new string[0]);
		}
	}
}
