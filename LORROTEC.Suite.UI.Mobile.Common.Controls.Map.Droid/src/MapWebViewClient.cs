/*
 * Reports finished page loads to the map page, and sends plain web links to an outside viewer
 * instead of loading them in the map view.
 */
using System;
using Android.Content;
using Android.Net;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Droid
{
    public class MapWebViewClient : Android.Webkit.WebViewClient
    {
        public IMapPage MapPage;

        public MapWebViewClient(IMapPage mapPage)
        {
            MapPage = mapPage;
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);
            if (MapPage != null)
            {
                MapPage.OnPageFinished();
            }
        }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
        {
            if (url != null)
            {
                // Only http and https links go to an ACTION_VIEW intent and return true, which
                // cancels loading in the view; any other scheme, or a null url, returns false so
                // the WebView loads it itself.
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    view.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
                    return true;
                }
            }
            return false;
        }
    }
}
