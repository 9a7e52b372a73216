// Stand-in for the Unity engine: Texture2D, a 2D image holding its file bytes.
namespace UnityEngine
{
    /// <summary>
    /// A 2D image made from downloaded bytes; it keeps them.
    /// </summary>
    public class Texture2D : Texture
    {
        internal readonly byte[] data;

        internal Texture2D(byte[] bytes, string name)
        {
            this.name = name;
            data = bytes;
        }
    }
}
