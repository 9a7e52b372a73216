// Stand-in for the Unity engine: KeyCode, keyboard keys (Unity's numbers).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }
}
