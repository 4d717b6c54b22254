// Stand-in for the ZXing.Net.Mobile package (not served here): the camera picture of the stand-in
// scanner is an image file, and this reads it into the grey levels that ZXing.Net decodes
// (`using ZXing.Net.Mobile.Core` in 019 BarcodeScanner). Reads PNG (non-interlaced, any colour type
// and bit depth) and the netpbm formats PGM/PPM (P2, P3, P5, P6).
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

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
        private static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        /// <summary>
        /// Reads a PNG, PGM or PPM file. Throws NotSupportedException for other formats and
        /// InvalidDataException for a damaged file.
        /// </summary>
        public static GrayImage Read(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            if (data.Length >= 8 && StartsWith(data, PngSignature))
                return ReadPng(data);
            if (data.Length >= 2 && data[0] == (byte)'P' && data[1] >= (byte)'2' && data[1] <= (byte)'6' && data[1] != (byte)'4')
                return ReadNetpbm(data);
            throw new NotSupportedException("Only PNG, PGM and PPM pictures can be read: " + path);
        }

        private static bool StartsWith(byte[] data, byte[] prefix)
        {
            for (int i = 0; i < prefix.Length; i++)
                if (data[i] != prefix[i])
                    return false;
            return true;
        }

        private static byte Luminance(int r, int g, int b)
        {
            return (byte)((r * 299 + g * 587 + b * 114 + 500) / 1000);
        }

        /// <summary>
        /// Lays a sample with alpha (all 0..255) over a white background.
        /// </summary>
        private static byte OverWhite(byte value, int alpha)
        {
            return (byte)((value * alpha + 255 * (255 - alpha) + 127) / 255);
        }

        #region PNG

        private static GrayImage ReadPng(byte[] data)
        {
            int width = 0, height = 0, bitDepth = 0, colorType = -1, interlace = 0;
            byte[] palette = null;
            byte[] paletteAlpha = null;
            var idat = new MemoryStream();

            int pos = 8;
            while (pos + 8 <= data.Length)
            {
                int length = ReadInt32BE(data, pos);
                string type = Encoding.ASCII.GetString(data, pos + 4, 4);
                int start = pos + 8;
                if (length < 0 || start + length > data.Length)
                    throw new InvalidDataException("PNG chunk runs past the end of the file");

                switch (type)
                {
                    case "IHDR":
                        width = ReadInt32BE(data, start);
                        height = ReadInt32BE(data, start + 4);
                        bitDepth = data[start + 8];
                        colorType = data[start + 9];
                        interlace = data[start + 12];
                        break;
                    case "PLTE":
                        palette = new byte[length];
                        Array.Copy(data, start, palette, 0, length);
                        break;
                    case "tRNS":
                        if (colorType == 3)
                        {
                            paletteAlpha = new byte[length];
                            Array.Copy(data, start, paletteAlpha, 0, length);
                        }
                        break;
                    case "IDAT":
                        idat.Write(data, start, length);
                        break;
                }
                if (type == "IEND")
                    break;
                pos = start + length + 4; // data and CRC
            }

            if (width <= 0 || height <= 0 || colorType < 0)
                throw new InvalidDataException("PNG without a valid header");
            if (interlace != 0)
                throw new NotSupportedException("Interlaced PNG pictures cannot be read");
            if (colorType == 3 && palette == null)
                throw new InvalidDataException("Palette PNG without a palette");

            int channels;
            switch (colorType)
            {
                case 0: channels = 1; break; // grey
                case 2: channels = 3; break; // RGB
                case 3: channels = 1; break; // palette index
                case 4: channels = 2; break; // grey + alpha
                case 6: channels = 4; break; // RGBA
                default: throw new InvalidDataException("Unknown PNG colour type " + colorType);
            }

            int bitsPerPixel = channels * bitDepth;
            int bytesPerPixel = Math.Max(1, bitsPerPixel / 8);
            int stride = (width * bitsPerPixel + 7) / 8;

            byte[] raw = Inflate(idat.ToArray(), (stride + 1) * height);
            byte[] previous = new byte[stride];
            byte[] current = new byte[stride];
            byte[] pixels = new byte[width * height];

            for (int y = 0; y < height; y++)
            {
                int rowStart = y * (stride + 1);
                int filter = raw[rowStart];
                Array.Copy(raw, rowStart + 1, current, 0, stride);
                Unfilter(filter, current, previous, bytesPerPixel);

                for (int x = 0; x < width; x++)
                    pixels[y * width + x] = PixelLuminance(current, x, colorType, bitDepth, channels, palette, paletteAlpha);

                byte[] swap = previous;
                previous = current;
                current = swap;
            }

            return new GrayImage(pixels, width, height);
        }

        private static int ReadInt32BE(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }

        private static byte[] Inflate(byte[] compressed, int expectedLength)
        {
            var result = new byte[expectedLength];
            using (var zlib = new ZLibStream(new MemoryStream(compressed), CompressionMode.Decompress))
            {
                int read = 0;
                while (read < expectedLength)
                {
                    int n = zlib.Read(result, read, expectedLength - read);
                    if (n == 0)
                        throw new InvalidDataException("PNG image data is shorter than the picture");
                    read += n;
                }
            }
            return result;
        }

        private static void Unfilter(int filter, byte[] row, byte[] previous, int bpp)
        {
            for (int i = 0; i < row.Length; i++)
            {
                int left = i >= bpp ? row[i - bpp] : 0;
                int up = previous[i];
                int upLeft = i >= bpp ? previous[i - bpp] : 0;
                int value;
                switch (filter)
                {
                    case 0: value = row[i]; break;
                    case 1: value = row[i] + left; break;
                    case 2: value = row[i] + up; break;
                    case 3: value = row[i] + ((left + up) >> 1); break;
                    case 4: value = row[i] + Paeth(left, up, upLeft); break;
                    default: throw new InvalidDataException("Unknown PNG filter " + filter);
                }
                row[i] = (byte)value;
            }
        }

        private static int Paeth(int a, int b, int c)
        {
            int p = a + b - c;
            int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            if (pa <= pb && pa <= pc)
                return a;
            return pb <= pc ? b : c;
        }

        /// <summary>
        /// Sample number index of a row, scaled to 0..255 (16-bit samples keep their high byte).
        /// </summary>
        private static int Sample(byte[] row, int index, int bitDepth)
        {
            switch (bitDepth)
            {
                case 8:
                    return row[index];
                case 16:
                    return row[index * 2];
                default:
                    int bitOffset = index * bitDepth;
                    int value = (row[bitOffset / 8] >> (8 - bitDepth - bitOffset % 8)) & ((1 << bitDepth) - 1);
                    return value * 255 / ((1 << bitDepth) - 1);
            }
        }

        private static byte PixelLuminance(byte[] row, int x, int colorType, int bitDepth, int channels, byte[] palette, byte[] paletteAlpha)
        {
            int s = x * channels;
            switch (colorType)
            {
                case 0:
                    return (byte)Sample(row, s, bitDepth);
                case 2:
                    return Luminance(Sample(row, s, bitDepth), Sample(row, s + 1, bitDepth), Sample(row, s + 2, bitDepth));
                case 3:
                    {
                        int bitOffset = x * bitDepth;
                        int index = bitDepth == 8 ? row[x] : (row[bitOffset / 8] >> (8 - bitDepth - bitOffset % 8)) & ((1 << bitDepth) - 1);
                        if (index * 3 + 2 >= palette.Length)
                            throw new InvalidDataException("PNG palette index out of range");
                        byte grey = Luminance(palette[index * 3], palette[index * 3 + 1], palette[index * 3 + 2]);
                        return paletteAlpha != null && index < paletteAlpha.Length ? OverWhite(grey, paletteAlpha[index]) : grey;
                    }
                case 4:
                    return OverWhite((byte)Sample(row, s, bitDepth), Sample(row, s + 1, bitDepth));
                default:
                    return OverWhite(Luminance(Sample(row, s, bitDepth), Sample(row, s + 1, bitDepth), Sample(row, s + 2, bitDepth)), Sample(row, s + 3, bitDepth));
            }
        }

        #endregion

        #region PGM / PPM

        private static GrayImage ReadNetpbm(byte[] data)
        {
            char kind = (char)data[1];
            int pos = 2;
            int width = ReadHeaderNumber(data, ref pos);
            int height = ReadHeaderNumber(data, ref pos);
            int maxValue = ReadHeaderNumber(data, ref pos);
            if (width <= 0 || height <= 0 || maxValue <= 0 || maxValue > 65535)
                throw new InvalidDataException("PGM/PPM header is not valid");

            bool color = kind == '3' || kind == '6';
            bool binary = kind == '5' || kind == '6';
            int samplesPerPixel = color ? 3 : 1;
            int bytesPerSample = maxValue > 255 ? 2 : 1;
            byte[] pixels = new byte[width * height];
            int[] sample = new int[3];

            if (binary)
                pos++; // the single whitespace after the header

            for (int i = 0; i < width * height; i++)
            {
                for (int c = 0; c < samplesPerPixel; c++)
                {
                    int value;
                    if (binary)
                    {
                        if (pos + bytesPerSample > data.Length)
                            throw new InvalidDataException("PGM/PPM data is shorter than the picture");
                        value = bytesPerSample == 2 ? (data[pos] << 8) | data[pos + 1] : data[pos];
                        pos += bytesPerSample;
                    }
                    else
                    {
                        value = ReadHeaderNumber(data, ref pos);
                    }
                    sample[c] = Math.Min(value, maxValue) * 255 / maxValue;
                }
                pixels[i] = color ? Luminance(sample[0], sample[1], sample[2]) : (byte)sample[0];
            }

            return new GrayImage(pixels, width, height);
        }

        /// <summary>
        /// Reads the next decimal number, skipping whitespace and # comments.
        /// </summary>
        private static int ReadHeaderNumber(byte[] data, ref int pos)
        {
            while (pos < data.Length)
            {
                if (data[pos] == (byte)'#')
                {
                    while (pos < data.Length && data[pos] != (byte)'\n')
                        pos++;
                }
                else if (char.IsWhiteSpace((char)data[pos]))
                {
                    pos++;
                }
                else
                {
                    break;
                }
            }

            int start = pos;
            long value = 0;
            while (pos < data.Length && data[pos] >= (byte)'0' && data[pos] <= (byte)'9')
            {
                value = value * 10 + (data[pos] - '0');
                if (value > int.MaxValue)
                    throw new InvalidDataException("PGM/PPM number is too large");
                pos++;
            }
            if (pos == start)
                throw new InvalidDataException("PGM/PPM number expected");
            return (int)value;
        }

        #endregion
    }
}
