// Stand-in for the renderer bases of Xamarin.Forms.Platform.Android that part 008 builds on: a
// renderer ties a Xamarin.Forms element to a native Android view. ExportRenderer registers one for an
// element type (Forms.Init hands the registrations to Xamarin.Forms' Registrar), and Platform makes
// the registered renderer of an element and keeps it with the element.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class Platform
    {
        private static readonly BindableProperty RendererProperty =
            BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

        /// <summary>
        /// Makes the renderer registered for the element's type and sets the element on it (null when
        /// none is registered: the screen shows the element itself).
        /// </summary>
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            // Only a registered renderer is returned here. Xamarin.Forms' Android platform falls
            // back to a default renderer when none is registered for the element, whereas this
            // stub returns null.
            IVisualElementRenderer renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
            renderer?.SetElement(element);
            return renderer;
        }

        public static IVisualElementRenderer GetRenderer(VisualElement element) => (IVisualElementRenderer)element.GetValue(RendererProperty);

        public static void SetRenderer(VisualElement element, IVisualElementRenderer renderer) => element.SetValue(RendererProperty, renderer);
    }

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

    /// <summary>A renderer as the platform makes it for an element (found through the Registrar).</summary>
    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }
        global::Android.Views.View View { get; }
        void SetElement(VisualElement element);
    }

    public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.ViewGroup, IVisualElementRenderer
        where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context) { }

        VisualElement IVisualElementRenderer.Element => Element;
        global::Android.Views.View IVisualElementRenderer.View => this;
        /// <summary>
        /// Here an element of another type fails the cast with InvalidCastException. Xamarin.Forms'
        /// renderers test the type first and throw ArgumentException.
        /// </summary>
        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TView)element);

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
