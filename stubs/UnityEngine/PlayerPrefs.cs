// Stand-in for part of the Unity engine (headless): PlayerPrefs, a typed key/value store kept in the
// file PlayerPrefs.json under Application.persistentDataPath, written through on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";
        static Dictionary<string, object> s_Values;   // int, float or string

        static Dictionary<string, object> Values
        {
            get { if (s_Values == null) Load(); return s_Values; }
        }

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

        /// <summary>Drops the store in memory; the next use reads the file again (Engine.Reset).</summary>
        internal static void Reload() { s_Values = null; }

        static void Load()
        {
            s_Values = new Dictionary<string, object>();
            string path = FilePath;
            if (!File.Exists(path)) return;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    foreach (JsonProperty section in doc.RootElement.EnumerateObject())
                    {
                        foreach (JsonProperty p in section.Value.EnumerateObject())
                        {
                            if (section.Name == "int") s_Values[p.Name] = p.Value.GetInt32();
                            else if (section.Name == "float") s_Values[p.Name] = (float)p.Value.GetDouble();
                            else if (section.Name == "string") s_Values[p.Name] = p.Value.GetString() ?? "";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs: could not read " + path + ": " + e.Message);
            }
        }

        /// <summary>Writes the whole store (to a temporary file, then moved over the old one).</summary>
        public static void Save()
        {
            Dictionary<string, object> values = Values;
            string path = FilePath;
            string tmp = path + ".tmp";
            using (FileStream fs = File.Create(tmp))
            using (Utf8JsonWriter w = new Utf8JsonWriter(fs, new JsonWriterOptions { Indented = true }))
            {
                w.WriteStartObject();
                WriteSection(w, "int", values, typeof(int));
                WriteSection(w, "float", values, typeof(float));
                WriteSection(w, "string", values, typeof(string));
                w.WriteEndObject();
            }
            File.Move(tmp, path, true);
        }

        static void WriteSection(Utf8JsonWriter w, string name, Dictionary<string, object> values, Type type)
        {
            w.WriteStartObject(name);
            foreach (KeyValuePair<string, object> kv in values)
            {
                if (kv.Value.GetType() != type) continue;
                if (type == typeof(int)) w.WriteNumber(kv.Key, (int)kv.Value);
                else if (type == typeof(float)) w.WriteNumber(kv.Key, (float)kv.Value);
                else w.WriteString(kv.Key, (string)kv.Value);
            }
            w.WriteEndObject();
        }

        static void Set(string key, object value)
        {
            if (key == null) throw new ArgumentNullException("key");
            Values[key] = value;
            // Every change is written to the file at once through Save, whereas Unity keeps
            // changes in memory and writes them only on quit or on an explicit Save call.
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return key != null && Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            object v;
            return key != null && Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return key != null && Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            // Removing a key also rewrites the file at once, while Unity waits for Save or quit.
            if (key != null && Values.Remove(key)) Save();
        }
    }
}
