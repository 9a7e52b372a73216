// Stand-in for the Unity engine: Texture2D, a 2D image holding its file bytes.
namespace UnityEngine
{
    /// <summary>
    /// A 2D image. One made from downloaded bytes keeps them; its size is read from a PNG header,
    /// otherwise it is Unity's 8 x 8 placeholder.
    /// </summary>
    public class Texture2D : Texture
    {
        internal readonly byte[] data;

        public Texture2D(int width, int height)
        {
            name = "";
            this.width = width;
            this.height = height;
            data = new byte[0];
        }

        internal Texture2D(byte[] bytes, string name)
        {
            this.name = name;
            data = bytes;
            bool png = bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
            width = png ? bigEndian(bytes, 16) : 8;
            height = png ? bigEndian(bytes, 20) : 8;
        }

        private static int bigEndian(byte[] bytes, int at)
        {
            return (bytes[at] << 24) | (bytes[at + 1] << 16) | (bytes[at + 2] << 8) | bytes[at + 3];
        }
    }
}
