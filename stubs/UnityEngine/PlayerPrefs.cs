// Stand-in for the Unity engine's PlayerPrefs: kept in a plain text file, one key a line
// (key, type and value separated by tabs), that lasts between runs. The file's path is a setting:
// the PLAYERPREFS_FILE environment variable, or PlayerPrefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        /// <summary>Where the values are kept; setting it reads them from that file.</summary>
        public static string path
        {
            get { return filePath; }
            set { filePath = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    foreach (string line in File.Exists(filePath) ? File.ReadAllLines(filePath) : new string[0])
                    {
                        string[] part = line.Split('\t');
                        if (part.Length == 3)
                        {
                            values[part[0]] = part[1] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture)
                                : part[1] == "float" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
                lines.Add(kv.Key + "\t" + type + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(filePath, lines);
        }
    }
}
