/*
 * Runs one camera barcode scan through ZXing with the torch on. It returns a tuple of the decoded
 * text and any caught exception, so callers check the second item instead of catching.
 */
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using System.Threading.Tasks;
using ZXing.Mobile;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid;
using ZXing.Net.Mobile.Core;
using System;
using Plugin.CurrentActivity;
using Plugin.Permissions;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    class BarcodeScanner : IBarcodeScanner
    {
        public BarcodeScanner()
        {
        }
        
        public async Task<(string result, Exception exeption)> StartScan()
        {
            try
            {
                // ZXing needs the Android application before scanning. The cast throws if
                // Forms.Context is not an Activity, and that exception is returned by the catch
                // below.
                MobileBarcodeScanner.Initialize(((Android.App.Activity)Forms.Context).Application);

                var scanner = new MobileBarcodeScanner();
                scanner.FlashButtonText = "Flash";
                scanner.CancelButtonText = "Cancel";
                scanner.Torch(true);
                scanner.AutoFocus();

                var result = await scanner.Scan();

                if (result != null)
                {
                    scanner.Cancel();
                    return (result.Text, null);
                }
                else
                {
                    // An empty string with no exception marks a scan that ended without a code.
                    return (string.Empty, null);
                }
            }
            catch (Exception e)
            {
                return (string.Empty, e);
            }
        }
    }
}
