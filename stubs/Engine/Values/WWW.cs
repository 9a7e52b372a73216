// Stand-in for the Unity engine: WWW, a web request answered from a local folder.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// There is no network: the answer to a URL is the file "STUB_DATA/web/HOST/PATH" (with
    /// "?QUERY" kept in the file name when the URL has one). Answered at once.
    /// </summary>
    public class WWW
    {
        private readonly string _name = "";
        private readonly byte[] _bytes = new byte[0];
        private readonly string _error = "404 Not Found";
        private Texture2D _texture;

        public WWW(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
                return;
            _name = Path.GetFileName(uri.AbsolutePath);
            string file = StubSettings.StubData + "/web/" + uri.Host + uri.AbsolutePath + uri.Query;
            if (File.Exists(file))
            {
                _bytes = File.ReadAllBytes(file);
                _error = null;
            }
        }

        public bool isDone { get { return true; } }

        /// <summary>
        /// Null on success, "404 Not Found" when the folder holds no such file.
        /// </summary>
        public string error { get { return _error; } }
        public string text { get { return Encoding.UTF8.GetString(_bytes); } }

        /// <summary>
        /// The answer as an image, named after the last segment of the URL's path.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                if (_texture == null)
                    _texture = new Texture2D(_bytes, _name);
                return _texture;
            }
        }
    }
}
