// Stand-in for the Unity engine: Screen, the display of a phone held upright.
namespace UnityEngine
{
    /// <summary>
    /// A fixed 1080 x 1920 phone screen at 420 dpi.
    /// </summary>
    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static float dpi { get { return 420f; } }

        /// <summary>
        /// Seconds before the screen dims, or a SleepTimeout constant.
        /// </summary>
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
