// Stand-in for the Unity engine (not the engine): the host surface that runs frames, loads levels and
// resets the engine, used by the example and the tests.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		// The builder that makes a level's objects when LoadLevel asks for it, by level name.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		// A script's message, public or private, found by name; a script without one is skipped.
		internal static void Send(GameObject target, string message, params object[] args)
		{
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour) Call((MonoBehaviour)c, message, args);
		}

		static void Call(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length) return;
			try { method.Invoke(script, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		// One frame of dt seconds: time advances; every script not yet awake gets Awake, then every
		// enabled one not yet started gets Start; then physics; then Update on every enabled script;
		// then the level that LoadLevel asked for is loaded.
		public static void Frame(float dt = 1 / 60f)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			Time.realtimeSinceStartup += dt;
			bool woke = true;
			while (woke)
			{
				woke = false;
				foreach (MonoBehaviour s in GameObject.InScene<MonoBehaviour>())
					if (!s.awoken) { s.awoken = true; woke = true; Call(s, "Awake"); }
				foreach (MonoBehaviour s in GameObject.InScene<MonoBehaviour>())
					if (s.awoken && !s.started && s.enabled) { s.started = true; woke = true; Call(s, "Start"); }
			}
			Physics2D.Step(dt);
			foreach (MonoBehaviour s in GameObject.InScene<MonoBehaviour>())
				if (s.started && s.enabled) Call(s, "Update");
			Input.EndFrame();
			if (Application.levelToLoad != null) Load();
		}

		// Runs frames for the given seconds.
		public static void Run(float seconds, float dt = 1 / 60f)
		{
			for (float t = 0; t < seconds - dt / 2; t += dt) Frame(dt);
		}

		static void Load()
		{
			string name = Application.levelToLoad;
			Application.levelToLoad = null;
			foreach (GameObject o in GameObject.all.ToArray())
				if (o.inScene) o.gone = true;
			GameObject.all.RemoveAll(o => o.gone);
			Physics2D.Reset();
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			Action build;
			if (scenes.TryGetValue(name, out build)) build();
		}

		// Starts the named level's scene as LoadLevel would, at once.
		public static void LoadLevel(string name)
		{
			Application.LoadLevel(name);
			Load();
		}

		// Back to a new engine: no objects, no time, no input, default screen and platform, prefs in
		// memory and empty, no scene builders.
		public static void Reset()
		{
			GameObject.all.Clear();
			Physics2D.Reset();
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = 0;
			Input.Reset();
			Screen.width = 1280;
			Screen.height = 720;
			Application.platform = RuntimePlatform.WebGLPlayer;
			Application.loadedLevelName = "";
			Application.levelToLoad = null;
			Application.quitAsked = false;
			Application.openedURLs.Clear();
			Application.evaluated.Clear();
			PlayerPrefs.UseFile(null);
			scenes.Clear();
		}
	}
}
