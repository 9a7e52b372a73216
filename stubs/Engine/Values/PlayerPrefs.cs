// Stand-in for the Unity engine: PlayerPrefs, small saved settings kept in a text file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Int, float and string values by key, written through to "PlayerPrefs.txt" in the persistent
    /// data path on every change, so they survive a restart. One line a key: kind, key and value
    /// separated by tabs (tabs, line breaks and backslashes escaped).
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static Dictionary<string, object> values;

        #region Queries
        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }
        #endregion

        #region Changes
        public static void SetInt(string key, int value) { set(key, value); }
        public static void SetFloat(string key, float value) { set(key, value); }
        public static void SetString(string key, string value) { set(key, value); }

        private static void set(string key, object value)
        {
            prefs[key] = value;
            Save();
        }
        #endregion

        #region File
        /// <summary>
        /// Writes every value to the file.
        /// </summary>
        public static void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in prefs)
            {
                string kind = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                string value = pair.Value is float
                    ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture)
                    : System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                text.Append(kind).Append('\t').Append(escape(pair.Key)).Append('\t').Append(escape(value)).Append('\n');
            }
            Directory.CreateDirectory(StubSettings.PersistentDataPath);
            File.WriteAllText(filePath, text.ToString());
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
            get { return Path.Combine(StubSettings.PersistentDataPath, FileName); }
        }

        private static Dictionary<string, object> prefs
        {
            get
            {
                if (values == null)
                    values = load();
                return values;
            }
        }

        private static Dictionary<string, object> load()
        {
            Dictionary<string, object> loaded = new Dictionary<string, object>();
            if (!File.Exists(filePath))
                return loaded;
            foreach (string line in File.ReadAllLines(filePath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                    continue;
                string key = unescape(parts[1]);
                string value = unescape(parts[2]);
                if (parts[0] == "int")
                    loaded[key] = int.Parse(value, CultureInfo.InvariantCulture);
                else if (parts[0] == "float")
                    loaded[key] = float.Parse(value, CultureInfo.InvariantCulture);
                else
                    loaded[key] = value;
            }
            return loaded;
        }

        private static string escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string unescape(string text)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    char next = text[++i];
                    c = next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next;
                }
                result.Append(c);
            }
            return result.ToString();
        }
        #endregion
    }
}
