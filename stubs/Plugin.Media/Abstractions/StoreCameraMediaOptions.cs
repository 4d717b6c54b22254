// Stand-in for the Xam.Plugin.Media package (not served here): StoreCameraMediaOptions and PhotoSize,
// as set by 009 TakePhotoPage (Directory, Name, PhotoSize = MaxWidthHeight, MaxWidthHeight).
namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// Where a photo is stored (Directory under the pictures folder, file Name) and at which size.
    /// </summary>
    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }

        public string Name { get; set; }

        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;

        /// <summary>
        /// The longest side in pixels, with PhotoSize.MaxWidthHeight.
        /// </summary>
        public int? MaxWidthHeight { get; set; }
    }

    public enum PhotoSize
    {
        Full,
        MaxWidthHeight
    }
}
