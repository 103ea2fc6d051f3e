// Stand-in for the game engine's application, preferences, resources and cache services.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public class Application
	{
		public static RuntimePlatform platform { get { return EnginePlayer.g_platform; } }
		public static string loadedLevelName { get { return EnginePlayer.g_levelName; } }
		public static string dataPath { get { return EnginePlayer.g_dataPath; } }
		// The engine's licence check: this player holds no Pro licence, whatever starts it.
		public static bool HasProLicense() { return false; }
		public static void LoadLevel(string name) { EnginePlayer.LoadLevel(name); }
		/// <summary>
		/// Only logs the address, unlike Unity, which opens it in the device's browser.
		/// </summary>
		public static void OpenURL(string url) { EnginePlayer.Log("[engine] OpenURL " + url); }
	}

	public class PlayerPrefs
	{
		internal static Dictionary<string, string> g_prefs = new Dictionary<string, string>();
		/// <summary>Host setting: the file the preferences are kept in between runs (none: memory only).</summary>
		public static string g_filePath;

		public static bool HasKey(string key) { Load(); return g_prefs.ContainsKey(key); }
		public static int GetInt(string key) { Load(); string v; int i; return g_prefs.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : 0; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static string GetString(string key) { Load(); string v; return g_prefs.TryGetValue(key, out v) ? v : ""; }
		/// <summary>
		/// Writes the whole file on every set, unlike Unity, which keeps changes in memory until
		/// Save or quit.
		/// </summary>
		public static void SetString(string key, string value) { Load(); g_prefs[key] = value; Save(); }
		public static void DeleteAll() { Load(); g_prefs.Clear(); Save(); }

		private static string g_loadedFrom;
		private static void Load()
		{
			if (g_filePath == null || g_loadedFrom == g_filePath) return;
			g_loadedFrom = g_filePath;
			g_prefs.Clear();
			if (!File.Exists(g_filePath)) return;
			foreach (string line in File.ReadAllLines(g_filePath)) {
				int tab = line.IndexOf('\t');
				if (tab > 0) g_prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}
		private static void Save()
		{
			if (g_filePath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in g_prefs) lines.Add(p.Key + "\t" + p.Value);
			File.WriteAllLines(g_filePath, lines.ToArray());
		}
	}

	public class Resources
	{
		public static Object Load(string path) { Object o; return EnginePlayer.g_resources.TryGetValue(path, out o) ? o : null; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class Caching
	{
		public static int expirationDelay { get; set; }
		/// <summary>
		/// Only logs and reports true, unlike Unity, which deletes the cached asset bundles.
		/// </summary>
		public static bool CleanCache() { EnginePlayer.Log("[engine] Caching.CleanCache"); return true; }
	}

	public class AudioSettings
	{
		/// <summary>The mixer's rate, 44100 Hz until a script sets another.</summary>
		public static int outputSampleRate = 44100;
	}
}
