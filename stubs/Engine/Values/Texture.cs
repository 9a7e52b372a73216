// Stand-in for the Unity engine: Texture, an image's name and size (nothing is drawn).
namespace UnityEngine
{
    /// <summary>
    /// An image: only its name and size are kept.
    /// </summary>
    public class Texture
    {
        public string name { get; set; }
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
}
