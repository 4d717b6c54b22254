// Part of the Android.Graphics stand-in: PNG reading (8/16-bit grey, RGB, palette, alpha; not
// interlaced) and writing (8-bit RGBA).
using System;
using System.IO;
using System.IO.Compression;

namespace Android.Graphics
{
    internal static class Png
    {
        private static readonly byte[] Signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        private static uint[] crcTable;

        public static Bitmap Decode(byte[] data, int offset, int length)
        {
            int pos = offset + 8, end = offset + length;
            int width = 0, height = 0, depth = 0, colorType = 0, interlace = 0;
            byte[] palette = null, trns = null;
            var idat = new MemoryStream();
            while (pos + 8 <= end)
            {
                int len = ReadInt(data, pos);
                string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                int body = pos + 8;
                switch (type)
                {
                    case "IHDR":
                        width = ReadInt(data, body);
                        height = ReadInt(data, body + 4);
                        depth = data[body + 8];
                        colorType = data[body + 9];
                        interlace = data[body + 12];
                        break;
                    case "PLTE": palette = data.AsSpan(body, len).ToArray(); break;
                    case "tRNS": trns = data.AsSpan(body, len).ToArray(); break;
                    case "IDAT": idat.Write(data, body, len); break;
                }
                if (type == "IEND")
                    break;
                pos = body + len + 4;
            }
            if (width <= 0 || height <= 0 || interlace != 0)
                return null;

            int channels = colorType switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, 6 => 4, _ => 0 };
            if (channels == 0)
                return null;
            int bitsPerPixel = channels * depth;
            int stride = (width * bitsPerPixel + 7) / 8;
            int bpp = Math.Max(1, bitsPerPixel / 8);
            byte[] raw = new byte[(stride + 1) * height];
            idat.Position = 0;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress))
                z.ReadExactly(raw);

            var bitmap = new Bitmap(width, height);
            byte[] prev = new byte[stride], line = new byte[stride];
            for (int y = 0; y < height; y++)
            {
                int filter = raw[y * (stride + 1)];
                Array.Copy(raw, y * (stride + 1) + 1, line, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= bpp ? line[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
                    line[i] += (byte)(filter switch
                    {
                        1 => a,
                        2 => b,
                        3 => (a + b) / 2,
                        4 => Paeth(a, b, c),
                        _ => 0,
                    });
                }
                for (int x = 0; x < width; x++)
                    bitmap.Pixels[y * width + x] = Pixel(line, x, depth, colorType, palette, trns);
                (prev, line) = (line, prev);
            }
            return bitmap;
        }

        private static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }

        /// <summary>Sample n of a line, scaled to 0-255 (palette indexes are returned as they are).</summary>
        private static int Sample(byte[] line, int n, int depth, bool scale)
        {
            if (depth == 8)
                return line[n];
            if (depth == 16)
                return line[n * 2];
            int perByte = 8 / depth, shift = 8 - depth * (n % perByte + 1);
            int v = (line[n / perByte] >> shift) & ((1 << depth) - 1);
            return scale ? v * 255 / ((1 << depth) - 1) : v;
        }

        private static int Pixel(byte[] line, int x, int depth, int colorType, byte[] palette, byte[] trns)
        {
            int r, g, b, a = 255;
            switch (colorType)
            {
                case 0:
                    r = g = b = Sample(line, x, depth, true);
                    break;
                case 2:
                    r = Sample(line, x * 3, depth, true); g = Sample(line, x * 3 + 1, depth, true); b = Sample(line, x * 3 + 2, depth, true);
                    break;
                case 3:
                    int i = Sample(line, x, depth, false);
                    r = palette[i * 3]; g = palette[i * 3 + 1]; b = palette[i * 3 + 2];
                    if (trns != null && i < trns.Length)
                        a = trns[i];
                    break;
                case 4:
                    r = g = b = Sample(line, x * 2, depth, true); a = Sample(line, x * 2 + 1, depth, true);
                    break;
                default:
                    r = Sample(line, x * 4, depth, true); g = Sample(line, x * 4 + 1, depth, true);
                    b = Sample(line, x * 4 + 2, depth, true); a = Sample(line, x * 4 + 3, depth, true);
                    break;
            }
            return (a << 24) | (r << 16) | (g << 8) | b;
        }

        public static void Encode(Bitmap bitmap, Stream stream)
        {
            stream.Write(Signature);
            var header = new byte[13];
            WriteInt(header, 0, bitmap.Width);
            WriteInt(header, 4, bitmap.Height);
            header[8] = 8;
            header[9] = 6;
            Chunk(stream, "IHDR", header);

            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                var line = new byte[bitmap.Width * 4 + 1];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        int p = bitmap.Pixels[y * bitmap.Width + x];
                        line[1 + x * 4] = (byte)(p >> 16);
                        line[2 + x * 4] = (byte)(p >> 8);
                        line[3 + x * 4] = (byte)p;
                        line[4 + x * 4] = (byte)(p >> 24);
                    }
                    z.Write(line);
                }
            }
            Chunk(stream, "IDAT", raw.ToArray());
            Chunk(stream, "IEND", Array.Empty<byte>());
        }

        private static void Chunk(Stream stream, string type, byte[] body)
        {
            var head = new byte[8];
            WriteInt(head, 0, body.Length);
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            stream.Write(head);
            stream.Write(body);
            uint crc = Crc(Crc(0xFFFFFFFF, head, 4, 4), body, 0, body.Length) ^ 0xFFFFFFFF;
            var tail = new byte[4];
            WriteInt(tail, 0, (int)crc);
            stream.Write(tail);
        }

        private static uint Crc(uint crc, byte[] data, int offset, int count)
        {
            if (crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                crcTable = table;
            }
            for (int i = offset; i < offset + count; i++)
                crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        private static int ReadInt(byte[] d, int p) => (d[p] << 24) | (d[p + 1] << 16) | (d[p + 2] << 8) | d[p + 3];

        private static void WriteInt(byte[] d, int p, int v)
        {
            d[p] = (byte)(v >> 24); d[p + 1] = (byte)(v >> 16); d[p + 2] = (byte)(v >> 8); d[p + 3] = (byte)v;
        }
    }
}
