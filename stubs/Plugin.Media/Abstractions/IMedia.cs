// Stand-in for the Xam.Plugin.Media package (not served here): the camera behind CrossMedia.Current,
// as used by 009 TakePhotoPage and BarcodeScannerPage.
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        Task<bool> Initialize();

        bool IsCameraAvailable { get; }

        bool IsTakePhotoSupported { get; }

        /// <summary>
        /// Takes a photo and stores it as options say; null when no photo was taken.
        /// </summary>
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
    }
}
