// Stand-in for Unity's PlayerPrefs, written for this project: keys live in memory and Save writes
// them all to the file the host names, read back when the host names it on the next launch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string filePath;

        /// <summary>Host side: the save file, loaded on set; null keeps the keys in memory only.</summary>
        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                prefs.Clear();
                if (value == null || !File.Exists(value)) return;
                foreach (var parts in File.ReadAllLines(value).Select(line => line.Split('\t', 3)))
                {
                    prefs[parts[1]] = parts[0] switch
                    {
                        "int" => int.Parse(parts[2], CultureInfo.InvariantCulture),
                        "float" => float.Parse(parts[2], CultureInfo.InvariantCulture),
                        _ => (object)parts[2],
                    };
                }
            }
        }

        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();

        public static void Save()
        {
            if (filePath == null) return;
            File.WriteAllLines(filePath, prefs.Select(p => p.Value switch
            {
                int i => "int\t" + p.Key + "\t" + i.ToString(CultureInfo.InvariantCulture),
                float f => "float\t" + p.Key + "\t" + f.ToString("R", CultureInfo.InvariantCulture),
                _ => "string\t" + p.Key + "\t" + p.Value,
            }));
        }
    }
}
