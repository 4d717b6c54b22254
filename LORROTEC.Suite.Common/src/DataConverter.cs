/*
 * Converts between typed values and raw byte arrays in both directions: booleans, integers,
 * doubles, terminated text, packed decimal digits and hex text, plus helpers that scale readings
 * linearly and store them as fixed-point integers. Encoders and decoders are built as matching
 * pairs, so bytes from one side are read back by its counterpart; for example, text encoded with
 * ending byte 0 loses that zero again when decoded. Multi-byte numbers go through BitConverter and
 * so follow the machine's byte order. The text and digit conversions catch any failure and rethrow
 * a plain Exception whose message names the method and carries the original message.
 */
using System;

namespace LORROTEC.Suite.Common
{
    /// <summary>
    /// Holds only static members and no fields, so calls share no state and need no particular
    /// order.
    /// </summary>
    public class DataConverter
    {
        /// <summary>
        /// Always returns exactly one byte: 1 for true, and 0 for false from the zero-filled
        /// default array.
        /// </summary>
        public static byte[] GetBytesFromBool(bool ValueInBool)
        {
            var ab = new byte[1];
            if (ValueInBool)
            {
                ab = new byte[] { 1 };
            }
            return ab;
        }
        public static byte[] GetBytesFromByte(byte ValueInByte)
        {
            return new byte[] { ValueInByte };
        }
        public static byte[] GetBytesFromShort(short ValueInShort)
        {
            return BitConverter.GetBytes(ValueInShort);
        }
        public static byte[] GetBytesFromInt(int ValueInInt)
        {
            return BitConverter.GetBytes(ValueInInt);
        }
        /// <summary>
        /// Same as the two-argument overload with no ending byte, so the result is only the encoded
        /// text.
        /// </summary>
        public static byte[] GetBytesFromStringASCII(string ValueInStringASCII)
        {
            return GetBytesFromStringASCII(ValueInStringASCII, null);
        }
        /// <summary>
        /// Despite the ASCII name, the text is encoded as UTF-8, so characters outside ASCII take
        /// several bytes each; with an ending byte one extra slot is appended, e.g. "AB" with 0
        /// gives 41 42 00.
        /// </summary>
        public static byte[] GetBytesFromStringASCII(string ValueInStringASCII, byte? EndingByte)
        {
            try
            {
                var ab = System.Text.Encoding.UTF8.GetBytes(ValueInStringASCII);
                byte[] ba = null;
                if (EndingByte.HasValue)
                {
                    ba = new byte[ab.Length + 1];
                }
                else
                {
                    ba = new byte[ab.Length];
                }
                for (int i = 0; i < ab.Length; i++)
                {
                    ba[i] = ab[i];
                }
                if (EndingByte.HasValue)
                {
                    ba[ba.Length - 1] = EndingByte.Value;
                }
                return ba;
            }
            catch (Exception ex)
            {
                // A null string also ends here, because the encoding call throws and that error is
                // rewrapped.
                throw new Exception($"Error in DataConverter.GetBytesFromStringASCII: {ex.Message}");
            }
        }
        /// <summary>
        /// Packs two decimal digits per byte, first digit in the high nibble; an odd length pads
        /// the last low nibble with 15, e.g. "123" gives 0x12, 0x3F, and an empty string gives an
        /// empty array.
        /// </summary>
        public static byte[] GetBytesFromStringBCD(string ValueInStringBCD)
        {
            try
            {
                var ba = new byte[(int)Math.Ceiling(ValueInStringBCD.Length / 2d)];
                for (int i = 0; i < ba.Length; i++)
                {
                    // Each character is parsed on its own, so any non-digit makes the parse throw
                    // and the whole call fails through the catch below.
                    int a = int.Parse(ValueInStringBCD.Substring(i * 2, 1));
                    int b = 15;
                    if (ValueInStringBCD.Length > (i * 2 + 1))
                    {
                        b = int.Parse(ValueInStringBCD.Substring(i * 2 + 1, 1));
                    }
                    ba[i] = Convert.ToByte(a * 16 + b);
                }
                return ba;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error in DataConverter.GetBytesFromStringBCD: {ex.Message}");
            }
        }

        /// <summary>
        /// Any nonzero byte counts as true, not only the 1 that GetBytesFromBool writes.
        /// </summary>
        public static bool GetBoolFromByte(byte ValueInByte)
        {
            if (ValueInByte == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The array length selects the width: one byte is read unsigned, two bytes as unsigned
        /// 16-bit (FF FF gives 65535), four bytes as signed 32-bit; any other length throws.
        /// </summary>
        public static int GetIntFromBytes(byte[] ValueInBytes)
        {
            switch (ValueInBytes.Length)
            {
                case 1:
                    return ValueInBytes[0];
                case 2:
                    return BitConverter.ToUInt16(ValueInBytes, 0);
                case 4:
                    return BitConverter.ToInt32(ValueInBytes, 0);
            }
            throw new Exception($"Error in DataConverter.GetIntFromBytes.");
        }
        /// <summary>
        /// Reads the first eight bytes, so shorter arrays make BitConverter throw.
        /// </summary>
        public static double GetDoubleFromBytes(byte[] ValueInBytes)
        {
            return BitConverter.ToDouble(ValueInBytes, 0);
        }
        /// <summary>
        /// Drops a single trailing zero byte before decoding as UTF-8, undoing an ending byte of 0;
        /// a one-byte array is kept whole, so {0} decodes to a one-character string.
        /// </summary>
        public static string GetStringASCIIFromBytes(byte[] ValueInBytes)
        {
            try
            {
                var encoding = System.Text.Encoding.UTF8;
                var ba = new byte[] { };
                if (ValueInBytes.Length > 1 && ValueInBytes[ValueInBytes.Length - 1] == 0)
                {
                    ba = new byte[ValueInBytes.Length - 1];
                }
                else
                {
                    ba = new byte[ValueInBytes.Length];
                }
                Buffer.BlockCopy(ValueInBytes, 0, ba, 0, ba.Length);
                return encoding.GetString(ba, 0, ba.Length);
            }
            catch (Exception ex)
            {
                throw new Exception($"Error in DataConverter.GetStringASCIIFromBytes: {ex.Message}");
            }
        }
        /// <summary>
        /// Reverses the packed-digit encoding: each byte yields its high nibble then its low nibble
        /// as digits, and a low nibble of 15 yields only the high digit, e.g. 0x12, 0x3F gives
        /// "123". This check runs on every byte, not only the last.
        /// </summary>
        public static string GetStringBCDFromBytes(byte[] ValueInBytes)
        {
            try
            {
                var res = "";
                for (int i = 0; i < ValueInBytes.Length; i++)
                {
                    var high = ValueInBytes[i] / 16;
                    var low = ValueInBytes[i] % 16;
                    if (low != 15)
                    {
                        res += $"{high.ToString()}{low.ToString()}";
                        continue;
                    }
                    res += high.ToString();
                }
                return res;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error in DataConverter.GetStringBCDFromBytes: {ex.Message}");
            }
        }
        /// <summary>
        /// Writes each byte as two uppercase hex digits with no separator, e.g. 0x0A, 0xFF gives
        /// "0AFF".
        /// </summary>
        public static string GetStringHexFromBytes(byte[] ValueInBytes)
        {
            try
            {
                var sb = new System.Text.StringBuilder();
                foreach (byte b in ValueInBytes)
                {
                    sb.Append(Convert.ToString(b, 16).PadLeft(2, '0').ToUpper());
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception($"Error in DataConverter.GetStringHexFromBytes: {ex.Message}");
            }
        }
        #region extra
        /// <summary>
        /// Reads only the first byte as sign and magnitude: bit 7 marks a negative value and the
        /// low seven bits give its size, so 0x85 gives -5, 0x05 gives 5 and 0x80 gives 0. The
        /// result is a boxed short.
        /// </summary>
        public static object AlevelTemperature(byte[] bytes)
        {
            short temperature = -1;
            if ((bytes[0] & 0x80) == 0x80)
            {
                temperature *= (short)((bytes[0] & 0x7F));
            }
            else
            {
                temperature = (short)bytes[0];
            }
            return temperature;
        }
        /// <summary>
        /// Computes value times slope plus bias in double, then casts back to the value's own boxed
        /// type, so integer results are truncated toward zero; for example, int 7 with slope 0.5
        /// and bias 0 gives 3. Types not listed, and null, are returned unchanged.
        /// </summary>
        public static object CalculateSlopeBiasScaling(object value, double slope, double bias)
        {
            if (value is double)
            {
                return ((double)value * slope) + bias;
            }
            if (value is float)
            {
                return (float)(((float)value * slope) + bias);
            }
            if (value is long)
            {
                return (long)(((long)value * slope) + bias);
            }
            if (value is ulong)
            {
                return (ulong)(((ulong)value * slope) + bias);
            }
            if (value is int)
            {
                return (int)(((int)value * slope) + bias);
            }
            if (value is uint)
            {
                return (uint)(((uint)value * slope) + bias);
            }
            if (value is short)
            {
                return (short)(((short)value * slope) + bias);
            }
            if (value is ushort)
            {
                return (ushort)(((ushort)value * slope) + bias);
            }
            if (value is char)
            {
                return (char)(((char)value * slope) + bias);
            }
            if (value is byte)
            {
                return (byte)(((byte)value * slope) + bias);
            }
            return value;
        }
        /// <summary>
        /// Each encoder multiplies by a power of ten, rounds and stores the integer; the matching
        /// decoder divides it back out. For example, Short10 turns 12.34 into 123 and decodes that
        /// as 12.3. Because Math.Round sends midpoints to the even neighbour, 0.25 with multiplier
        /// 10 stores 2, not 3.
        /// </summary>
        public static class FixedPointConverter
        {
            /// <summary>
            /// Overloads differ only by parameter type, so passing a byte[] picks the decoding
            /// overload instead of this encoder.
            /// </summary>
            public static byte[] Short10(object v) => Short(v, 10);
            public static byte[] Short100(object v) => Short(v, 100);
            public static byte[] Short1000(object v) => Short(v, 1000);
            public static byte[] Short(object v, int multiplier)
            {
                return BitConverter.GetBytes((short)(Math.Round(Convert.ToDouble(v) * multiplier)));
            }
            public static object Short10(byte[] b) => Short(b, 10);
            public static object Short100(byte[] b) => Short(b, 100);
            public static object Short1000(byte[] b) => Short(b, 1000);
            public static object Short(byte[] b, int multiplier)
            {
                // Reads the first two bytes as a signed 16-bit integer before dividing, so the
                // quotient is always returned as a boxed double.
                return ((double)BitConverter.ToInt16(b, 0)) / multiplier;
            }

            #region ushort
            public static byte[] Ushort10(object v) => Ushort(v, 10);
            public static byte[] Ushort100(object v) => Ushort(v, 100);
            public static byte[] Ushort1000(object v) => Ushort(v, 1000);
            public static byte[] Ushort(object v, int multiplier)
            {
                // Same scheme as Short, but the rounded value is stored as an unsigned 16-bit
                // integer.
                return BitConverter.GetBytes((ushort)(Math.Round(Convert.ToDouble(v) * multiplier)));
            }
            public static object Ushort10(byte[] b) => Ushort(b, 10);
            public static object Ushort100(byte[] b) => Ushort(b, 100);
            public static object Ushort1000(byte[] b) => Ushort(b, 1000);
            public static object Ushort(byte[] b, int multiplier)
            {
                // Reads the first two bytes as unsigned, so FF FF with multiplier 10 gives 6553.5.
                return ((double)BitConverter.ToUInt16(b, 0) / multiplier);

            }
            #endregion

            #region int
            public static byte[] Int10(object v) => Int(v, 10);
            public static byte[] Int100(object v) => Int(v, 100);
            public static byte[] Int1000(object v) => Int(v, 1000);
            public static byte[] Int(object v, int multiplier)
            {
                // Uses four bytes, which allows a far larger range than the 16-bit forms for the
                // same multiplier.
                return BitConverter.GetBytes((int)(Math.Round(Convert.ToDouble(v) * multiplier)));
            }
            public static object Int10(byte[] b) => Int(b, 10);
            public static object Int100(byte[] b) => Int(b, 100);
            public static object Int1000(byte[] b) => Int(b, 1000);
            public static object Int(byte[] b, int multiplier)
            {
                // Reads the first four bytes as a signed 32-bit integer before dividing by the
                // multiplier.
                return ((double)BitConverter.ToInt32(b, 0) / multiplier);
            }
            #endregion

            #region uint
            public static byte[] UInt10(object v) => UInt(v, 10);
            public static byte[] UInt100(object v) => UInt(v, 100);
            public static byte[] UInt1000(object v) => UInt(v, 1000);
            public static byte[] UInt(object v, int multiplier)
            {
                // Stores the rounded value as an unsigned 32-bit integer in four bytes.
                return BitConverter.GetBytes((uint)(Math.Round(Convert.ToDouble(v) * multiplier)));
            }
            public static object UInt10(byte[] b) => UInt(b, 10);
            public static object UInt100(byte[] b) => UInt(b, 100);
            public static object UInt1000(byte[] b) => UInt(b, 1000);
            public static object UInt(byte[] b, int multiplier)
            {
                // Reads the first four bytes as unsigned, then divides by the multiplier,
                // returning a boxed double.
                return ((double)BitConverter.ToUInt32(b, 0) / multiplier);
            }
            #endregion

        }
        #endregion
    }
}
