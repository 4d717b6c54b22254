/*
 * Shows an animated loading graphic by writing a small HTML page into a WebView. The page's CSS
 * backgrounds point at GIF files under the platform assets path, which comes from the
 * IFileManagement dependency service. Show reads ShowActivityIndicator to choose between one
 * centered indicator GIF and a randomly picked loader GIF over a horizontally tiled backdrop. Hide
 * only turns visibility off again.
 */
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using System;
using System.IO;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityIndicator : Grid
    {
        /// <summary>
        /// Indicator GIF used when ShowActivityIndicator is true; it is static, so a change applies
        /// to every instance.
        /// </summary>
        public static string ActivityIndicatorFileName { get; set; } = "loader.gif";
        /// <summary>
        /// For each name, Show also loads a backdrop file with a "bg_" prefix, such as
        /// bg_counter_01.gif.
        /// </summary>
        public static string[] LoaderFileNames { get; set; } = { "counter_01.gif", "counter_02.gif", "counter_03.gif" };
        /// <summary>
        /// Doubled braces escape the CSS braces for string.Format. Only {1}, the GIF path, appears,
        /// so the "black" passed as {0} has no effect and the color comes from the CSS.
        /// </summary>
        private const string IndicatorHtmlCode = @"<html>
	                                            <head>
		                                            <style>
			                                            body, html {{ overflow: hidden; }}
			                                            body {{
				                                            background-color: black;
				                                            background-image: url({1}); 
				                                            background-repeat: no-repeat;
				                                            background-position: center;
				                                            width: 100%; 
				                                            height: 100%; 
				                                            overflow: hidden; 
				                                            padding: 0; 
				                                            margin: 0!important;
			                                            }}
		                                            </style>
	                                            </head>
	                                            <body></body>
                                            </html>";
        /// <summary>
        /// {1} is the loader GIF, drawn once on body at full height, and {2} is the backdrop,
        /// repeated horizontally on html behind it. {0} is unused.
        /// </summary>
        private const string LoaderHtmlCode = @"<html>
	                                        <head>
		                                        <style>
			                                        body, html {{ overflow: hidden; }}
	                                                html {{
				                                        background-image: url({2});
				                                        background-size: auto 100%;
				                                        background-repeat: repeat-x;
				                                        background-position: center;
			                                        }}
			                                        body {{
				                                        background-image: url({1}); 
				                                        background-size: auto 100%;
				                                        background-repeat: no-repeat;
				                                        background-position: center;
				                                        width: 100%; 
				                                        height: 100%; 
				                                        overflow: hidden; 
				                                        padding: 0; 
				                                        margin: 0!important;
			                                        }}
		                                        </style>
	                                        </head>
	                                        <body></body>
                                        </html>";
        /// <summary>
        /// Shared by all instances and replaced with a new Random whenever one is constructed.
        /// </summary>
        private static Random RandomGenerator;
        public bool ShowActivityIndicator { get; set; }
        /// <summary>
        /// Set only by Show in loader mode; indicator mode leaves the previous value.
        /// </summary>
        public int CurrentLoaderIdx { get; private set; }

        public ActivityIndicator()
        {
            InitializeComponent();
            RandomGenerator = new Random();
        }

        public void Show()
        {
            try
            {
                string AssetsPath = Path.Combine(DependencyService.Get<IFileManagement>().GetAssetsPath(), ActivityIndicatorFileName), HtmlCode = "";
                if(ShowActivityIndicator)
                    HtmlCode = string.Format(IndicatorHtmlCode, "black", AssetsPath);
                else
                {
                    // Next(3) yields 0, 1 or 2, so LoaderFileNames needs at least three entries;
                    // otherwise the lookup throws and the empty catch swallows it. For example, 1
                    // selects counter_02.gif and bg_counter_02.gif.
                    CurrentLoaderIdx = RandomGenerator.Next(3);
                    AssetsPath = Path.Combine(DependencyService.Get<IFileManagement>().GetAssetsPath(), LoaderFileNames[CurrentLoaderIdx]);
                    string BackgroundAssetsPath = Path.Combine(DependencyService.Get<IFileManagement>().GetAssetsPath(), "bg_" + LoaderFileNames[CurrentLoaderIdx]);
                    HtmlCode = string.Format(LoaderHtmlCode, "black", AssetsPath, BackgroundAssetsPath);
                }
                // This chained assignment makes the control, MainGrid and the WebView visible
                // together. It runs after the HTML is built, so an earlier failure leaves
                // visibility unchanged.
                MainGrid.IsVisible = webView.IsVisible = IsVisible = true;
                var htmlSource = new HtmlWebViewSource();
                htmlSource.Html = HtmlCode;
                webView.Source = htmlSource;
            }
            catch { }
        }

        public void Hide()
        {
            // The WebView keeps its last page until the next Show replaces it.
            MainGrid.IsVisible = webView.IsVisible = IsVisible = false;
        }
    }
}
