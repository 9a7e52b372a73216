// Stand-in for the Unity engine: Time (fixed 1/30 s frames), Input (set by the host's commands) and WaitForSeconds.
namespace UnityEngine
{
    /// <summary>
    /// Game time: every frame lasts 1/30 s times timeScale.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Scaled game time at the start of this frame.
        /// </summary>
        internal static double now;
        internal static bool inFixed;
        private static float frameDelta = Loop.step;

        /// <summary>
        /// The frame's scaled length; inside FixedUpdate the fixed step.
        /// </summary>
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void beginFrame()
        {
            frameCount++;
            frameDelta = Loop.step * timeScale;
            now += frameDelta;
        }

        internal static void reset()
        {
            now = 0;
            inFixed = false;
            frameDelta = Loop.step;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    /// <summary>
    /// Input as the host's commands leave it: a key down for one frame, the tilt, the mouse.
    /// </summary>
    public static class Input
    {
        internal static KeyCode pendingKey;
        private static KeyCode keyThisFrame;
        internal static bool mouseHeld;

        public static Vector3 acceleration { get; internal set; }
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// True only during the frame after the host's "key" command.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == keyThisFrame;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        internal static void beginFrame()
        {
            keyThisFrame = pendingKey;
            pendingKey = KeyCode.None;
        }

        internal static void endFrame()
        {
            keyThisFrame = KeyCode.None;
        }

        internal static void reset()
        {
            pendingKey = keyThisFrame = KeyCode.None;
            mouseHeld = false;
            acceleration = Vector3.zero;
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Yielded from a coroutine: resumes once this much scaled game time has passed.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
