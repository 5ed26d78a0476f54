// Stand-in for the Unity engine's services: time, keys, the player log, saved preferences, the
// application, Resources text files and scenes (registered by the host, built in code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal const float frame = 1f / 30;
		internal static double clock;
		public static float timeScale = 1;
		public static float deltaTime { get { return frame * timeScale; } }
	}

	public enum KeyCode { Escape, M, LeftArrow, RightArrow }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		/// <summary>Host side: the key goes down in the next frame.</summary>
		public static void Press(KeyCode key) { down.Add(key); }
		/// <summary>Host side: the key is held from the next frame on, until released.</summary>
		public static void Hold(KeyCode key, bool pressed) { if (pressed) held.Add(key); else held.Remove(key); }
		internal static void EndFrame() { down.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>Kept in PlayerPrefs.txt beside the program, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				return prefs ?? (prefs = File.Exists(file)
					? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>());
			}
		}
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { string value; return Prefs.TryGetValue(key, out value) ? int.Parse(value) : 0; }
		public static string GetString(string key) { string value; return Prefs.TryGetValue(key, out value) ? value : ""; }
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)); }
		internal static void Reload() { prefs = null; }
	}

	public static class Application
	{
		public static string bundleIdentifier = "com.example.shooter";
		public static void Quit() { Engine.quitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public class TextAsset : Object
	{
		public readonly string text;
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/path.* beside the program.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset(File.ReadAllText(file)) as T;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string active = "", pending;

		/// <summary>Host side: the code that builds the scene so named.</summary>
		public static void Register(string name, Action build) { scenes[name] = build; }
		public static Scene GetActiveScene() { return new Scene { name = active }; }
		/// <summary>The scene loads at the start of the next frame, as in Unity.</summary>
		public static void LoadScene(string sceneName) { pending = sceneName; }

		internal static void LoadPending()
		{
			if (pending == null) return;
			if (!scenes.ContainsKey(pending)) Debug.Log("Scene '" + pending + "' couldn't be loaded");
			else
			{
				active = pending;
				foreach (var go in Engine.objects.Where(go => go.transform.parent == null && !go.keep).ToList()) Engine.Destroy(go);
				scenes[active]();
				Engine.Wake(Engine.objects);
			}
			pending = null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
