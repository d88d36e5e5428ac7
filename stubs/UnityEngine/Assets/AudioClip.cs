// Stand-in for the engine's AudioClip (UnityEngine): a sound known by its length, read from a WAV
// header (data bytes / byte rate); other formats have length 0. Samples are not kept.
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        AudioClip()
        {
        }

        /// <summary>A clip named name whose length comes from the RIFF/WAVE chunks of data.</summary>
        internal static AudioClip FromBytes(string name, byte[] data)
        {
            return new AudioClip { name = name, length = WavLength(data) };
        }

        static float WavLength(byte[] d)
        {
            if (d == null || d.Length < 12 || Encoding.ASCII.GetString(d, 0, 4) != "RIFF" || Encoding.ASCII.GetString(d, 8, 4) != "WAVE")
            {
                return 0f;
            }
            long byteRate = 0, dataSize = -1;
            int i = 12;
            while (i + 8 <= d.Length)
            {
                string id = Encoding.ASCII.GetString(d, i, 4);
                long size = (uint)(d[i + 4] | d[i + 5] << 8 | d[i + 6] << 16 | d[i + 7] << 24);
                if (id != "data" && size > d.Length)
                {
                    break;
                }
                if (id == "fmt " && i + 20 <= d.Length)
                {
                    byteRate = (uint)(d[i + 16] | d[i + 17] << 8 | d[i + 18] << 16 | d[i + 19] << 24);
                }
                else if (id == "data")
                {
                    // A streamed file may leave the size unset or too large: count the bytes present.
                    dataSize = System.Math.Min(size, d.Length - (i + 8));
                    break;
                }
                i += 8 + (int)size + (int)(size & 1);
            }
            return byteRate > 0 && dataSize >= 0 ? (float)((double)dataSize / byteRate) : 0f;
        }
    }
}
