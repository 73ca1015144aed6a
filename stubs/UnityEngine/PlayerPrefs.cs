// Stand-in for the Unity engine (host, not rebuilt): PlayerPrefs (strings) kept as JSON in PlayerPrefs.txt in Application.persistentDataPath,
// read on first use (again after Reload) and written on each change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static Dictionary<string, string> Prefs =>
			prefs ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();

		// Called by Stubs.Engine.Reset and when the data folder is set.
		internal static void Reload() => prefs = null;

		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetString(string key, string value) { Prefs[key] = value ?? ""; Save(); }
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
	}
}
