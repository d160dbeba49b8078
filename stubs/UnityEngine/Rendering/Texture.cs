// Stand-in for UnityEngine.Texture, Texture2D and TextureFormat (Unity 5 API). No pixels are rendered:
// ReadPixels and Apply are recorded, EncodeToPNG writes a real, blank PNG of the texture's size.
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public TextureFormat format { get; private set; }
        public int readPixelsCount { get; private set; }
        public int applyCount { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height; this.format = format;
        }

        /// <summary>
        /// The rectangle, destination and mipmap flag are ignored; Unity copies that screen
        /// rectangle into the texture at destX, destY.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { readPixelsCount++; }
        /// <summary>
        /// Unity uploads pixel changes to the GPU; here both flags are ignored and the texture
        /// stays readable.
        /// </summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { applyCount++; }

        // 8-bit RGB (RGB24) or RGBA (other formats), every pixel zero.
        public byte[] EncodeToPNG()
        {
            bool rgb = format == TextureFormat.RGB24;
            int w = Mathf.Max(1, width), h = Mathf.Max(1, height);
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            BigEndian(header, 0, (uint)w); BigEndian(header, 4, (uint)h);
            header[8] = 8; header[9] = (byte)(rgb ? 2 : 6);
            Chunk(png, "IHDR", header);
            MemoryStream data = new MemoryStream();
            using (ZLibStream z = new ZLibStream(data, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[1 + w * (rgb ? 3 : 4)]; // filter byte 0 + pixels
                for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
            }
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] b = new byte[12 + data.Length];
            BigEndian(b, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            data.CopyTo(b, 8);
            BigEndian(b, 8 + data.Length, Crc32.Compute(b, 4, 4 + data.Length));
            s.Write(b, 0, b.Length);
        }
    }

    // CRC-32 (IEEE), for PNG chunks and Animator.StringToHash.
    internal static class Crc32
    {
        static readonly uint[] s_Table = MakeTable();

        static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }

        public static uint Compute(byte[] b) { return Compute(b, 0, b.Length); }
        public static uint Compute(byte[] b, int offset, int count)
        {
            uint c = 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++) c = s_Table[(c ^ b[i]) & 0xFF] ^ (c >> 8);
            return c ^ 0xFFFFFFFFu;
        }
    }
}
