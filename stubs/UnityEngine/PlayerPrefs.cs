// Stand-in for UnityEngine.PlayerPrefs: int/float/string values kept in playerprefs.txt in the current directory (loaded lazily, written on Save).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, object> values;

        /// <summary>
        /// Unsaved values are dropped on engine reset and read again from the file on next use;
        /// Unity has no such reset.
        /// </summary>
        static PlayerPrefs() { Engine.Resetting += () => values = null; }

        // Host hook: the saved keys and their values, by key.
        public static IEnumerable<KeyValuePair<string, string>> Entries =>
            Values.OrderBy(e => e.Key, StringComparer.Ordinal).Select(e => new KeyValuePair<string, string>(e.Key, Format(e.Value))).ToList();

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FileName))
                    foreach (var line in File.ReadAllLines(FileName))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        var key = Uri.UnescapeDataString(p[1]);
                        var v = Uri.UnescapeDataString(p[2]);
                        values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                            : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }

        static string Format(object v) => v is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : (string)v;

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() => values = new Dictionary<string, object>();

        public static void Save() =>
            File.WriteAllLines(FileName, Values.Select(e => (e.Value is int ? "i" : e.Value is float ? "f" : "s") + "\t"
                + Uri.EscapeDataString(e.Key) + "\t" + Uri.EscapeDataString(Format(e.Value))));
    }
}
