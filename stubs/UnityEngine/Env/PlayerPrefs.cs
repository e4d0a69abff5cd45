// Stand-in for UnityEngine's PlayerPrefs (Unity engine): typed key/value pairs kept in <Host.DataFolder>/playerprefs.json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, float> Floats = new Dictionary<string, float>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        static Store s_Store;
        static string s_File;

        // Loaded on first use, and again if the Player points Host.DataFolder elsewhere.
        static Store Data
        {
            get
            {
                var file = Path.Combine(Host.DataFolder, "playerprefs.json");
                if (s_Store == null || s_File != file)
                {
                    s_File = file;
                    s_Store = (File.Exists(file) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(file)) : null) ?? new Store();
                }
                return s_Store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.Floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.Strings.TryGetValue(key, out var v) ? v : defaultValue;

        /// <summary>
        /// Every setter, DeleteKey and DeleteAll write the whole store to disk at once, while Unity
        /// keeps changes in memory until Save is called or the player quits.
        /// </summary>
        public static void SetInt(string key, int value) { Remove(key); Data.Ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Remove(key); Data.Floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); Data.Strings[key] = value ?? ""; Save(); }

        public static bool HasKey(string key) => Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key);

        public static void DeleteKey(string key) { Remove(key); Save(); }

        public static void DeleteAll()
        {
            Data.Ints.Clear(); Data.Floats.Clear(); Data.Strings.Clear();
            Save();
        }

        public static void Save()
        {
            var data = Data;
            Directory.CreateDirectory(Path.GetDirectoryName(s_File));
            File.WriteAllText(s_File, JsonConvert.SerializeObject(data, Formatting.Indented));
        }

        static void Remove(string key)
        {
            Data.Ints.Remove(key); Data.Floats.Remove(key); Data.Strings.Remove(key);
        }
    }
}
