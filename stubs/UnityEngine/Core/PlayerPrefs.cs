// Stand-in for UnityEngine's PlayerPrefs: key/value store kept in {persistentDataPath}/PlayerPrefs.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly object s_Lock = new object();
        static Store s_Store;
        static string s_Path;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Store Data
        {
            get
            {
                string path = FilePath;
                if (s_Store != null && s_Path == path) return s_Store;
                s_Path = path;
                s_Store = null;
                if (File.Exists(path))
                {
                    try { s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path)); }
                    catch (JsonException) { s_Store = null; }
                }
                s_Store ??= new Store();
                s_Store.ints ??= new Dictionary<string, int>();
                s_Store.floats ??= new Dictionary<string, float>();
                s_Store.strings ??= new Dictionary<string, string>();
                return s_Store;
            }
        }

        public static void Save()
        {
            lock (s_Lock)
            {
                Store d = Data;
                Directory.CreateDirectory(Path.GetDirectoryName(s_Path));
                File.WriteAllText(s_Path, JsonSerializer.Serialize(d, new JsonSerializerOptions { WriteIndented = true }));
            }
        }

        static void Remove(Store d, string key) { d.ints.Remove(key); d.floats.Remove(key); d.strings.Remove(key); }

        /// <summary>
        /// Every setter writes the whole file through Save straight away, whereas Unity keeps
        /// changes in memory until Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { lock (s_Lock) { Store d = Data; Remove(d, key); d.ints[key] = value; } Save(); }
        public static void SetFloat(string key, float value) { lock (s_Lock) { Store d = Data; Remove(d, key); d.floats[key] = value; } Save(); }
        public static void SetString(string key, string value) { lock (s_Lock) { Store d = Data; Remove(d, key); d.strings[key] = value ?? ""; } Save(); }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) { lock (s_Lock) return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) { lock (s_Lock) return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) { lock (s_Lock) return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }

        internal static void ResetCache() { lock (s_Lock) { s_Store = null; s_Path = null; } }
    }
}
