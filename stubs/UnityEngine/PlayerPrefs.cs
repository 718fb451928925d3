// Stand-in for UnityEngine's PlayerPrefs: an in-memory store; Save() writes it to one plain text file that the next start reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// File: $PLAYERPREFS_FILE, else "playerprefs.txt" in the current directory.
	/// One line a key: a type tag (i, f, s), a tab, the key, a tab, the value; \ tab and newlines escaped.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		static bool loaded;

		static string FilePath
		{
			get { string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"); return string.IsNullOrEmpty(p) ? "playerprefs.txt" : p; }
		}

		static Dictionary<string, object> Store
		{
			get
			{
				if (!loaded) { loaded = true; Load(); }
				return store;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Store.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Store.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Store.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Store[key] = value; }
		public static void SetFloat(string key, float value) { Store[key] = value; }
		public static void SetString(string key, string value) { Store[key] = value ?? ""; }
		public static bool HasKey(string key) { return Store.ContainsKey(key); }
		public static void DeleteKey(string key) { Store.Remove(key); }
		/// Clears the memory only (the file stays); the file is not read afterwards.
		public static void DeleteAll() { store.Clear(); loaded = true; }

		/// <summary>
		/// Only this call writes the file, so values set after the last Save are gone when the
		/// process ends; Unity's PlayerPrefs also writes its store to disk when the application
		/// quits.
		/// </summary>
		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Store)
			{
				string tag, val;
				if (kv.Value is int) { tag = "i"; val = ((int)kv.Value).ToString(CultureInfo.InvariantCulture); }
				else if (kv.Value is float) { tag = "f"; val = ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture); }
				else { tag = "s"; val = (string)kv.Value; }
				sb.Append(tag).Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(val)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		static void Load()
		{
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unesc(p[1]), val = Unesc(p[2]);
				if (p[0] == "i") { int i; if (int.TryParse(val, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) store[key] = i; }
				else if (p[0] == "f") { float f; if (float.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) store[key] = f; }
				else if (p[0] == "s") store[key] = val;
			}
		}

		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unesc(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
