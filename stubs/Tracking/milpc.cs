// Stand-in for the AR tracking SDK's native thread interface (global namespace): records the
// settings the program passes (seen through TrackerHost), hands out the camera frame buffer and
// saves the rectified page image and its new marker image as PNG files of the requested sizes.
// The stand-in camera delivers black frames, so both saved images are black.
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;

public static class milpc
{
    /// <summary>Size of the stand-in camera frame (RGBA, 8 bits per channel).</summary>
    internal const int CameraWidth = 640, CameraHeight = 480;

    private static IntPtr cameraFrame;
    private static readonly uint[] crcTable = BuildCrcTable();

    public static class Options
    {
        public static class Recognizer
        {
            /// <summary>Centre of the recognition aim box in camera-image pixels.</summary>
            public static void setAim(int x, int y)
            {
                TrackerHost.aim = (x, y);
            }
        }
    }

    /// <summary>Minimum feature size and match threshold of natural-feature tracking.</summary>
    public static void MILThread_SetNFTSize(int size, double threshold)
    {
        TrackerHost.nftSize = size;
        TrackerHost.nftThreshold = threshold;
    }

    /// <summary>Switches between the back and the front camera.</summary>
    public static void MILThread_SwitchCamera()
    {
        TrackerHost.cameraSwitchCount++;
    }

    /// <summary>The current camera frame (CameraWidth x CameraHeight RGBA, all black), valid for the process.</summary>
    public static IntPtr MILThread_RequestImgPtrDirect()
    {
        if (cameraFrame == IntPtr.Zero)
        {
            int bytes = CameraWidth * CameraHeight * 4;
            cameraFrame = Marshal.AllocHGlobal(bytes);
            Marshal.Copy(new byte[bytes], 0, cameraFrame, bytes);
        }
        return cameraFrame;
    }

    /// <summary>
    /// Cuts the page inside <paramref name="corners"/> out of the camera frame <paramref name="img"/>
    /// (camW x camH) and saves it as texW x texH at texPath and as markerW x markerH at markerPath.
    /// </summary>
    public static void MILThread_SaveTexImg(string texPath, int texW, int texH, vecPt2D corners, IntPtr img,
        int camW, int camH, string markerPath, int markerW, int markerH)
    {
        if (img == IntPtr.Zero || camW <= 0 || camH <= 0)
        {
            throw new ArgumentException("MILThread_SaveTexImg needs a camera frame.");
        }
        WriteBlankPng(texPath, texW, texH);
        WriteBlankPng(markerPath, markerW, markerH);
        TrackerHost.savedImages.Add(texPath);
        TrackerHost.savedImages.Add(markerPath);
    }

    /// <summary>Writes a black 8-bit RGB PNG of the given size, creating its folder.</summary>
    private static void WriteBlankPng(string path, int width, int height)
    {
        if (width <= 0 || height <= 0)
        {
            throw new ArgumentException("Image size must be positive: " + width + "x" + height);
        }
        string folder = Path.GetDirectoryName(Path.GetFullPath(path));
        Directory.CreateDirectory(folder);

        byte[] header = new byte[13];
        PutUInt32(header, 0, (uint)width);
        PutUInt32(header, 4, (uint)height);
        header[8] = 8;  // bits per channel
        header[9] = 2;  // colour type: RGB; compression, filter and interlace stay 0

        MemoryStream pixels = new MemoryStream();
        using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
        {
            byte[] row = new byte[1 + width * 3];   // filter type 0, then black pixels
            for (int y = 0; y < height; y++)
            {
                zlib.Write(row, 0, row.Length);
            }
        }

        using (FileStream file = File.Create(path))
        {
            file.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            WriteChunk(file, "IHDR", header);
            WriteChunk(file, "IDAT", pixels.ToArray());
            WriteChunk(file, "IEND", new byte[0]);
        }
    }

    private static void WriteChunk(Stream stream, string type, byte[] data)
    {
        byte[] head = new byte[8];
        PutUInt32(head, 0, (uint)data.Length);
        for (int i = 0; i < 4; i++)
        {
            head[4 + i] = (byte)type[i];
        }
        uint crc = 0xFFFFFFFFu;
        crc = Crc(crc, head, 4, 4);
        crc = Crc(crc, data, 0, data.Length);
        byte[] tail = new byte[4];
        PutUInt32(tail, 0, crc ^ 0xFFFFFFFFu);
        stream.Write(head, 0, 8);
        stream.Write(data, 0, data.Length);
        stream.Write(tail, 0, 4);
    }

    private static void PutUInt32(byte[] buffer, int offset, uint value)
    {
        buffer[offset] = (byte)(value >> 24);
        buffer[offset + 1] = (byte)(value >> 16);
        buffer[offset + 2] = (byte)(value >> 8);
        buffer[offset + 3] = (byte)value;
    }

    /// <summary>Continues a CRC-32 (polynomial 0xEDB88320, as PNG uses) over part of a buffer.</summary>
    private static uint Crc(uint crc, byte[] data, int offset, int count)
    {
        for (int i = offset; i < offset + count; i++)
        {
            crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
        }
        return crc;
    }

    private static uint[] BuildCrcTable()
    {
        uint[] table = new uint[256];
        for (uint n = 0; n < 256; n++)
        {
            uint c = n;
            for (int k = 0; k < 8; k++)
            {
                c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            }
            table[n] = c;
        }
        return table;
    }
}
