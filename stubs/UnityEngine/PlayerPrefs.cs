// Stand-in for the Unity engine (PlayerPrefs kept in a text file); not the real library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path = Environment.GetEnvironmentVariable("PROGRAM_PREFS") is string env && env.Length > 0
			? env
			: Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".program", "playerprefs.txt");
		static Dictionary<string, object> cache;

		// Setting it drops the cache; the next access reads the new file.
		public static string FilePath { get { return path; } set { path = value; cache = null; } }

		internal static void Drop() { cache = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				if (cache != null) return cache;
				cache = new Dictionary<string, object>();
				if (File.Exists(path))
				{
					// One key a line: type (i or s), key, value, tab-separated and escaped.
					foreach (string line in File.ReadAllLines(path))
					{
						string[] parts = line.Split('\t');
						if (parts.Length != 3) continue;
						string key = Unescape(parts[1]), value = Unescape(parts[2]);
						if (parts[0] == "i") cache[key] = int.Parse(value, CultureInfo.InvariantCulture);
						else cache[key] = value;
					}
				}
				return cache;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		/// <summary>
		/// Only this call writes the file; unlike Unity, which also writes the prefs when the
		/// application quits, changes not saved here are lost.
		/// </summary>
		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Values)
				sb.Append(kv.Value is int ? "i" : "s").Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(dir);
			string tmp = path + ".tmp";
			File.WriteAllText(tmp, sb.ToString());
			File.Move(tmp, path, true);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c != '\\' || i + 1 == s.Length) { sb.Append(c); continue; }
				char n = s[++i];
				sb.Append(n == 't' ? '\t' : n == 'r' ? '\r' : n == 'n' ? '\n' : n);
			}
			return sb.ToString();
		}
	}
}
