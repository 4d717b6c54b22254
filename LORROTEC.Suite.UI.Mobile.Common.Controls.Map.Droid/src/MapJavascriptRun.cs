/*
 * Bridges script in the map web page to the Forms map page: the renderer registers an instance
 * under the name CSharp, so page script can call OpenLocation and MarkerClick, which pass the
 * location id to the owner's mapPage.
 */
using Java.Interop;
using System;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Droid
{
    internal class MapJavascriptRun : Java.Lang.Object, Java.Lang.IRunnable
    {
        public MapWebView Owner;

        public MapJavascriptRun() { }
        public MapJavascriptRun(MapWebView owner)
        {
            // Owner is kept only when the view already has a parent; otherwise it stays null and
            // both callbacks do nothing.
            if (owner?.Parent != null)
            {
                Owner = owner;
            }
        }

        [Export("OpenLocation"), Android.Webkit.JavascriptInterface]
        public void OpenLocation(long idLocation)
        {
            if ((Owner != null) &&
                (Owner.mapPage != null))
            {
                // Script calls arrive on a WebView background thread, so the page handlers are
                // moved to the main thread.
                Device.BeginInvokeOnMainThread(() =>
                    Owner.mapPage.OnTooltipClick(idLocation)
                );
            }
        }

        [Export("MarkerClick"), Android.Webkit.JavascriptInterface]
        public void MarkerClick(long idLocation)
        {
            if ((Owner != null) &&
                (Owner.mapPage != null))
            {
                Device.BeginInvokeOnMainThread(() =>
                    Owner.mapPage.OnMarkerClick(idLocation)
                );
            }
        }

        [Export("Run"), Android.Webkit.JavascriptInterface]
        public void Run()
        {
        }
    }
}
