// Unity engine stand-in: PlayerPrefs, kept in PlayerPrefs.txt in the working directory, a line a
// key: its type, name and value, tab-separated.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string Path = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		/// <summary>
		/// Read from the file at first use.
		/// </summary>
		internal static Dictionary<string, object> All
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					foreach (string line in File.Exists(Path) ? File.ReadAllLines(Path) : new string[0])
					{
						string[] part = line.Split('\t');
						prefs[part[1]] = part[0] == "int" ? (object)int.Parse(part[2]) : part[2];
					}
				}
				return prefs;
			}
		}

		/// <summary>
		/// 0 for a missing key, or one that holds a string.
		/// </summary>
		public static int GetInt(string key)
		{
			object value;
			return All.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		/// <summary>
		/// "" for a missing key, or one that holds an int.
		/// </summary>
		public static string GetString(string key)
		{
			object value;
			return All.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt(string key, int value)
		{
			All[key] = value;
		}

		public static void SetString(string key, string value)
		{
			All[key] = value;
		}

		public static void DeleteAll()
		{
			All.Clear();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pref in All)
			{
				lines.Add((pref.Value is int ? "int" : "string") + "\t" + pref.Key + "\t" + pref.Value);
			}
			File.WriteAllLines(Path, lines);
		}
	}
}
