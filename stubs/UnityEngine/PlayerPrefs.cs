// Stand-in for Unity's PlayerPrefs: small typed settings kept in a file in persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> sValues;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		// One "key<TAB>value" line a setting, tabs and line breaks escaped.
		static Dictionary<string, string> Values
		{
			get
			{
				if (sValues == null)
				{
					sValues = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								sValues[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
							}
						}
					}
				}
				return sValues;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			int result;
			// Values are not typed here, so a string such as "5" set by SetString reads back as 5;
			// Unity keeps ints, floats and strings apart and returns the default on a type
			// mismatch.
			return Values.TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string value;
			float result;
			return Values.TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		static void Set(string key, string value)
		{
			lock (Values)
			{
				Values[key] = value;
			}
			// Every set rewrites the whole file at once; Unity keeps changes in memory until Save
			// is called or the application quits.
			Save();
		}

		public static void Save()
		{
			StringBuilder text = new StringBuilder();
			lock (Values)
			{
				foreach (KeyValuePair<string, string> pair in Values)
				{
					text.Append(Escape(pair.Key)).Append('\t').Append(Escape(pair.Value)).Append('\n');
				}
			}
			File.WriteAllText(FilePath, text.ToString(), Encoding.UTF8);
		}

		internal static void Forget()
		{
			sValues = null;
		}

		static string Escape(string text)
		{
			return (text ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string text)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					char next = text[++i];
					result.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
				}
				else
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}
}
