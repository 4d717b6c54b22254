// Stand-in for Android.Graphics.Color of Mono.Android.
namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            ToArgb = argb;
        }

        public Color(byte r, byte g, byte b, byte a = 255) : this((a << 24) | (r << 16) | (g << 8) | b) { }

        /// <summary>
        /// ToArgb is a property here, unlike Mono.Android, where it is a method.
        /// </summary>
        public int ToArgb { get; }
        public byte A => (byte)(ToArgb >> 24);
        public byte R => (byte)(ToArgb >> 16);
        public byte G => (byte)(ToArgb >> 8);
        public byte B => (byte)ToArgb;

        public static Color Transparent => new Color(0);
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Black => new Color(unchecked((int)0xFF000000));
    }
}
