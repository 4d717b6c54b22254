// Part of the Android.Graphics stand-in: baseline JPEG reading (Huffman, 1 or 3 components, any
// sampling, restart markers; not progressive) and writing (YCbCr 4:4:4, standard tables scaled by
// quality as libjpeg does).
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Graphics
{
    internal static class Jpeg
    {
        /// <summary>Natural (row-major) index of each zigzag position.</summary>
        private static readonly int[] ZigZag = MakeZigZag();
        private static readonly double[,] Cos = MakeCos();

        private static readonly byte[] LumQuant =
        {
            16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56,
            14, 17, 22, 29, 51, 87, 80, 62, 18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92,
            49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99,
        };
        private static readonly byte[] ChromQuant = MakeChromQuant();

        private static readonly byte[] DcLumBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
        private static readonly byte[] DcChromBits = { 0, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };
        private static readonly byte[] DcValues = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        private static readonly byte[] AcLumBits = { 0, 2, 1, 3, 3, 2, 4, 3, 5, 5, 4, 4, 0, 0, 1, 0x7d };
        private static readonly byte[] AcLumValues = AcValues(new byte[]
        {
            0x01, 0x02, 0x03, 0x00, 0x04, 0x11, 0x05, 0x12, 0x21, 0x31, 0x41, 0x06, 0x13, 0x51, 0x61, 0x07,
            0x22, 0x71, 0x14, 0x32, 0x81, 0x91, 0xa1, 0x08, 0x23, 0x42, 0xb1, 0xc1, 0x15, 0x52, 0xd1, 0xf0,
            0x24, 0x33, 0x62, 0x72, 0x82, 0x09, 0x0a, 0x16, 0x17, 0x18, 0x19, 0x1a, 0x25, 0x26, 0x27, 0x28,
            0x29, 0x2a, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a,
        }, 0x43, new byte[] { 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89, 0x8a }, 0x92, 0xe1, 0xf1);
        private static readonly byte[] AcChromBits = { 0, 2, 1, 2, 4, 4, 3, 4, 7, 5, 4, 4, 0, 1, 2, 0x77 };
        private static readonly byte[] AcChromValues = AcValues(new byte[]
        {
            0x00, 0x01, 0x02, 0x03, 0x11, 0x04, 0x05, 0x21, 0x31, 0x06, 0x12, 0x41, 0x51, 0x07, 0x61, 0x71,
            0x13, 0x22, 0x32, 0x81, 0x08, 0x14, 0x42, 0x91, 0xa1, 0xb1, 0xc1, 0x09, 0x23, 0x33, 0x52, 0xf0,
            0x15, 0x62, 0x72, 0xd1, 0x0a, 0x16, 0x24, 0x34, 0xe1, 0x25, 0xf1, 0x17, 0x18, 0x19, 0x1a, 0x26,
            0x27, 0x28, 0x29, 0x2a, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a,
        }, 0x43, new byte[] { 0x82, 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89, 0x8a }, 0x92, 0xe2, 0xf2);

        private static int[] MakeZigZag()
        {
            var order = new int[64];
            int i = 0;
            for (int s = 0; s < 15; s++)
            {
                for (int k = 0; k <= s; k++)
                {
                    int row = s % 2 == 0 ? s - k : k, col = s - row;
                    if (row < 8 && col < 8)
                        order[i++] = row * 8 + col;
                }
            }
            return order;
        }

        private static double[,] MakeCos()
        {
            var c = new double[8, 8];
            for (int x = 0; x < 8; x++)
                for (int u = 0; u < 8; u++)
                    c[x, u] = (u == 0 ? Math.Sqrt(0.5) : 1) * Math.Cos((2 * x + 1) * u * Math.PI / 16) / 2;
            return c;
        }

        private static byte[] MakeChromQuant()
        {
            var q = new byte[64];
            Array.Fill(q, (byte)99);
            byte[] corner = { 17, 18, 24, 47, 18, 21, 26, 66, 24, 26, 56, 99, 47, 66, 99, 99 };
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    q[r * 8 + c] = corner[r * 4 + c];
            return q;
        }

        /// <summary>
        /// The standard AC symbol lists: an irregular start, then runs of symbols whose low nibbles
        /// go 3..a (or from the given list), for high nibbles from <paramref name="from"/> on.
        /// </summary>
        private static byte[] AcValues(byte[] start, int from, byte[] eightRow, int nineFrom, int eFrom, int fFrom)
        {
            var v = new List<byte>(start);
            for (int hi = from >> 4; hi <= 0xf; hi++)
            {
                int lo = hi == 8 ? eightRow[0] & 0xf : hi == 9 ? nineFrom & 0xf : hi == 0xe ? eFrom & 0xf : hi == 0xf ? fFrom & 0xf : from & 0xf;
                if (hi >= 0xa && hi <= 0xd)
                    lo = 2;
                for (; lo <= 0xa; lo++)
                    v.Add((byte)(hi << 4 | lo));
            }
            return v.ToArray();
        }

        // ---------------------------------------------------------------- reading

        private sealed class Huffman
        {
            public readonly Dictionary<(int length, int code), byte> Codes = new Dictionary<(int, int), byte>();

            public Huffman(byte[] bits, byte[] values)
            {
                int code = 0, k = 0;
                for (int len = 1; len <= 16; len++)
                {
                    for (int i = 0; i < bits[len - 1]; i++)
                        Codes[(len, code++)] = values[k++];
                    code <<= 1;
                }
            }
        }

        private sealed class Component
        {
            public int Id, H, V, Tq, Td, Ta, Pred, BlocksW, BlocksH;
            public byte[] Plane;
        }

        private sealed class BitReader
        {
            private readonly byte[] d;
            private readonly int end;
            public int Pos;
            private int bits, count;

            public BitReader(byte[] d, int pos, int end)
            {
                this.d = d;
                Pos = pos;
                this.end = end;
            }

            public int Bit()
            {
                if (count == 0)
                {
                    int b = Pos < end ? d[Pos++] : 0;
                    if (b == 0xFF)
                    {
                        int next = Pos < end ? d[Pos] : 0;
                        if (next == 0)
                            Pos++;
                        else
                            b = 0; // a marker: pad with zeros, as decoders do
                        if (next != 0)
                            Pos--;
                    }
                    bits = b;
                    count = 8;
                }
                count--;
                return (bits >> count) & 1;
            }

            public int Receive(int n)
            {
                int v = 0;
                for (int i = 0; i < n; i++)
                    v = (v << 1) | Bit();
                return v;
            }

            public byte Decode(Huffman h)
            {
                int code = 0;
                for (int len = 1; len <= 16; len++)
                {
                    code = (code << 1) | Bit();
                    if (h.Codes.TryGetValue((len, code), out byte value))
                        return value;
                }
                throw new InvalidDataException("bad Huffman code");
            }

            /// <summary>Drops the rest of the byte and skips a restart marker.</summary>
            public void Restart()
            {
                count = 0;
                while (Pos + 1 < end && !(d[Pos] == 0xFF && d[Pos + 1] >= 0xD0 && d[Pos + 1] <= 0xD7))
                    Pos++;
                Pos += 2;
            }
        }

        private static int Extend(int v, int n) => n == 0 ? 0 : v < (1 << (n - 1)) ? v - (1 << n) + 1 : v;

        public static Bitmap Decode(byte[] d, int offset, int length)
        {
            int end = offset + length, pos = offset + 2;
            var quant = new int[4][];
            var dc = new Huffman[4];
            var ac = new Huffman[4];
            var comps = new List<Component>();
            int width = 0, height = 0, restart = 0, hMax = 1, vMax = 1;
            while (pos + 4 <= end)
            {
                if (d[pos] != 0xFF)
                {
                    pos++;
                    continue;
                }
                int marker = d[pos + 1];
                if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7) || marker == 0xFF)
                {
                    pos += marker == 0xFF ? 1 : 2;
                    continue;
                }
                if (marker == 0xD9)
                    break;
                int len = (d[pos + 2] << 8) | d[pos + 3], body = pos + 4, segEnd = pos + 2 + len;
                switch (marker)
                {
                    case 0xDB:
                        for (int p = body; p < segEnd;)
                        {
                            int pq = d[p] >> 4, tq = d[p] & 15;
                            p++;
                            var q = new int[64];
                            for (int k = 0; k < 64; k++)
                            {
                                q[ZigZag[k]] = pq == 0 ? d[p] : (d[p] << 8) | d[p + 1];
                                p += pq == 0 ? 1 : 2;
                            }
                            quant[tq] = q;
                        }
                        break;
                    case 0xC4:
                        for (int p = body; p < segEnd;)
                        {
                            int tc = d[p] >> 4, th = d[p] & 15;
                            byte[] bits = d.AsSpan(p + 1, 16).ToArray();
                            int n = 0;
                            foreach (byte b in bits)
                                n += b;
                            var h = new Huffman(bits, d.AsSpan(p + 17, n).ToArray());
                            if (tc == 0) dc[th] = h; else ac[th] = h;
                            p += 17 + n;
                        }
                        break;
                    case 0xDD:
                        restart = (d[body] << 8) | d[body + 1];
                        break;
                    case 0xC0:
                    case 0xC1:
                        height = (d[body + 1] << 8) | d[body + 2];
                        width = (d[body + 3] << 8) | d[body + 4];
                        for (int i = 0, p = body + 6; i < d[body + 5]; i++, p += 3)
                            comps.Add(new Component { Id = d[p], H = d[p + 1] >> 4, V = d[p + 1] & 15, Tq = d[p + 2] });
                        if (comps.Count != 1 && comps.Count != 3)
                            throw new InvalidDataException("unsupported component count");
                        foreach (var c in comps)
                        {
                            hMax = Math.Max(hMax, c.H);
                            vMax = Math.Max(vMax, c.V);
                        }
                        int mcusX = (width + 8 * hMax - 1) / (8 * hMax), mcusY = (height + 8 * vMax - 1) / (8 * vMax);
                        foreach (var c in comps)
                        {
                            c.BlocksW = mcusX * c.H;
                            c.BlocksH = mcusY * c.V;
                            c.Plane = new byte[c.BlocksW * 8 * c.BlocksH * 8];
                        }
                        break;
                    case 0xC2:
                    case 0xC3:
                    case 0xC5: case 0xC6: case 0xC7: case 0xC9: case 0xCA: case 0xCB: case 0xCD: case 0xCE: case 0xCF:
                        throw new InvalidDataException("only baseline JPEG is read");
                    case 0xDA:
                        var scan = new List<Component>();
                        for (int i = 0, p = body + 1; i < d[body]; i++, p += 2)
                        {
                            var c = comps.Find(x => x.Id == d[p]);
                            c.Td = d[p + 1] >> 4;
                            c.Ta = d[p + 1] & 15;
                            c.Pred = 0;
                            scan.Add(c);
                        }
                        segEnd = ReadScan(d, segEnd, end, scan, quant, dc, ac, restart, width, height, hMax, vMax);
                        break;
                }
                pos = segEnd;
            }
            if (width == 0 || comps.Count == 0)
                return null;

            var bitmap = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int Sample(Component c) => c.Plane[(y * c.V / vMax) * c.BlocksW * 8 + x * c.H / hMax];
                    int r, g, b;
                    if (comps.Count == 1)
                    {
                        r = g = b = Sample(comps[0]);
                    }
                    else
                    {
                        double yy = Sample(comps[0]), cb = Sample(comps[1]) - 128, cr = Sample(comps[2]) - 128;
                        r = Clamp(yy + 1.402 * cr);
                        g = Clamp(yy - 0.344136 * cb - 0.714136 * cr);
                        b = Clamp(yy + 1.772 * cb);
                    }
                    bitmap.Pixels[y * width + x] = unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b;
                }
            }
            return bitmap;
        }

        private static int Clamp(double v) => v < 0 ? 0 : v > 255 ? 255 : (int)Math.Round(v);

        private static int ReadScan(byte[] d, int pos, int end, List<Component> scan, int[][] quant, Huffman[] dc, Huffman[] ac,
            int restart, int width, int height, int hMax, int vMax)
        {
            var reader = new BitReader(d, pos, end);
            var block = new int[64];
            int mcusX, mcusY;
            if (scan.Count == 1)
            {
                var c = scan[0];
                mcusX = ((width * c.H + hMax - 1) / hMax + 7) / 8;
                mcusY = ((height * c.V + vMax - 1) / vMax + 7) / 8;
            }
            else
            {
                mcusX = (width + 8 * hMax - 1) / (8 * hMax);
                mcusY = (height + 8 * vMax - 1) / (8 * vMax);
            }
            int done = 0;
            for (int my = 0; my < mcusY; my++)
            {
                for (int mx = 0; mx < mcusX; mx++)
                {
                    if (restart > 0 && done > 0 && done % restart == 0)
                    {
                        reader.Restart();
                        foreach (var c in scan)
                            c.Pred = 0;
                    }
                    foreach (var c in scan)
                    {
                        int h = scan.Count == 1 ? 1 : c.H, v = scan.Count == 1 ? 1 : c.V;
                        for (int by = 0; by < v; by++)
                        {
                            for (int bx = 0; bx < h; bx++)
                            {
                                Array.Clear(block);
                                int t = reader.Decode(dc[c.Td]);
                                c.Pred += Extend(reader.Receive(t), t);
                                block[0] = c.Pred * quant[c.Tq][0];
                                for (int k = 1; k < 64;)
                                {
                                    int rs = reader.Decode(ac[c.Ta]), r = rs >> 4, s = rs & 15;
                                    if (s == 0)
                                    {
                                        if (r != 15)
                                            break;
                                        k += 16;
                                        continue;
                                    }
                                    k += r;
                                    if (k > 63)
                                        break;
                                    block[ZigZag[k]] = Extend(reader.Receive(s), s) * quant[c.Tq][ZigZag[k]];
                                    k++;
                                }
                                InverseDct(block, c, (mx * h + bx) * 8, (my * v + by) * 8);
                            }
                        }
                    }
                    done++;
                }
            }
            // The scan ends at the next marker.
            int p = reader.Pos;
            while (p + 1 < end && !(d[p] == 0xFF && d[p + 1] != 0 && !(d[p + 1] >= 0xD0 && d[p + 1] <= 0xD7)))
                p++;
            return p;
        }

        private static void InverseDct(int[] block, Component c, int px, int py)
        {
            if (px >= c.BlocksW * 8 || py >= c.BlocksH * 8)
                return;
            var tmp = new double[64];
            for (int y = 0; y < 8; y++)
                for (int u = 0; u < 8; u++)
                {
                    double s = 0;
                    for (int v = 0; v < 8; v++)
                        s += Cos[y, v] * block[v * 8 + u];
                    tmp[y * 8 + u] = s;
                }
            int stride = c.BlocksW * 8;
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 8; x++)
                {
                    double s = 0;
                    for (int u = 0; u < 8; u++)
                        s += Cos[x, u] * tmp[y * 8 + u];
                    c.Plane[(py + y) * stride + px + x] = (byte)Clamp(s + 128);
                }
        }

        // ---------------------------------------------------------------- writing

        private sealed class BitWriter
        {
            private readonly Stream s;
            private int bits, count;

            public BitWriter(Stream s)
            {
                this.s = s;
            }

            public void Write(int code, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                {
                    bits = (bits << 1) | ((code >> i) & 1);
                    if (++count == 8)
                    {
                        s.WriteByte((byte)bits);
                        if (bits == 0xFF)
                            s.WriteByte(0);
                        bits = count = 0;
                    }
                }
            }

            public void Flush()
            {
                while (count != 0)
                    Write(1, 1);
            }
        }

        private static (int code, int length)[] Codes(byte[] bits, byte[] values)
        {
            var table = new (int, int)[256];
            int code = 0, k = 0;
            for (int len = 1; len <= 16; len++)
            {
                for (int i = 0; i < bits[len - 1]; i++)
                    table[values[k++]] = (code++, len);
                code <<= 1;
            }
            return table;
        }

        private static int[] Scaled(byte[] table, int quality)
        {
            int scale = quality < 50 ? 5000 / Math.Max(1, quality) : 200 - quality * 2;
            var q = new int[64];
            for (int i = 0; i < 64; i++)
                q[i] = Math.Clamp((table[i] * scale + 50) / 100, 1, 255);
            return q;
        }

        public static void Encode(Bitmap bitmap, int quality, Stream stream)
        {
            int[] lq = Scaled(LumQuant, quality), cq = Scaled(ChromQuant, quality);
            var head = new MemoryStream();
            void Marker(int m, byte[] body)
            {
                head.WriteByte(0xFF);
                head.WriteByte((byte)m);
                head.WriteByte((byte)((body.Length + 2) >> 8));
                head.WriteByte((byte)(body.Length + 2));
                head.Write(body);
            }
            head.WriteByte(0xFF);
            head.WriteByte(0xD8);
            Marker(0xE0, new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
            var dqt = new List<byte>();
            foreach (var (id, q) in new[] { (0, lq), (1, cq) })
            {
                dqt.Add((byte)id);
                for (int k = 0; k < 64; k++)
                    dqt.Add((byte)q[ZigZag[k]]);
            }
            Marker(0xDB, dqt.ToArray());
            Marker(0xC0, new byte[]
            {
                8, (byte)(bitmap.Height >> 8), (byte)bitmap.Height, (byte)(bitmap.Width >> 8), (byte)bitmap.Width, 3,
                1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1,
            });
            var dht = new List<byte>();
            foreach (var (cls, bits, values) in new[] { (0x00, DcLumBits, DcValues), (0x10, AcLumBits, AcLumValues), (0x01, DcChromBits, DcValues), (0x11, AcChromBits, AcChromValues) })
            {
                dht.Add((byte)cls);
                dht.AddRange(bits);
                dht.AddRange(values);
            }
            Marker(0xC4, dht.ToArray());
            Marker(0xDA, new byte[] { 3, 1, 0x00, 2, 0x11, 3, 0x11, 0, 63, 0 });
            stream.Write(head.ToArray());

            var dcCodes = new[] { Codes(DcLumBits, DcValues), Codes(DcChromBits, DcValues) };
            var acCodes = new[] { Codes(AcLumBits, AcLumValues), Codes(AcChromBits, AcChromValues) };
            var writer = new BitWriter(stream);
            var preds = new int[3];
            var planes = new double[3][];
            for (int i = 0; i < 3; i++)
                planes[i] = new double[64];
            for (int by = 0; by < bitmap.Height; by += 8)
            {
                for (int bx = 0; bx < bitmap.Width; bx += 8)
                {
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 8; x++)
                        {
                            int p = bitmap.Pixels[Math.Min(by + y, bitmap.Height - 1) * bitmap.Width + Math.Min(bx + x, bitmap.Width - 1)];
                            double r = (p >> 16) & 0xFF, g = (p >> 8) & 0xFF, b = p & 0xFF;
                            planes[0][y * 8 + x] = 0.299 * r + 0.587 * g + 0.114 * b - 128;
                            planes[1][y * 8 + x] = -0.168736 * r - 0.331264 * g + 0.5 * b;
                            planes[2][y * 8 + x] = 0.5 * r - 0.418688 * g - 0.081312 * b;
                        }
                    for (int c = 0; c < 3; c++)
                        EncodeBlock(writer, planes[c], c == 0 ? lq : cq, ref preds[c], dcCodes[c == 0 ? 0 : 1], acCodes[c == 0 ? 0 : 1]);
                }
            }
            writer.Flush();
            stream.WriteByte(0xFF);
            stream.WriteByte(0xD9);
        }

        private static void EncodeBlock(BitWriter w, double[] pixels, int[] q, ref int pred, (int code, int length)[] dc, (int code, int length)[] ac)
        {
            var coef = new int[64];
            for (int v = 0; v < 8; v++)
                for (int u = 0; u < 8; u++)
                {
                    double s = 0;
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 8; x++)
                            s += pixels[y * 8 + x] * Cos[x, u] * Cos[y, v];
                    coef[v * 8 + u] = (int)Math.Round(s / q[v * 8 + u]);
                }
            int diff = coef[0] - pred;
            pred = coef[0];
            int size = Size(diff);
            w.Write(dc[size].code, dc[size].length);
            w.Write(diff < 0 ? diff + (1 << size) - 1 : diff, size);
            int run = 0;
            for (int k = 1; k < 64; k++)
            {
                int value = coef[ZigZag[k]];
                if (value == 0)
                {
                    run++;
                    continue;
                }
                while (run > 15)
                {
                    w.Write(ac[0xF0].code, ac[0xF0].length);
                    run -= 16;
                }
                size = Size(value);
                w.Write(ac[(run << 4) | size].code, ac[(run << 4) | size].length);
                w.Write(value < 0 ? value + (1 << size) - 1 : value, size);
                run = 0;
            }
            if (run > 0)
                w.Write(ac[0].code, ac[0].length);
        }

        private static int Size(int v)
        {
            v = Math.Abs(v);
            int n = 0;
            while (v > 0)
            {
                n++;
                v >>= 1;
            }
            return n;
        }
    }
}
