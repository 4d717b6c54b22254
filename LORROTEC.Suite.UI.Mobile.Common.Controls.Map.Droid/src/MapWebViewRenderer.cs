/*
 * Android renderer for MapWebView: it creates or reuses a native WebView, turns on JavaScript and
 * DOM storage, and installs the map client and the CSharp script bridge. It also gives the Forms
 * element an EvaluateJavascript delegate that returns script results asynchronously. The client
 * and bridge are built before SetupControl, which needs both. Later property changes fill in a map
 * page that was null when these helpers were made.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Java.Lang;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Droid;

[assembly: ExportRenderer(typeof(MapWebView), typeof(MapWebViewRenderer))]
namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Droid
{
    public class MapWebViewRenderer : WebViewRenderer
    {
        private MapWebView mapWebView;
        private MapWebViewClient mapWebViewClient;
        private MapJavascriptRun mapJavascriptRun;

        public MapWebViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            // On first attach there is no native control, and SetupControl creates one. The next
            // block then also runs: it rebuilds the client and bridge and sets the script
            // delegate.
            if (Control == null)
            {
                // init a new Native Control:

                mapWebView = e.NewElement as MapWebView;

                mapWebViewClient = new MapWebViewClient(mapWebView.mapPage);
                mapJavascriptRun = new MapJavascriptRun(mapWebView);

                SetupControl(null, mapWebView);
            }

            if (Control != null)
            {
                // reuse existing Native Control:

                mapWebView = e.NewElement as MapWebView;
                if (mapWebView == null)
                    return;
                mapWebView.EvaluateJavascript = async (js) =>
                {
                    // The delegate posts the script to the main thread, then waits on a
                    // thread-pool task until the callback sets the event, so the caller is not
                    // blocked; until then response stays empty.
                    ManualResetEvent reset = new ManualResetEvent(false);
                    string response = string.Empty;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Control?.EvaluateJavascript(js, new JavascriptCallback(new Action<string>(r =>
                        {
                            response = r;
                            reset.Set();
                        })));
                    });

                    await Task.Run(() =>
                    {
                        reset.WaitOne();
                    });

                    return response;
                };

                mapWebViewClient = new MapWebViewClient(mapWebView.mapPage);
                mapJavascriptRun = new MapJavascriptRun(mapWebView);

                SetupControl(Control, mapWebView);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The client and bridge copy mapPage only while theirs is still null. A page the
            // element gets later is picked up on the next property change, and a page already set
            // is not replaced.
            if ((mapWebView != null) &&
                (mapWebView.mapPage != null) &&
                (mapWebViewClient != null) &&
                (mapWebViewClient.MapPage == null))
            {
                mapWebViewClient.MapPage = mapWebView.mapPage;
            }

            if ((mapWebView != null) &&
                (mapWebView.mapPage != null) &&
                (mapJavascriptRun != null) &&
                (mapJavascriptRun.Owner != null) &&
                (mapJavascriptRun.Owner.mapPage == null))
            {
                mapJavascriptRun.Owner.mapPage = mapWebView.mapPage;
            }

            base.OnElementPropertyChanged(sender, e);
        }

        private void SetupControl(global::Android.Webkit.WebView webView, MapWebView mapWebView)
        {
            if (mapWebView == null)
                return;
            if (webView == null)
                webView = new global::Android.Webkit.WebView(Context);

            // Each setup gives the element a fresh, unsignalled OnFinishedEvent.
            mapWebView.OnFinishedEvent = new ManualResetEvent(false);

            webView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            // Remote debugging of web content is turned on only for debuggable builds.
            bool debuggable = (Context.ApplicationInfo.Flags & global::Android.Content.PM.ApplicationInfoFlags.Debuggable) != 0;
            global::Android.Webkit.WebView.SetWebContentsDebuggingEnabled(debuggable);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;

            // Page script reaches the bridge's exported methods through the global name CSharp.
            webView.AddJavascriptInterface(mapJavascriptRun, "CSharp");

            webView.SetWebViewClient(mapWebViewClient);
            webView.SetBackgroundColor(global::Android.Graphics.Color.Transparent);

            base.SetNativeControl(webView);
        }
    }

    internal class JavascriptCallback : Java.Lang.Object, IValueCallback
    {
        private readonly Action<string> _callback;

        public JavascriptCallback(Action<string> callback)
        {
            _callback = callback;
        }

        public void OnReceiveValue(Java.Lang.Object value)
        {
            // The result is passed on as text through Convert.ToString; a null callback is
            // ignored.
            _callback?.Invoke(Convert.ToString(value));
        }
    }
}
