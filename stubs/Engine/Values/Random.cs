// Stand-in for the Unity engine: Random, the engine's random numbers.
namespace UnityEngine
{
    /// <summary>
    /// Random numbers from one shared generator.
    /// </summary>
    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// A number in 0..1, both ends included.
        /// </summary>
        public static float value
        {
            get { return (float)(generator.Next() / (double)(int.MaxValue - 1)); }
        }

        /// <summary>
        /// An integer from min up to max, max excluded (min when they are equal).
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        /// <summary>
        /// A float from min to max, both ends included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
