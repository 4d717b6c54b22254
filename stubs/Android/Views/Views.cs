// Stand-in for Android.Views of Mono.Android: View, ViewGroup.LayoutParams, Window.
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Color BackgroundColor { get; private set; }
        public bool DrawingCacheEnabled { get; set; }
        public virtual int Width { get; internal set; }
        public virtual int Height { get; internal set; }

        public virtual void SetBackgroundColor(Color color) => BackgroundColor = color;

        /// <summary>
        /// A picture of the view. Nothing is drawn here (the screen is text), so it is a blank
        /// bitmap of the view's size in the background colour, or null when caching is off.
        /// </summary>
        public Bitmap GetDrawingCache(bool autoScale)
        {
            if (!DrawingCacheEnabled || Width <= 0 || Height <= 0)
                return null;
            Bitmap bitmap = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888);
            bitmap.EraseColor(BackgroundColor.A == 0 ? Color.White : BackgroundColor);
            return bitmap;
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    /// <summary>The activity's window; its decor view covers the whole display.</summary>
    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            DecorView = new View(context) { Width = Display.WidthPixels, Height = Display.HeightPixels };
        }

        public View DecorView { get; }
    }

    /// <summary>The display the stand-in reports: a 1080 x 2160 pixel phone at density 3.</summary>
    internal static class Display
    {
        public const int WidthPixels = 1080;
        public const int HeightPixels = 2160;
        public const float Density = 3f;
    }
}
