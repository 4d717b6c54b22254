/*
 * Shows the details of one location: a carousel of per-meter items with charts, and an
 * OpenStreetMap web view with a marker for the location. The constructor builds a first view model
 * from the intent's selected location and loads the map HTML. OnRefresh then reloads the data off
 * the UI thread in two stages. The bindings, JavaScript calls and alerts made inside those stages
 * are sent back with Device.BeginInvokeOnMainThread. The shared ViewModel property is replaced
 * during these stages and read by the carousel handler, which builds week, month and three-month
 * chart data for an item the first time it is selected.
 */
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Resources;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.SITA2.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    /// <summary>
    /// Page to display the Location Details
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationDetails : BasePage, IBasePage
    {
        private System.Action<View, object> MapClick;
        /// <summary>
        /// Created and initialized in the constructor, where it produces the map HTML loaded into
        /// MapView.
        /// </summary>
        private IMapProvider MapProvider;
        /// <summary>
        /// Rebuilt from background threads in both OnRefresh stages. The carousel handler indexes
        /// its Items by the selected position, so the index only matches while this is the model
        /// whose Items feed CarouselMeter.
        /// </summary>
        private LocationDetailsViewModel ViewModel { get; set; } = null;
        /// <summary>
        /// Passed to the LocationDetailsViewModel built in the first OnRefresh stage.
        /// </summary>
        private List<Models.ValueItem> SummaryValues { get; set; } = null;

        private bool actionClickLoaded = false;

        /// <summary>
        /// Chains to the intent constructor with a null intent; failures inside that constructor's
        /// try block are ignored.
        /// </summary>
        public LocationDetails() : this(null)
        {
        }



        /// <summary>
        /// Location details page constructor
        /// </summary>
        public LocationDetails(UI.Mobile.Common.Core.Utils.Intent intent) : base(intent)
        {
            // Any exception below is swallowed, so a failure part way leaves the page partly set
            // up, e.g. with no map source if building the view model throws.
            try
            {
                // Set before InitializeComponent so lookups made while the XAML loads resolve from
                // this module's resources.
                TranslateExtension.LocalResourceManager = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Resources.Resources.ResourceManager;

                this.InitializeComponent();

                // On the offline path OnRefresh hides the indicator itself before alerting.
                this.DisplayActivityIndicator();

                NavigationPage.SetHasNavigationBar(this, false);

                // This first model only supplies the title before OnRefresh loads full data and
                // replaces it.
                OpLocation selectedLocation = Intent.GetValue<OpLocation>(UI.Mobile.Common.Core.Utils.Enums.FieldName.SELECTED_LOCATION);

                ViewModel = new LocationDetailsViewModel(UserSession, selectedLocation);
              
                NavigationBar.Title = ViewModel?.Title;
                NavigationBar.BackgroundColor = StyleManager.GetStyleElement<Color>("Primary");

                // Loads chart data lazily when the user moves to another carousel item.
                CarouselMeter.PositionSelected += CarouselMeter_PositionSelected;

                MapProvider = new OpenStreetMapsProvider();
                MapProvider.Initialize();
                // Leaflet script run when a marker popup opens: for markers created with a
                // customId option it passes that id as a number to CSharp.MarkerClick. The markers
                // added in OnRefresh are plain L.marker calls without options, so their popups
                // take the anchor's CSharp.OpenLocation path instead.
                var clickOnPopup = "map.on('popupopen', function(e) { if(e.popup._source.options.customId) { q = e; var id = Number(e.popup._source.options.customId); CSharp.MarkerClick(id); } });";
                // The JavaScript that OnRefresh later sends refers to map, markers and
                // markerArray, so this generated page has to define them.
                this.MapView.Source = new HtmlWebViewSource { Html = MapProvider.GenerateMap(clickOnPopup) };
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs on carousel moves and is also called directly by OnRefresh with position 0 and a
        /// null sender. A non-empty ChartData counts as already loaded, so charts are generated
        /// only once per item.
        /// </summary>
        void CarouselMeter_PositionSelected(object sender, SelectedPositionChangedEventArgs e)
        {
            if (ViewModel.Items == null || ViewModel.Items.Count == 0) return;

            Interfaces.ILocationDetails selectedItem = null;
            // Items are either average models or per-meter models. A null entry fails the is test,
            // and casting null in the else branch yields null, which the check below returns on.
            if (ViewModel.Items[(int)e.SelectedPosition] is LocationDetailsAvgModel)
                selectedItem = (LocationDetailsAvgModel)ViewModel.Items[(int)e.SelectedPosition];
            else
                selectedItem = (LocationDetailsModel)ViewModel.Items[(int)e.SelectedPosition];

          
            if (selectedItem == null) return;

            if (selectedItem.ChartData == null || selectedItem.ChartData.Count == 0)
            {
                // The dictionary is created here on the calling thread and filled later from the
                // background task.
                selectedItem.ChartData = new Dictionary<PlotRange, Dictionary<long, ObservableCollection<ChartSource>>>();

                Task.Run(() =>
                {
                    try
                    {

                        // The week range, seven days ago to now, is generated and shown first. The
                        // month and three-month ranges follow and are only stored in ChartData,
                        // each spanning from its start to DateTime.Now.
                        selectedItem.ChartData.AddOrReplace(PlotRange.Week, selectedItem.GenerateChart(DateTime.Now.AddDays(-7), DateTime.Now, PlotRange.Week));

                        selectedItem.RefreshChart();
                        ChangeChartDisplayMode(PlotRange.Week, selectedItem);

                        selectedItem.ChartData.AddOrReplace(PlotRange.Month, selectedItem.GenerateChart(DateTime.Now.AddMonths(-1), DateTime.Now, PlotRange.Month));
                        selectedItem.ChartData.AddOrReplace(PlotRange.ThreeMonths, selectedItem.GenerateChart(DateTime.Now.AddMonths(-3), DateTime.Now, PlotRange.ThreeMonths));
                    }
                    catch (Exception ex)
                    {
                        // A failure in any range, including the later ones, flags the item to show
                        // its no-data state, even if the week chart has already been drawn.
                        selectedItem.ShowNoDataInfo = true;
                        MobileLogger.Log(EventID.Views.ItemDetailsPage.Exception, ex);
                    }
                });
            }
        }

        /// <summary>
        /// Makes text usable inside a single-quoted JavaScript string that holds HTML. HtmlEncode
        /// handles the markup first. Backslashes are doubled before any other escape adds its own
        /// backslash. Quotes, CR, LF and the U+2028/U+2029 separators then become escape sequences,
        /// because raw line terminators would end the string literal. Example: Main St followed by
        /// a newline and No 5 becomes Main St\nNo 5.
        /// </summary>
        private static string EncodePopupText(string value)
        {
            return System.Net.WebUtility.HtmlEncode(value)
                .Replace("\\", "\\\\")
                .Replace("'", "\\'")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028")
                .Replace("\u2029", "\\u2029");
        }

        /// <summary>
        /// Part of IBasePage; this page returns null instead of a button array.
        /// </summary>
        public UI.Mobile.Common.Core.Utils.BottomButton[] GetBottomButtonList()
        {
            return null;
        }

        public void LoadPageResources()
        {
           
        }

        /// <summary>
        /// Returns a handler that ignores every message.
        /// </summary>
        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, ev) => { };
        }

        /// <summary>
        /// Reloads the page in two background stages. Stage one resolves the location, builds the
        /// view model, binds the carousel and places the marker on the map. Stage two reloads the
        /// location online and refreshes the items, but only for locations with more than one meter
        /// reached without an ID_LOCATION intent. Connectivity is checked before the first stage
        /// and after each stage; when offline, the page shows an alert and navigates back.
        /// </summary>
        protected override async void OnRefresh()
        {
            MobileLogger.Log(EventID.Forms.Location.LocationList.EnterFunction);

            try
            {
                MobileLogger.Log(EventID.Forms.Location.LocationList.EnterFunction);

                if (!IsOnline)
                {
                    HideActivityIndicator();
                    await
                    DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                        TranslateExtension.ResourceManager.GetString("NoInternetConnection"),
                        TranslateExtension.ResourceManager.GetString("OK"));
                    MobileLogger.Log(EventID.Forms.Location.LocationDetails.NoInternetConnection);

                    bBack_Click(null, null);
                    return;
                }

                // Declared outside the task so the second stage and this stage's finally block can
                // see which path stage one took.
                long? idLocation = default(long?);
                await Task.Run(async () =>
                {
                    try
                    {
                        await Task.Delay(TimeSpan.FromSeconds(1));
                        OpLocation selectedLocation = null;

                        if (Intent.HasValue(FieldName.ID_LOCATION))
                        {
                            // Resolves the location id from the first location of type 1 returned
                            // by the filter, or 0 when the filter result is null or empty. A non-null
                            // idLocation marks this id-based path for the rest of the method.
                            idLocation = ((IDataProvider)UserSession.MobileDataProvider).GetLocationFilter(true, true, false, null, null, null, null, null, null, null, null, null, null, string.Format("ID_LOCATION_TYPE IN ({0})", string.Join(",", new object[] { 1 })), null, true, System.Data.IsolationLevel.Serializable, 0, false)?.FirstOrDefault()?.IdLocation ?? 0;
                            // With an empty filter result, idLocation is 0 and location 0 is
                            // requested.
                            selectedLocation = UserSession.MobileDataProvider.GetLocationOnline(idLocation.Value);
                        }
                        else
                            selectedLocation = Intent.GetValue<OpLocation>(UI.Mobile.Common.Core.Utils.Enums.FieldName.SELECTED_LOCATION);

                        // Replaces the constructor's model.
                        ViewModel = new LocationDetailsViewModel(UserSession, selectedLocation, SummaryValues);
                        // Only the id-based path calls Update, passing the meter count the new
                        // model has already computed.
                        if (idLocation.HasValue)
                            ViewModel.Update(UserSession, selectedLocation, ViewModel.MeterCount);

                        // The title is set only when the constructor's model left it empty; the
                        // read happens on this background thread, the write on the main thread.
                        if (string.IsNullOrEmpty(NavigationBar.Title))
                            Device.BeginInvokeOnMainThread(() => {  NavigationBar.Title = ViewModel?.Title; });

                        MobileLogger.Log(EventID.Views.ItemDetailsPage.MetersOnLocation, args: MobileLogger.Params(ViewModel.MeterCount));


                        // The location counts as having no meters when MeterCount is null or 0 and
                        // HasMeters is false; the page then alerts and goes back. The return still
                        // runs the finally block, which here calls base.OnRefresh only on the
                        // id-based path.
                        if ((!ViewModel.MeterCount.HasValue || ViewModel.MeterCount == 0) && !ViewModel.HasMeters)
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("MetersNotFound"), TranslateExtension.ResourceManager.GetString("OK"));
                                bBack_Click(null, null);
                            });
                            return;
                        }

                        Device.BeginInvokeOnMainThread(() =>
                                {
                                    // BindingContext is set only when there are items, while
                                    // ItemsSource below is assigned regardless, so an empty list
                                    // empties the carousel but keeps the old binding context.
                                    if (ViewModel.Items != null && ViewModel.Items.Count > 0) this.BindingContext = ViewModel;
                                });

                        Device.BeginInvokeOnMainThread(() =>
                                {
                                    this.CarouselMeter.ItemsSource = ViewModel.Items;
                                });

                        //web view populate
                        try
                        {
                            // Fills the shared LocationModel.ColumnDataTypeDict when it lacks an
                            // entry for this meter type class, and the new instance is discarded.
                            // If the entry is still missing, the lookup below throws and the catch
                            // logs it.
                            if (LocationModel.ColumnDataTypeDict == null || LocationModel.ColumnDataTypeDict.Count == 0 || !LocationModel.ColumnDataTypeDict.ContainsKey(ViewModel.MeterTypeClass))
                                new LocationModel(UserSession, selectedLocation);

                            // Reads the location's dynamic column named by Item1 of that entry,
                            // passing -1 as the default value.
                            var perc = selectedLocation.GetDynamicValue(UserSession.ActiveViewDefinitions[LORROTEC.Suite.Common.Enums.ReferenceType.LOCATION], LocationModel.ColumnDataTypeDict[ViewModel.MeterTypeClass].Item1.ToString(), -1d);

                            var sBuilder = new System.Text.StringBuilder();
                            CustomPin customPin = new CustomPin
                            {
                                PercentageValue = perc,
                                Id = selectedLocation.IdLocation.ToString(),
                                Label = selectedLocation.Name,
                                Address = selectedLocation.ToString(),
                                Position = new UI.Mobile.Common.Forms.Location.Utils.Position(selectedLocation.Latitude, selectedLocation.Longitude)
                            };

                            // Builds JavaScript that adds a popup marker to the markers layer and
                            // pushes a second marker at the same point onto markerArray for bounds
                            // fitting. Placeholders 0 and 1 are latitude and longitude, with
                            // commas turned into dots so comma-decimal cultures still give valid
                            // numbers (52,23 becomes 52.23). 2 is the id, 3 and 4 the name and
                            // address, escaped because the popup is a single-quoted string. 5 is
                            // the icon and 6 the additional info. 7 is the app_link href, which
                            // Device.OnPlatform supplies only on iOS.
                            sBuilder.AppendFormat("markers.addLayer(new L.marker(L.latLng({0}, {1})).bindPopup('<style></style><a {7} OnClick=\\'CSharp.OpenLocation({2})\\'><div id=\\'{2}\\' style=\\'display: flex;\\' ><div class=\\'left\\'><h3>{3}</h3><p>{4}</p></div><div class=\\'right\\'><img src=\\'{5}\\' /><h3>{6}</h3></div></div></a>'));\r\nmarkerArray.push(new L.marker(L.latLng({0}, {1})));\r\n\r\n",
                                                customPin.Position.Latitude.ToString().Replace(",",
                                                        "."),
                                                        customPin.Position.Longitude.ToString().Replace(",", "."),
                                                        customPin.Id,
                                                        EncodePopupText(customPin.Label),
                                                        EncodePopupText(customPin.Address),
                                                        customPin.IconPath,
                                                        customPin.AdditionalInfo,
                                                        Device.OnPlatform(string.Format("href=\\'app_link:open_location_{0}\\'", customPin.Id),
                                                        string.Empty,
                                                        string.Empty));


                            // Both scripts run in order on the main thread: the markers are added
                            // first, then a feature group over markerArray lets fitBounds zoom the
                            // map to the marker.
                            Device.BeginInvokeOnMainThread(() =>
                                    {
                                        InvokeJavaScript(sBuilder.ToString());
                                        InvokeJavaScript("group = new L.featureGroup(markerArray); map.fitBounds(group.getBounds());");
                                    });
                        }
                        catch (Exception mapEx)
                        {
                            // Map failures are logged and queued through ServiceQueue but do not
                            // stop the rest of the refresh.
                            MobileLogger.Log(EventID.Views.ItemDetailsPage.Exception, mapEx);
                            UI.Mobile.Common.Core.Utils.ServiceQueue.ServiceQueue.Add(mapEx);
                        }


                        Device.BeginInvokeOnMainThread(() =>
                                {
                                    MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.Info,
                                            args: MobileLogger.Params(string.Format("Location: {0}", ViewModel.Location != null ? ViewModel.Location.ToString() : "<NULL>")));
                                    // Builds charts for the first carousel item without waiting
                                    // for the user to move the carousel.
                                    CarouselMeter_PositionSelected(null, new SelectedPositionChangedEventArgs(0));
                                });
                    }
                    catch (SessionNotValidException ex)
                    {
                        // Rethrown so it leaves the task. After the finally block runs, awaiting
                        // Task.Run hands it to the outer catch, which shows the session-expired
                        // alert and logs out.
                        throw new SessionNotValidException(ex.Message);
                    }
                    catch (Exception ex)
                    {
                        // Other failures are logged, and the method goes on to the connectivity
                        // check and the second stage.
                        MobileLogger.Log(EventID.Views.LoginPage.Exception, ex);
                    }
                    finally
                    {
                        // Calls base.OnRefresh for a single meter, for the id-based path, or for
                        // several meters with an installation tank when the operator has the
                        // average permission. Example: with three meters and no tank, nothing runs
                        // here, and base.OnRefresh comes from stage two's finally instead.
                        if ((ViewModel.MeterCount > 1 && ViewModel.HasInstallationTank && UserSession.LoggedOperator.HasPermission((int)LORROTEC.Suite.Common.Enums.Operation.WEBSITA_OPERATION_AVG)) ||
                            ViewModel.MeterCount == 1 ||
                            idLocation.HasValue)

                            Device.BeginInvokeOnMainThread(() =>
                                  {
                                      base.OnRefresh();
                                  });
                    }

                });

                if (!IsOnline)
                {
                    await
                    DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                        TranslateExtension.ResourceManager.GetString("NoInternetConnection"),
                        TranslateExtension.ResourceManager.GetString("OK"));
                    MobileLogger.Log(EventID.Forms.Location.LocationDetails.NoInternetConnection);

                    bBack_Click(null, null);
                    return;
                }

                await Task.Run(() =>
                {
                    // Skips stage two for one meter or fewer and for the id-based path; a null
                    // MeterCount compares false and does not skip. This return comes before the
                    // try block, so the finally block below and its base.OnRefresh do not run.
                    if (ViewModel.MeterCount <= 1 || idLocation.HasValue) return;

                    try
                    {
                        OpLocation selectedLocation = Intent.GetValue<OpLocation>(UI.Mobile.Common.Core.Utils.Enums.FieldName.SELECTED_LOCATION);
                        // Reloads the location by the intent's id to get its current meters.
                        selectedLocation = UserSession.MobileDataProvider.GetLocationOnline(selectedLocation.IdLocation);
                        MobileLogger.Log(EventID.Views.ItemDetailsPage.SelectedLocationInfo,
                                        args: MobileLogger.Params(selectedLocation.IdLocation, selectedLocation.ToString()));
                        if (selectedLocation != null)
                        {
                            MobileLogger.Log(EventID.Views.ItemDetailsPage.MetersOnLocation,
                                                           args: MobileLogger.Params(selectedLocation.CurrentMeters != null ? selectedLocation.CurrentMeters.Count.ToString() : "<NULL>"));
                            if (selectedLocation.CurrentMeters == null || selectedLocation.CurrentMeters.Count == 0)
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("MetersNotFound"), TranslateExtension.ResourceManager.GetString("OK"));
                                    bBack_Click(null, null);
                                });
                                return;
                            }

                            // When stage one produced no items, a fresh model is built and updated
                            // and both bindings are set. Otherwise the existing model is updated
                            // and only ItemsSource is reassigned.
                            if (ViewModel.Items == null || ViewModel.Items.Count == 0)
                            {
                                ViewModel = new LocationDetailsViewModel(UserSession, selectedLocation);

                                ViewModel.Update(UserSession, selectedLocation);

                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    if (ViewModel.Items != null && ViewModel.Items.Count > 0) this.BindingContext = ViewModel;
                                });

                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    this.CarouselMeter.ItemsSource = ViewModel.Items;
                                });

                            }
                            else
                            {
                                ViewModel.Update(UserSession, selectedLocation);
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    this.CarouselMeter.ItemsSource = ViewModel.Items;
                                });
                            }

                            Device.BeginInvokeOnMainThread(() =>
                            {
                                MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.Info,
                                                args: MobileLogger.Params(string.Format("Location: {0}", ViewModel.Location != null ? ViewModel.Location.ToString() : "<NULL>")));
                                CarouselMeter_PositionSelected(null, new SelectedPositionChangedEventArgs(0));
                                this.ToolbarItems.Clear();
                            });
                        }
                    }
                    catch (SessionNotValidException ex)
                    {
                        throw new SessionNotValidException(ex.Message);
                    }
                    catch (Exception ex)
                    {
                        MobileLogger.Log(EventID.Views.LoginPage.Exception, ex);
                    }
                    finally
                    {
                        // Runs whenever stage two passes its guard, including after a failure or
                        // the no-meters return.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            base.OnRefresh();
                        });
                    }
                });

                if (!IsOnline)
                {
                    await
                    DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                        TranslateExtension.ResourceManager.GetString("NoInternetConnection"),
                        TranslateExtension.ResourceManager.GetString("OK"));
                    MobileLogger.Log(EventID.Forms.Location.LocationDetails.NoInternetConnection);

                    bBack_Click(null, null);
                    return;
                }
            }
            catch (SessionNotValidException ex)
            {

                // Reached when either stage rethrows a session error; the alert is awaited before
                // logging out.
                MobileLogger.Log(EventID.Views.LoginPage.Exception, ex);

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("SessionExpired"), TranslateExtension.ResourceManager.GetString("OK"));
                    base.Logout();
                });

            }
            catch (Exception ex)
            {
                // Any other failure, including one thrown from a stage's finally block, is logged
                // here without alerting the user.
                MobileLogger.Log(EventID.Forms.Location.LocationList.Exception,
                        args: MobileLogger.Params(ex.Message, ex));
            }
            finally
            {
                MobileLogger.Log(EventID.Forms.Location.LocationList.ExitFunction);
            }
        }
    }
}
