// Stand-in for the ZXing.Net.Mobile package (not served here): the camera picture of the stand-in
// scanner is an image file, and this reads it into the grey levels that ZXing.Net decodes
// (`using ZXing.Net.Mobile.Core` in 019 BarcodeScanner). SkiaSharp decodes the picture (PNG, JPEG, ...)
// and draws it over white into one grey byte a pixel.
using System;
using SkiaSharp;

namespace ZXing.Net.Mobile.Core
{
    /// <summary>
    /// An image as one byte of luminance per pixel (0 black .. 255 white), row by row.
    /// </summary>
    public class GrayImage
    {
        public GrayImage(byte[] pixels, int width, int height)
        {
            Pixels = pixels;
            Width = width;
            Height = height;
        }

        public byte[] Pixels { get; }

        public int Width { get; }

        public int Height { get; }
    }

    public static class ImageFileReader
    {
        /// <summary>
        /// Reads a picture file. Throws NotSupportedException for one SkiaSharp cannot decode.
        /// </summary>
        public static GrayImage Read(string path)
        {
            using SKCodec codec = SKCodec.Create(path) ?? throw new NotSupportedException("Not a picture that can be read: " + path);
            using SKBitmap picture = SKBitmap.Decode(codec);
            using var grey = new SKBitmap(new SKImageInfo(picture.Width, picture.Height, SKColorType.Gray8, SKAlphaType.Opaque));
            using (var canvas = new SKCanvas(grey))
            {
                canvas.Clear(SKColors.White);
                canvas.DrawBitmap(picture, 0, 0);
            }
            return new GrayImage(grey.Bytes, grey.Width, grey.Height);
        }
    }
}
