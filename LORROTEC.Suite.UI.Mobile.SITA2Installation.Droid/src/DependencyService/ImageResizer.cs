/*
 * Decodes image bytes with Android's BitmapFactory, either to rescale them into JPEG bytes or to
 * read their pixel size.
 */
using Android.Graphics;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using System;
using System.IO;
using System.Threading.Tasks;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    class ImageResizer : IImageResizer
    {
        public async Task<byte[]> ResizeImage(byte[] imageData, float width, float height)
        {
            // Runs synchronously, so the returned task is already complete.
            return ResizeImageAndroid(imageData, width, height);
        }

        byte[] ResizeImageAndroid(byte[] imageData, float width, float height)
        {
            // Load the bitmap
            Bitmap originalImage = BitmapFactory.DecodeByteArray(imageData, 0, 
                imageData.Length);
            // Width and height are truncated to int and applied as given, so the aspect ratio is
            // not kept. For example, 640.9 by 480.5 gives 640 by 480.
            Bitmap resizedImage = Bitmap.CreateScaledBitmap(originalImage, (int)width, 
                (int)height, false);
            using (MemoryStream ms = new MemoryStream())
            {
                resizedImage.Compress(Bitmap.CompressFormat.Jpeg, 100, ms);

                return ms.ToArray();
            }
        }

        public System.Drawing.Size GetImageSIze(byte[] imageData)
        {
            try
            {
                // DecodeByteArray returns null for bytes it cannot decode. The Width access then
                // throws, and the catch returns Size.Empty, which is 0 by 0.
                var bitMap = Android.Graphics.BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length);
                return new System.Drawing.Size(bitMap.Width, bitMap.Height);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Image load failed: " + ex.Message);
                return System.Drawing.Size.Empty;
            }
        }
    }
}
