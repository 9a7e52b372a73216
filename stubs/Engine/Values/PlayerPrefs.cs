// Stand-in for the Unity engine: PlayerPrefs, small saved settings kept in a file.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Int, float and string values by key, written through to "PlayerPrefs.json" in the
    /// persistent data path on every change, so they survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// The file's content: the values by kind.
        /// </summary>
        private class Values
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Values values;

        #region Queries
        public static bool HasKey(string key)
        {
            return prefs.ints.ContainsKey(key) || prefs.floats.ContainsKey(key) || prefs.strings.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return prefs.ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float value;
            return prefs.floats.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return prefs.strings.TryGetValue(key, out value) ? value : defaultValue;
        }
        #endregion

        #region Changes
        /// <summary>
        /// A key holds one value: setting it as one kind drops it as the others.
        /// </summary>
        public static void SetInt(string key, int value) { remove(key); prefs.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { remove(key); prefs.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { remove(key); prefs.strings[key] = value; Save(); }

        private static void remove(string key)
        {
            prefs.ints.Remove(key);
            prefs.floats.Remove(key);
            prefs.strings.Remove(key);
        }
        #endregion

        #region File
        public static void Save()
        {
            Directory.CreateDirectory(StubSettings.PersistentDataPath);
            File.WriteAllText(filePath, JsonSerializer.Serialize(prefs));
        }

        /// <summary>
        /// Forgets the values held in memory; the next access reads the file at the current path.
        /// </summary>
        internal static void reload()
        {
            values = null;
        }

        private static string filePath
        {
            get { return Path.Combine(StubSettings.PersistentDataPath, "PlayerPrefs.json"); }
        }

        private static Values prefs
        {
            get
            {
                if (values == null)
                    values = File.Exists(filePath) ? JsonSerializer.Deserialize<Values>(File.ReadAllText(filePath)) : new Values();
                return values;
            }
        }
        #endregion
    }
}
