// Stand-in for the Unity engine: the stand-in's own settings (where saves and stand-in data live).
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Settings read from the environment: PERSISTENT_DATA_PATH (default "save/") and STUB_DATA
    /// (default "stubs/data"), both made full paths from the current folder.
    /// </summary>
    internal static class StubSettings
    {
        internal static string PersistentDataPath;
        internal static string StubData;

        static StubSettings()
        {
            reload();
        }

        /// <summary>
        /// Re-reads both settings from the environment.
        /// </summary>
        internal static void reload()
        {
            PersistentDataPath = fullPath("PERSISTENT_DATA_PATH", "save/");
            StubData = fullPath("STUB_DATA", "stubs/data");
        }

        private static string fullPath(string variable, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(value))
                value = fallback;
            return Path.TrimEndingDirectorySeparator(Path.GetFullPath(value));
        }
    }
}
