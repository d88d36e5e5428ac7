// Stand-in for the engine's Texture and Texture2D (UnityEngine): images known by their size, read
// from PNG or JPEG headers. Pixels are not kept: art is a blank placeholder.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        /// <summary>Takes the size of a PNG or JPEG image; data of another kind gives the engine's 8x8 error texture and false.</summary>
        public bool LoadImage(byte[] data)
        {
            if (ImageSize(data, out int w, out int h))
            {
                width = w;
                height = h;
                return true;
            }
            width = height = 8;
            return false;
        }

        /// <summary>Width and height from a PNG IHDR chunk or a JPEG start-of-frame segment.</summary>
        internal static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null)
            {
                return false;
            }
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G' && d[12] == 'I' && d[13] == 'H' && d[14] == 'D' && d[15] == 'R')
            {
                w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
                h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
                return w > 0 && h > 0;
            }
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
            {
                return false;
            }
            int i = 2;
            while (i + 3 < d.Length)
            {
                if (d[i] != 0xFF)
                {
                    i++;
                    continue;
                }
                byte marker = d[i + 1];
                if (marker == 0xFF || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD9))
                {
                    i += marker == 0xFF ? 1 : 2;
                    continue;
                }
                bool startOfFrame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (startOfFrame && i + 8 < d.Length)
                {
                    h = d[i + 5] << 8 | d[i + 6];
                    w = d[i + 7] << 8 | d[i + 8];
                    return w > 0 && h > 0;
                }
                i += 2 + (d[i + 2] << 8 | d[i + 3]);
            }
            return false;
        }
    }
}
