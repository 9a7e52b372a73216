// Stand-in for the Unity engine: Space, the frame a transform moves in.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
