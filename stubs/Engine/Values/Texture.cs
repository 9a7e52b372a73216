// Stand-in for the Unity engine: Texture, an image known by its name (nothing is drawn).
namespace UnityEngine
{
    /// <summary>
    /// An image: only its name is kept.
    /// </summary>
    public class Texture
    {
        public string name { get; set; }
    }
}
