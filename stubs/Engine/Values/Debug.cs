// Stand-in for the Unity engine: Debug, the console log.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Writes each message as one line on standard output.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            write("", message);
        }

        public static void LogWarning(object message)
        {
            write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            write("Error: ", message);
        }

        private static void write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(prefix + text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' '));
        }
    }
}
