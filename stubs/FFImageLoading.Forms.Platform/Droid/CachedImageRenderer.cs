// Stand-in for the FFImageLoading.Forms package (not served here): FFImageLoading.Forms.Droid
// CachedImageRenderer.Init, called by 019 MainActivity.OnCreate before Forms.Init.
namespace FFImageLoading.Forms.Droid
{
    /// <summary>
    /// Draws CachedImage on the platform. Here CachedImage is an Image, so it is drawn as one; Init
    /// only records that the renderer was set up.
    /// </summary>
    public class CachedImageRenderer
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(bool? enableFastRenderer)
        {
            IsInitialized = true;
        }
    }
}
