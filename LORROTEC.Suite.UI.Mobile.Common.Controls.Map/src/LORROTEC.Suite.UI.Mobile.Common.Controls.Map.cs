/*
 * Runs JavaScript strings in a web view on the UI thread, choosing by platform between an
 * evaluator delegate held in a bindable property and the view's built-in Eval call.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
    using Xamarin.Forms;

    /// <summary>
    /// Class MapWebView.
    /// </summary>
    /// <seealso cref="Xamarin.Forms.WebView" />
    public class MapWebView : WebView
    {
        /// <summary>
        /// Binds one way to source, so a delegate assigned on the view is pushed to a bound source
        /// rather than read from it.
        /// </summary>
        public static BindableProperty EvaluateJavascriptProperty =
            BindableProperty.Create(
                "EvaluateJavascript", typeof(Func<string, Task<string>>), typeof(MapWebView), null, BindingMode.OneWayToSource);

        public ManualResetEvent OnFinishedEvent;

        public IMapPage mapPage;

        public Func<string, Task<string>> EvaluateJavascript
        {
            get => (Func<string, Task<string>>)this.GetValue(EvaluateJavascriptProperty);
            set => this.SetValue(EvaluateJavascriptProperty, value);
        }

        public void InvokeJavaScript(string javascript)
        {
            // Null or empty scripts return at once, without scheduling any work.
            if (string.IsNullOrEmpty(javascript))
            {
                return;
            }

            // The iOS branch requires EvaluateJavascript to be assigned beforehand, and the
            // script's returned string is discarded.
            if (Device.RuntimePlatform == "iOS")
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await this.EvaluateJavascript(javascript);
                });
            }
            else
            {
                // Other platforms use Eval, which returns no result.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.Eval(javascript); /* This will crash in Android if called off the main thread */
                });
            }
        }
    }
}
