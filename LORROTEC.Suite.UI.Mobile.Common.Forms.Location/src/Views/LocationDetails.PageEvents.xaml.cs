/*
 * Builds and drives the location details page in code and handles its events. InitializeComponent
 * stacks a carousel, an activity indicator and a hidden map view in one grid row, and the
 * carousel's items come from CarouselTemplateLoader. OnAppearing assigns MapClick, which shows or
 * hides the map and retints the icon that was tapped. The back key and bBack_Click send a MoveBack
 * intent to "MainApp", but the back key first closes an open map. The period buttons in each
 * carousel item pass their BindingContext to ChangeChartDisplayMode, which refills that item's
 * chart series from ChartData for the chosen range and sets ShowNoDataInfo.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using TintTransformation = FFImageLoading.Transformations.TintTransformation;
using ControlsCommon = LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using ControlsMap = LORROTEC.Suite.UI.Mobile.Common.Controls.Map;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    public partial class LocationDetails : BasePage, IBasePage
    {

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // MapClick reads MapView at click time without a null check, so InitializeComponent
            // must have set it first. The tint step casts the sender with "as", so the sender is
            // expected to be a CachedImage.
            MapClick = (sender, e) =>
            {
                // The icon takes the company color while the map is shown and white otherwise.
                this.MapView.IsVisible = !this.MapView.IsVisible;
                // The value is read after the toggle, so true means the map has just been opened
                // and the icon gets the company colour.
                var visible = this.MapView.IsVisible;
                string mapIconAlphaColor = string.Empty;
                if (visible)
                {
                    mapIconAlphaColor = StyleManager.GetStyleElement<string>("CompanyColorAlpha");
                }
                else
                {
                    mapIconAlphaColor = StyleManager.GetStyleElement<string>("WhiteAlpha");
                }

                // The tint is applied only on platforms other than UWP and WinPhone.
                if (Device.RuntimePlatform != "UWP" && Device.RuntimePlatform != "WinPhone")
                {
                    (sender as FFImageLoading.Forms.CachedImage).Transformations = new List<FFImageLoading.Work.ITransformation>
                        {
                            new TintTransformation(mapIconAlphaColor)
                            {
                                EnableSolidColor = false
                            }
                        };
                }
            };

            // OnAppearing runs each time the page is shown, but the bottom buttons are set up only
            // once; MapClick itself is reassigned every time.
            if (actionClickLoaded == false)
            {
                // Button 1 gets the map toggle and buttons 2 and 3 are hidden. The flag set at the
                // end keeps this block from running again when the page reappears.
                UpdateBottomButton(1, null, MapClick);
                HideBottomButton(3);
                ChangeButtonIndex(1, 3);
                HideBottomButton(2);
                actionClickLoaded = true;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // While the map is open, Back closes it instead of leaving the page, and returning
            // true consumes the key.
            if (MapView != null && MapView.IsVisible == true)
            {
                // Button 1 is passed as sender because the handler casts the sender to CachedImage
                // to retint the map icon.
                MapClick?.Invoke(GetButton(1), null);
                return true;
            }

            // Leaving the page is done by message: the MoveBack flag is added to Intent, and a
            // StartActivity message is sent to "MainApp". Returning true stops the platform's
            // default back handling.
            Intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.StartActivity, Intent, "MainApp");
            return true;
        }


        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }


        protected override void CreateBottomButtonMenu(ref BottomButton[] bottomButtonArray, bool isVisible, out bool useCustomButton)
        {
            // The isVisible argument is not used, and the base method always receives true. Once
            // the page has loaded, the array is left as it was and useCustomButton stays false.
            useCustomButton = false;

            // The base menu is built only before the page has loaded.
            if (IsLoaded == false)
                base.CreateBottomButtonMenu(ref bottomButtonArray, true, out useCustomButton);

        }

        private void bBack_Click(object sender, EventArgs args)
        {
            Intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.StartActivity, Intent, "MainApp");
        }

        void bOneWeek_Click(object sender, EventArgs args)
        {
            try
            {
                // These buttons are built inside the carousel item template, so their
                // BindingContext is the item the carousel shows. The empty catch ignores any
                // exception thrown while the range change is queued.
                ChangeChartDisplayMode(PlotRange.Week, (sender as Button).BindingContext as ILocationDetails);
            }
            catch { }
        }

        void bOneMonth_Click(object sender, EventArgs args)
        {
            try
            {
                ChangeChartDisplayMode(PlotRange.Month, (sender as Button).BindingContext as ILocationDetails);
            }
            catch { }
        }

        void bThreeMonths_Click(object sender, EventArgs args)
        {
            try
            {

                ChangeChartDisplayMode(PlotRange.ThreeMonths, (sender as Button).BindingContext as ILocationDetails);
            }
            catch { }
        }

        void ChangeChartDisplayMode(PlotRange plotRange, ILocationDetails selectedObject)
        {
            try
            {
                // Chart collections are changed on the main thread. The catch below covers only
                // queuing the action; an exception inside it is raised later on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Every series is emptied first so charts with no entry for the chosen range
                    // keep no points from the previous range.
                    foreach (var entryChart in selectedObject.CollectionsDict)
                    {
                        // Item2 is the series collection of each dictionary entry. The
                        // null-conditional lets entries without a collection pass.
                        entryChart.Value.Item2?.Clear();
                    }

                    // Example: for Month, ChartData[Month] has chart ids {7, 9} and
                    // CollectionsDict holds only 7. Series 7 receives the month points, id 9 is
                    // skipped, and every other series stays empty after the clearing above.
                    if (selectedObject.ChartData != null && selectedObject.ChartData.ContainsKey(plotRange) && selectedObject.ChartData[plotRange].Keys.Count > 0)
                    {
                        foreach (long chartId in selectedObject.ChartData[plotRange].Keys)
                        {
                            if (selectedObject.CollectionsDict.ContainsKey(chartId))
                            {
                                // The existing collection is cleared and refilled rather than
                                // replaced, so whatever is bound to it stays attached.
                                selectedObject.CollectionsDict[chartId].Item2.Clear();
                                selectedObject.CollectionsDict[chartId].Item2.AddRange(selectedObject.ChartData[plotRange][chartId]);
                            }
                        }
                    }
                    else
                    {
                        // This value is not final, because the two checks below set ShowNoDataInfo
                        // again.
                        selectedObject.ShowNoDataInfo = true;
                        foreach (var entryChart in selectedObject.CollectionsDict)
                        {
                            entryChart.Value?.Item2?.Clear();
                        }
                    }

                    if (selectedObject.CollectionsDict.Any(q => q.Value.Item2 != null && q.Value.Item2.Count > 0) == false)
                    {
                        selectedObject.ShowNoDataInfo = true;
                    }
                    else
                    {
                        selectedObject.ShowNoDataInfo = false;
                    }


                    // This check runs last and decides the notice: it shows unless some series
                    // holds at least one non-NaN point, so a chart of only NaN values counts as
                    // empty.
                    if (selectedObject.CollectionsDict.Any(q => q.Value.Item2 != null && q.Value.Item2.FirstOrDefault(w => double.IsNaN(w.Value) == false) != null))
                    {
                        selectedObject.ShowNoDataInfo = false;
                    }
                    else
                    {
                        selectedObject.ShowNoDataInfo = true;
                    }

                });
            }
            catch (Exception)
            {
                // This is reached only if queuing the main-thread action fails; errors inside the
                // action are not caught here.
                selectedObject.ShowNoDataInfo = true;
            }
        }

        private void InvokeJavaScript(string javascript)
        {
            // Calls before the map view exists, or with an empty script, do nothing.
            if (MapView == null)
                return;

            if (String.IsNullOrEmpty(javascript))
                return;

            // iOS uses the awaitable EvaluateJavascript and other platforms use Eval; both run on
            // the main thread.
            if (Device.RuntimePlatform == "iOS")
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await MapView.EvaluateJavascript(javascript);
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
               {
                   MapView.Eval(javascript);
               });
            }
        }

        /// <summary>
        /// The names registered here match the fields, so lookups by name and field access reach
        /// the same views. MapView and the activity indicator share row 0 with the carousel and are
        /// added after it, so they are drawn over it when visible. The indicator starts out
        /// visible. parentValues lists the enclosing elements innermost first, ending with the
        /// page.
        /// </summary>
        private void InitializeComponent()
        {
            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("LocationDetailsPage", this);

            this.SetBinding(TitleProperty, "Title");

            var rootLayout = new StackLayout();

            NavigationBar = new ControlsCommon.NavigationBar
            {
                BackgroundColor = (Color)Application.Current.Resources["Primary"],
                TitleAlignment = ControlsCommon.Alignment.Left,
                TitleStyle = (Style)Application.Current.Resources["HeaderLabelMedium"],
                ArrowColor = (string)Application.Current.Resources["WhiteAlpha"]
            };
            nameScope.RegisterName("NavigationBar", NavigationBar);
            rootLayout.Children.Add(NavigationBar);

            var contentGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            contentGrid.RowDefinitions.Add(new RowDefinition());

            CarouselMeter = new CarouselView.FormsPlugin.Abstractions.CarouselViewControl
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            nameScope.RegisterName("CarouselMeter", CarouselMeter);

            var itemTemplate = new DataTemplate();
            var templateLoader = new CarouselTemplateLoader
            {
                parentValues = new object[] { itemTemplate, CarouselMeter, contentGrid, rootLayout, this },
                root = this
            };
            ((IDataTemplate)itemTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
            CarouselMeter.ItemTemplate = itemTemplate;
            contentGrid.Children.Add(CarouselMeter);

            ActivityIndicatorGrid = new ControlsCommon.ActivityIndicator
            {
                IsVisible = true,
                ShowActivityIndicator = true
            };
            Grid.SetRow(ActivityIndicatorGrid, 0);
            nameScope.RegisterName("ActivityIndicatorGrid", ActivityIndicatorGrid);
            contentGrid.Children.Add(ActivityIndicatorGrid);

            MapView = new ControlsMap.MapWebView
            {
                IsVisible = false
            };
            Grid.SetRow(MapView, 0);
            nameScope.RegisterName("MapView", MapView);
            contentGrid.Children.Add(MapView);

            rootLayout.Children.Add(contentGrid);

            Content = rootLayout;
        }

        private sealed partial class CarouselTemplateLoader
        {
            /// <summary>
            /// parentValues holds the enclosing elements, innermost first. LoadDataTemplate puts
            /// its own new elements in front of them when it creates the value-row loader. root
            /// supplies the page's resources and the period-button click handlers.
            /// </summary>
            internal object[] parentValues;
            internal LocationDetails root;
        }
    }
}
