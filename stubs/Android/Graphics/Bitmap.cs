// Stand-in for Android.Graphics.Bitmap and BitmapFactory of Mono.Android: 32-bit ARGB pixels in
// memory; decodes and writes PNG and baseline JPEG (Graphics/Png.cs, Graphics/Jpeg.cs).
using System;
using System.IO;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        internal readonly int[] Pixels;

        internal Bitmap(int width, int height, int[] pixels = null)
        {
            Width = width;
            Height = height;
            Pixels = pixels ?? new int[width * height];
        }

        public int Width { get; }
        public int Height { get; }

        public sealed class Config : Java.Lang.Object
        {
            private Config() { }
            public static Config Argb8888 { get; } = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            private readonly string name;
            private CompressFormat(string name) { this.name = name; }
            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");
            public static CompressFormat Png { get; } = new CompressFormat("PNG");
            public override string ToString() => name;
        }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("width and height must be > 0");
            return new Bitmap(width, height);
        }

        /// <summary>
        /// A copy scaled to the given size; with filter the colours are blended (bilinear), without
        /// it the nearest pixel is taken.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth <= 0 || dstHeight <= 0)
                throw new ArgumentException("width and height must be > 0");
            var dst = new Bitmap(dstWidth, dstHeight);
            double sx = (double)src.Width / dstWidth, sy = (double)src.Height / dstHeight;
            for (int y = 0; y < dstHeight; y++)
            {
                for (int x = 0; x < dstWidth; x++)
                {
                    if (!filter)
                    {
                        int px = Math.Min(src.Width - 1, (int)(x * sx)), py = Math.Min(src.Height - 1, (int)(y * sy));
                        dst.Pixels[y * dstWidth + x] = src.Pixels[py * src.Width + px];
                        continue;
                    }
                    double fx = Math.Max(0, (x + 0.5) * sx - 0.5), fy = Math.Max(0, (y + 0.5) * sy - 0.5);
                    int x0 = Math.Min(src.Width - 1, (int)fx), y0 = Math.Min(src.Height - 1, (int)fy);
                    int x1 = Math.Min(src.Width - 1, x0 + 1), y1 = Math.Min(src.Height - 1, y0 + 1);
                    double ax = fx - x0, ay = fy - y0;
                    int argb = 0;
                    for (int shift = 0; shift < 32; shift += 8)
                    {
                        double top = Channel(src, x0, y0, shift) * (1 - ax) + Channel(src, x1, y0, shift) * ax;
                        double bottom = Channel(src, x0, y1, shift) * (1 - ax) + Channel(src, x1, y1, shift) * ax;
                        argb |= ((int)Math.Round(top * (1 - ay) + bottom * ay) & 0xFF) << shift;
                    }
                    dst.Pixels[y * dstWidth + x] = argb;
                }
            }
            return dst;
        }

        private static int Channel(Bitmap b, int x, int y, int shift) => (b.Pixels[y * b.Width + x] >> shift) & 0xFF;

        public void EraseColor(Color color) => Array.Fill(Pixels, color.ToArgb);

        public int GetPixel(int x, int y) => Pixels[y * Width + x];

        /// <summary>Writes the bitmap to the stream; quality (0-100) only matters for JPEG.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Png)
                Png.Encode(this, stream);
            else
                Jpeg.Encode(this, Math.Clamp(quality, 0, 100), stream);
            return true;
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Decodes a PNG or JPEG image; null when the bytes are not one this can read.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            try
            {
                if (length >= 8 && data[offset] == 0x89 && data[offset + 1] == (byte)'P')
                    return Png.Decode(data, offset, length);
                if (length >= 3 && data[offset] == 0xFF && data[offset + 1] == 0xD8)
                    return Jpeg.Decode(data, offset, length);
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is InvalidDataException || e is EndOfStreamException)
            {
            }
            return null;
        }
    }
}
