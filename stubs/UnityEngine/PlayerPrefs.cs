/*
 * Stand-in for the game engine's PlayerPrefs (UnityEngine): int and float values kept in memory,
 * read at start from the file that PLAYERPREFS_FILE names (by default playerprefs.txt in the
 * user's local application data, under "game") and written back on Save. One line a key:
 * "int KEY VALUE" or "float KEY VALUE".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static readonly string FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game", "playerprefs.txt");
        static readonly SortedDictionary<string, object> values = Read();

        /// <summary>Every key and its value, for the host's prefs command.</summary>
        public static IReadOnlyDictionary<string, object> All => values;

        static SortedDictionary<string, object> Read()
        {
            var read = new SortedDictionary<string, object>(StringComparer.Ordinal);
            if (!File.Exists(FilePath)) return read;
            foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains(' ')))
            {
                int first = line.IndexOf(' '), last = line.LastIndexOf(' ');
                string key = line.Substring(first + 1, Math.Max(0, last - first - 1)), value = line.Substring(last + 1);
                read[key] = line.StartsWith("float ")
                    ? float.Parse(value, CultureInfo.InvariantCulture)
                    : (object)int.Parse(value, CultureInfo.InvariantCulture);
            }
            return read;
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, values.Select(kv =>
                (kv.Value is float ? "float " : "int ") + kv.Key + " " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }
}
