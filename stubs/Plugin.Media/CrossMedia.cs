// Stand-in for the Xam.Plugin.Media package (not served here): CrossMedia.Current, the camera of
// 009 TakePhotoPage (Initialize, IsCameraAvailable, IsTakePhotoSupported, TakePhotoAsync) and
// BarcodeScannerPage (IsCameraAvailable, IsTakePhotoSupported).
// The camera "takes" the picture file named by the setting LORROTEC_CAMERA_PHOTO (a path): the file is
// copied to ~/sdcard/Pictures/<Directory>/<Name> (the Android stand-in's external storage, in the user's
// home, so runs with their own homes never share copies) and handed on as a MediaFile. Without the setting, or when
// the file does not exist, no photo is taken (as when the user closes the camera) and the result is null.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        private static readonly Lazy<IMedia> implementation = new Lazy<IMedia>(() => new MediaImplementation());

        public static IMedia Current => implementation.Value;

        private class MediaImplementation : IMedia
        {
            public const string SettingName = "LORROTEC_CAMERA_PHOTO";

            public Task<bool> Initialize()
            {
                return Task.FromResult(true);
            }

            public bool IsCameraAvailable => true;

            public bool IsTakePhotoSupported => true;

            public async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
            {
                if (options == null)
                    throw new ArgumentNullException(nameof(options));

                string picture = Environment.GetEnvironmentVariable(SettingName);
                if (string.IsNullOrWhiteSpace(picture) || !File.Exists(picture))
                    return null;

                string name = string.IsNullOrEmpty(options.Name)
                    ? "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Path.GetExtension(picture)
                    : Path.GetFileName(options.Name);
                string directory = Path.Combine(PicturesFolder(), options.Directory ?? string.Empty);
                Directory.CreateDirectory(directory);
                string path = Path.Combine(directory, name);

                if (!string.Equals(Path.GetFullPath(picture), Path.GetFullPath(path), StringComparison.Ordinal))
                {
                    using (FileStream source = File.OpenRead(picture))
                    using (FileStream target = File.Create(path))
                        await source.CopyToAsync(target);
                }

                return new MediaFile(path, () => File.OpenRead(path));
            }

            /// <summary>
            /// The pictures folder of the external storage, "sdcard" in the user's home.
            /// </summary>
            private static string PicturesFolder()
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "sdcard", "Pictures");
            }
        }
    }
}
