/*
 * Captures the current activity's window as PNG bytes. The drawing runs on the UI thread, and a
 * TaskCompletionSource carries completion back to the awaiting caller. Any failure yields null.
 */
using Android.App;
using Android.Graphics;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using System;
using System.IO;
using System.Threading.Tasks;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    class ScreenshotManager : IScreenshotManager
    {
        /// <summary>
        /// Static, so one activity serves every instance; the lookup below fills it only when it is
        /// null.
        /// </summary>
        public static Activity Activity { get; set; }

        public async Task<byte[]> CaptureAsync()
        {
            try
            {
                if (Activity == null)
                {
                    // The cast yields null unless the context is an Activity. The throw that
                    // follows lands in the outer catch, which returns null.
                    Activity = Android.App.Application.Context as Activity;
                    if (Activity == null)
                    {
                        throw new Exception("You have to set ScreenshotManager.Activity in your Android project");
                    }
                }

                byte[] bitmapData = null;
                var captured = new TaskCompletionSource<bool>();
                // RunOnUiThread returns without waiting when called off the UI thread, so the
                // capture is awaited below before the bytes are returned.
                Activity.RunOnUiThread(() =>
                {
                    try
                    {
                        var view = Activity.Window.DecorView;
                        // The drawing cache must be on for GetDrawingCache to return the view's
                        // bitmap.
                        view.DrawingCacheEnabled = true;
                        Bitmap bitmap = null;
                        bitmap = view.GetDrawingCache(true);

                        using (var stream = new MemoryStream())
                        {
                            // PNG is lossless, so the quality argument 0 is ignored.
                            bitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
                            bitmapData = stream.ToArray();
                        }

                    }
                    catch { }
                    // Set after the try/catch so the await always completes. A failed capture
                    // leaves bitmapData null.
                    captured.TrySetResult(true);


                });

                await captured.Task;
                return bitmapData;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
