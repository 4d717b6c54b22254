// Stand-in for the ZXing.Net.Mobile package (not served here): MobileBarcodeScanner, as used by 019
// BarcodeScanner (static Initialize(application), new(), FlashButtonText, CancelButtonText, Torch(bool),
// AutoFocus(), Scan() -> result with Text, Cancel()).
// The camera's view is the picture file named by the setting LORROTEC_BARCODE_IMAGE (a PNG or JPEG
// path); ZXing.Net decodes it. Without the setting, without the file, or when no barcode is found in the
// picture, the scan ends as if the user cancelled it: the result is null. An unreadable file throws.
using System;
using System.Threading;
using System.Threading.Tasks;
using ZXing.Net.Mobile.Core;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public const string SettingName = "LORROTEC_BARCODE_IMAGE";

        private CancellationTokenSource scanCancellation;

        /// <summary>
        /// The application the scanner works in (an Android Application on a device).
        /// </summary>
        public static object Application { get; private set; }

        public static void Initialize(object application)
        {
            Application = application;
        }

        public string FlashButtonText { get; set; }

        public string CancelButtonText { get; set; }

        public bool IsTorchOn { get; private set; }

        public void Torch(bool on)
        {
            IsTorchOn = on;
        }

        /// <summary>
        /// Focuses the camera; a picture file is always in focus.
        /// </summary>
        public void AutoFocus()
        {
        }

        /// <summary>
        /// Scans one barcode; null when the scan was cancelled or nothing was found.
        /// </summary>
        public async Task<Result> Scan()
        {
            var cancellation = new CancellationTokenSource();
            Interlocked.Exchange(ref scanCancellation, cancellation)?.Cancel();

            string picture = Environment.GetEnvironmentVariable(SettingName);
            if (string.IsNullOrWhiteSpace(picture) || !System.IO.File.Exists(picture))
                return null;

            Result result = await Task.Run(() => Decode(picture));
            return cancellation.IsCancellationRequested ? null : result;
        }

        /// <summary>
        /// Stops a running scan; it then ends with no result.
        /// </summary>
        public void Cancel()
        {
            scanCancellation?.Cancel();
        }

        private static Result Decode(string picture)
        {
            GrayImage image = ImageFileReader.Read(picture);
            var reader = new BarcodeReaderGeneric
            {
                AutoRotate = true,
                Options = { TryHarder = true, TryInverted = true }
            };
            return reader.Decode(image.Pixels, image.Width, image.Height, RGBLuminanceSource.BitmapFormat.Gray8);
        }
    }
}
