// Stand-in for Android.Webkit of Mono.Android. There is no browser engine here: a page "loads" at
// once (the client hears OnPageFinished on the main thread) and scripts give the result "null", as a
// page without the called function does. The page and the scripts run on it are kept for the screen,
// which reads what it shows from them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }

    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }

    public class WebView : Android.Views.ViewGroup
    {
        private readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object>();
        private List<string> scripts = new List<string>();

        public WebView(Context context) : base(context) { }

        public static bool WebContentsDebuggingEnabled { get; private set; }
        public static void SetWebContentsDebuggingEnabled(bool enabled) => WebContentsDebuggingEnabled = enabled;

        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }
        public string Url { get; private set; }
        /// <summary>The objects page scripts can reach, by name.</summary>
        public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => interfaces;
        /// <summary>The HTML of the page loaded (null for a page loaded by its address).</summary>
        public string Page { get; private set; }
        /// <summary>The scripts run on the page loaded, in order (a new page starts a new list).</summary>
        public IReadOnlyList<string> Scripts => scripts;

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

        public void AddJavascriptInterface(Java.Lang.Object obj, string name) => interfaces[name] = obj;

        public void LoadUrl(string url) => Finish(url, null);

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Finish(baseUrl ?? "about:blank", data);
        }

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            scripts.Add(script);
            new Handler(Looper.MainLooper).Post(() => resultCallback?.OnReceiveValue(new Java.Lang.String("null")));
        }

        private void Finish(string url, string page)
        {
            Url = url;
            Page = page;
            scripts = new List<string>();
            new Handler(Looper.MainLooper).Post(() => WebViewClient?.OnPageFinished(this, url));
        }
    }
}
