// Stand-in for the engine's WWW download (UnityEngine): reads file:// URLs and plain paths from disk
// at once, so it is done as soon as it is made; other URLs fail, as there is no network.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        readonly string path;
        byte[] data;
        AssetBundle bundle;

        public WWW(string url)
        {
            this.url = url;
            path = LocalPath(url);
            if (path == null)
            {
                error = "Cannot connect to destination host (no network): " + url;
            }
            else if (!File.Exists(path))
            {
                error = "Couldn't open file " + path;
            }
            else
            {
                data = File.ReadAllBytes(path);
            }
        }

        public string url { get; }
        /// <summary>Null when the file was read, else what went wrong.</summary>
        public string error { get; }
        public bool isDone => true;
        public byte[] bytes => data ?? Array.Empty<byte>();
        public string text => data == null ? "" : Encoding.UTF8.GetString(data).TrimStart('\uFEFF');

        /// <summary>A new texture sized from the image header on each read.</summary>
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }

        public AudioClip audioClip => AudioClip.FromBytes(Path.GetFileNameWithoutExtension(path ?? url), bytes);

        /// <summary>The bundle in the downloaded file (read once), or null when the download failed.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && data != null)
                {
                    bundle = AssetBundle.FromText(Path.GetFileNameWithoutExtension(path), text);
                }
                return bundle;
            }
        }

        /// <summary>Resizes the given texture to the downloaded image.</summary>
        public void LoadImageIntoTexture(Texture2D texture) => texture.LoadImage(bytes);

        public void Dispose()
        {
            data = null;
            bundle = null;
        }

        /// <summary>The disk path of file:, file://, file:/// URLs and plain paths; null for network URLs.</summary>
        static string LocalPath(string url)
        {
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string rest = url.Substring(5).TrimStart('/');
                return rest.Length > 1 && rest[1] == ':' ? rest : "/" + rest;
            }
            return url.Contains("://") ? null : url;
        }
    }
}
