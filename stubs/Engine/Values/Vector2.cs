// Stand-in for the Unity engine: Vector2, a 2D vector value.
namespace UnityEngine
{
    /// <summary>
    /// A 2D vector (UI sizes).
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
