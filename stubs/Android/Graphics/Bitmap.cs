// Stand-in for Android.Graphics.Bitmap and BitmapFactory of Mono.Android: the pixels are a SkiaSharp
// bitmap; SkiaSharp decodes, scales and writes PNG and JPEG.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        private readonly SKBitmap pixels;

        internal Bitmap(SKBitmap pixels)
        {
            this.pixels = pixels;
        }

        public int Width => pixels.Width;
        public int Height => pixels.Height;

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
            return new Bitmap(new SKBitmap(width, height));
        }

        /// <summary>
        /// A copy scaled to the given size; with filter the colours are blended (bilinear), without
        /// it the nearest pixel is taken.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth <= 0 || dstHeight <= 0)
                throw new ArgumentException("width and height must be > 0");
            var sampling = new SKSamplingOptions(filter ? SKFilterMode.Linear : SKFilterMode.Nearest);
            return new Bitmap(src.pixels.Resize(src.pixels.Info.WithSize(dstWidth, dstHeight), sampling));
        }

        public void EraseColor(Color color) => pixels.Erase(new SKColor((uint)color.ToArgb));

        /// <summary>Writes the bitmap to the stream; quality (0-100) only matters for JPEG.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var encoding = format == CompressFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg;
            return pixels.Encode(stream, encoding, Math.Clamp(quality, 0, 100));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                pixels.Dispose();
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Decodes a picture (PNG, JPEG, ...); null when the bytes are not one SkiaSharp can read.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            using SKData bytes = SKData.CreateCopy(new ReadOnlySpan<byte>(data, offset, length));
            using SKCodec codec = SKCodec.Create(bytes);
            return codec == null ? null : new Bitmap(SKBitmap.Decode(codec));
        }
    }
}
