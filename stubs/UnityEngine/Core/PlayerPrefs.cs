// Stand-in for UnityEngine.PlayerPrefs (Unity 5 API): values in memory, Save() writes them to PlayerPrefs.txt in
// Application.persistentDataPath, read back on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Unload () { s_Values = null; }

		// Lines "i|f|s <tab> key <tab> value", key and value escaped.
		static Dictionary<string, object> Values {
			get {
				if (s_Values != null)
					return s_Values;
				s_Values = new Dictionary<string, object> ();
				if (File.Exists (FilePath))
					foreach (string line in File.ReadAllLines (FilePath)) {
						string[] parts = line.Split ('\t');
						if (parts.Length != 3)
							continue;
						string key = Unescape (parts[1]), value = Unescape (parts[2]);
						if (parts[0] == "i" && int.TryParse (value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
							s_Values[key] = i;
						else if (parts[0] == "f" && float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
							s_Values[key] = f;
						else if (parts[0] == "s")
							s_Values[key] = value;
					}
				return s_Values;
			}
		}

		/// <summary>
		/// Values reach the file only when Save is called, whereas Unity also writes preferences to
		/// disk on its own when the application quits.
		/// </summary>
		public static void Save ()
		{
			StringBuilder sb = new StringBuilder ();
			foreach (KeyValuePair<string, object> kv in Values) {
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string value = kv.Value is float f ? f.ToString ("R", CultureInfo.InvariantCulture) : Convert.ToString (kv.Value, CultureInfo.InvariantCulture);
				sb.Append (type).Append ('\t').Append (Escape (kv.Key)).Append ('\t').Append (Escape (value)).Append ('\n');
			}
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllText (FilePath, sb.ToString ());
		}

		static string Escape (string s) { return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n").Replace ("\r", "\\r"); }
		static string Unescape (string s)
		{
			StringBuilder sb = new StringBuilder ();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					char n = s[++i];
					sb.Append (n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				} else
					sb.Append (c);
			}
			return sb.ToString ();
		}

		public static void SetInt (string key, int value) { Values[key] = value; }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return Values.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
	}
}
