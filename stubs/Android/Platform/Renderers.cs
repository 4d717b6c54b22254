// Stand-in for the renderer bases of Xamarin.Forms.Platform.Android that part 008 builds on: a
// renderer ties a Xamarin.Forms element to a native Android view.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.ViewGroup
        where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context) { }

        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }

        /// <summary>Attaches the renderer to an element (the platform does this when it shows the element).</summary>
        public void SetElement(TView element)
        {
            TView old = Element;
            if (old != null)
                old.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null)
                element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TView>(old, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        protected void SetNativeControl(TNativeView control) => Control = control;
    }

    /// <summary>Shows a Xamarin.Forms WebView in an Android WebView and loads its source.</summary>
    public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement is IWebViewController old)
            {
                old.EvalRequested -= OnEvalRequested;
                old.EvaluateJavaScriptRequested -= OnEvaluateJavaScriptRequested;
            }
            if (e.NewElement is IWebViewController controller)
            {
                controller.EvalRequested += OnEvalRequested;
                controller.EvaluateJavaScriptRequested += OnEvaluateJavaScriptRequested;
            }
            if (Control == null && e.NewElement != null)
            {
                var webView = new global::Android.Webkit.WebView(Context);
                webView.SetWebViewClient(new global::Android.Webkit.WebViewClient());
                webView.Settings.JavaScriptEnabled = true;
                webView.Settings.DomStorageEnabled = true;
                SetNativeControl(webView);
            }
            if (e.NewElement != null)
                Load();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == WebView.SourceProperty.PropertyName)
                Load();
        }

        private void OnEvalRequested(object sender, EvalRequested e) => Control?.EvaluateJavascript(e.Script, null);

        private Task<string> OnEvaluateJavaScriptRequested(string script)
        {
            var result = new TaskCompletionSource<string>();
            if (Control == null)
                result.SetResult(null);
            else
                Control.EvaluateJavascript(script, new ResultCallback(result));
            return result.Task;
        }

        private sealed class ResultCallback : Java.Lang.Object, global::Android.Webkit.IValueCallback
        {
            private readonly TaskCompletionSource<string> result;

            public ResultCallback(TaskCompletionSource<string> result)
            {
                this.result = result;
            }

            public void OnReceiveValue(Java.Lang.Object value) => result.TrySetResult(value?.ToString());
        }

        private void Load()
        {
            switch (Element?.Source)
            {
                case UrlWebViewSource url:
                    Control?.LoadUrl(url.Url);
                    break;
                case HtmlWebViewSource html:
                    Control?.LoadDataWithBaseURL(html.BaseUrl ?? "file:///android_asset/", html.Html, "text/html", "UTF-8", null);
                    break;
            }
        }
    }
}
