// Stand-in for the Unity engine: time, screen, input, scenes, saved preferences, assets and the log.
// The host sets time, screen and input each frame and carries out a requested scene load.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		public static float time;
		public static float timeScale = 1;
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Space, Escape }
	public enum RuntimePlatform { WindowsEditor, Android }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Keys and buttons share their sets, by name: held until up, down or up for one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
		public static bool GetKeyUp(KeyCode key) => up.Contains(key.ToString());
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
	}

	public static class Application
	{
		/// <summary>The build list of scene names, by index.</summary>
		public static string[] levels = new string[0];
		/// <summary>The scene that LoadLevel asked for, which the host loads at the end of the frame.</summary>
		public static int? requested;
		public static int loadedLevel;
		public static string loadedLevelName => levels[loadedLevel];
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < levels.Length) requested = index;
			else Debug.Log("error: scene " + index + " is not in the build list");
		}

		public static void LoadLevel(string name)
		{
			if (levels.Contains(name)) requested = Array.IndexOf(levels, name);
			else Debug.Log("error: scene \"" + name + "\" is not in the build list");
		}

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static void Quit() => Debug.Log("Quit");
	}

	/// <summary>Values in memory; Save writes them to a file in the working directory, which Load reads.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;

		public static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));

		public static void Load()
		{
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
				values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
		}
	}

	/// <summary>Loads the PNGs in Resources/ beside the program; a missing one is null, as in the engine.</summary>
	public static class Resources
	{
		public static Object Load(string path) =>
			File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
