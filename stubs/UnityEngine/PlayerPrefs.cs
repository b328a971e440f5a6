// Stand-in for Unity's PlayerPrefs: the values live in one file, PlayerPrefs.txt, in a folder
// the runner sets (default: "saves" in the working directory). One line a key: kind, key, value.
// Changes are written by Save(), which the frame loop calls after each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string folder = "saves";
        static Dictionary<string, KeyValuePair<char, string>> values;
        static bool dirty;

        /// <summary>The folder of the save file; setting it drops what was read from the old one.</summary>
        public static string Folder
        {
            get { return folder; }
            set { folder = value; values = null; dirty = false; }
        }

        static string FilePath { get { return Path.Combine(folder, "PlayerPrefs.txt"); } }

        static Dictionary<string, KeyValuePair<char, string>> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, KeyValuePair<char, string>>();
                if (File.Exists(FilePath))
                {
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length == 3)
                            values[Unescape(parts[1])] = new KeyValuePair<char, string>(parts[0][0], Unescape(parts[2]));
                    }
                }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        static void Set(string key, char kind, string value)
        {
            Values[key] = new KeyValuePair<char, string>(kind, value);
            dirty = true;
        }

        static string Get(string key, char kind)
        {
            KeyValuePair<char, string> v;
            return Values.TryGetValue(key, out v) && v.Key == kind ? v.Value : null;
        }

        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            var v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) dirty = true;
        }

        /// <summary>Writes the values to the file if any changed (the frame loop calls it after each frame, as Unity writes on quit).</summary>
        public static void Save()
        {
            if (!dirty) return;
            dirty = false;
            Directory.CreateDirectory(folder);
            var sb = new StringBuilder();
            foreach (var kv in Values)
                sb.Append(kv.Value.Key).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString());
        }
    }
}
