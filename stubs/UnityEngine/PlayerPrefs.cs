// Stand-in for the Unity engine (host, not rebuilt): PlayerPrefs kept in PlayerPrefs.txt in Application.persistentDataPath, written on each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// key -> (type: 's', 'i' or 'f'; value as invariant text)
		static readonly Dictionary<string, (char type, string value)> prefs = new Dictionary<string, (char, string)>();
		static string loadedFrom;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		// Called by Stubs.Engine.Reset; also done whenever the data folder has moved.
		public static void Reload()
		{
			prefs.Clear();
			loadedFrom = FilePath;
			if (!File.Exists(loadedFrom)) return;
			foreach (string line in File.ReadAllLines(loadedFrom, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length == 3 && p[0].Length == 1) prefs[Unescape(p[1])] = (p[0][0], Unescape(p[2]));
			}
		}

		static Dictionary<string, (char type, string value)> Prefs { get { if (loadedFrom != FilePath) Reload(); return prefs; } }

		static void Set(string key, char type, string value)
		{
			Prefs[key] = (type, value);
			Save();
		}

		static string Get(string key, char type) => Prefs.TryGetValue(key, out var v) && v.type == type ? v.value : null;

		public static void SetString(string key, string value) => Set(key, 's', value ?? "");
		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
		public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, 'f') is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }

		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Prefs) sb.Append(kv.Value.type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
			File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
