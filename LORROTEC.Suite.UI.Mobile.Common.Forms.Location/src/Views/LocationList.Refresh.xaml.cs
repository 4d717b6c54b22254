/*
 * Reloads the gas-station locations for the page and shows them both as Leaflet markers in a map
 * web view and as rows in a sortable list. OnRefresh runs a first pass on a pool thread using a
 * query limit of 100. That pass builds one JavaScript string that redraws every marker, replaces
 * and binds the LocationViewModel, restores saved sort headers and search text, and sets the two
 * status counters. If that first query returned 100 or more rows, a second pass is started with a
 * much larger limit, and it rebuilds the map, list and counters from the full set. Afterwards the
 * method wires tap handlers on four header stacks, each cycling one sort key. EncodePopupText
 * escapes names and addresses so they fit inside the generated script.
 */
using FFImageLoading.Forms;
using LORROTEC.Suite.Common.Enums;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.ViewModels;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Enums = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    /// <summary>
    /// Location list page
    /// </summary>
    public partial class LocationList : BasePage
    {
        /// <summary>
        /// Method for refreshing the content of the page
        /// </summary>
        protected override async void OnRefresh()
        {
            MobileLogger.Log(EventID.Forms.Location.LocationList.EnterFunction);
            try
            {
                // The offline check runs before any query. The early return skips all header
                // wiring and base.OnRefresh, but it clears againRefresh just as the normal exit
                // does.
                if (!IsOnline)
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
                    MobileLogger.Log(EventID.Forms.Location.LocationList.NoInternetConnection);
                    againRefresh = false;
                    return;
                }

                // The task is created with new Task, so it does nothing until the Start call near
                // the end of the first pass. That call happens only when the first query returned
                // 100 or more rows. The body repeats the first pass with a larger limit and
                // updates the existing view model instead of replacing it.
                Task getAllLocationsTask = new Task(() =>
                {
                    // This check runs on a pool thread, so the alert is posted to the main thread
                    // rather than awaited here.
                    if (!IsOnline)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
                        });

                        MobileLogger.Log(EventID.Forms.Location.LocationList.NoInternetConnection);
                        return;
                    }

                    try
                    {
                        // The column set is built the same way as in the first pass, so both
                        // queries return the same dynamic values for the percentage lookup below.
                        ColumnInfo[] columnsToQuery = Utils.Utils.CreateColumnInfo(UserSession);
                        // int.MaxValue - 1 takes the place of the 100 used by the first pass. Only
                        // GasStation locations are kept. A null result becomes an empty list, so
                        // the marker loop, the list and the counters all see zero items instead of
                        // failing.
                        List<UI.Business.Objects.CORE.OpLocation> locationList = UserSession.MobileDataProvider.GetLocationFilter(columnsToQuery, 1, int.MaxValue - 1, null) as List<UI.Business.Objects.CORE.OpLocation>;
                        if (locationList != null)
                            locationList = locationList.Where(q => q.IdLocationType == (int)LocationType.GasStation).ToList();
                        else
                            locationList = new List<UI.Business.Objects.CORE.OpLocation>();

                        // The map, the list and the counters are rebuilt from the full set,
                        // whatever its size.

                        if (Device.RuntimePlatform.Equals(Device.UWP) || Device.RuntimePlatform.Equals("WinPhone"))
                        {
                            // The activity indicator is shown only on UWP and "WinPhone". It is
                            // hidden on the same platforms further down and again in the outer
                            // finally block.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DisplayActivityIndicator();
                            });
                        }

                        MobileLogger.Log(EventID.Forms.Location.LocationList.LocationListCount,
                            args: MobileLogger.Params(locationList != null ? locationList.Count.ToString() : "<NULL>"));

                        StringBuilder sb = new StringBuilder();

                        // The script empties the existing marker layer and starts a new
                        // markerArray, so each refresh replaces the old markers instead of adding
                        // to them.
                        sb.Append("markers.clearLayers(); markers.remove(); markerArray = undefined;  var markerArray = [];");

                        // Each location is wrapped in a LocationModel, which supplies the
                        // BaseLocation and MeterTypeClass read below.
                        foreach (var pin in locationList.Select(q => new LocationModel(UserSession, q)))
                        {
                            double percentageValue = 0;
                            // ColumnDataTypeDict maps the meter class to a tuple whose Item1, as a
                            // string, selects the dynamic column holding the percentage. A
                            // location without that value gets -1.
                            percentageValue = pin.BaseLocation.GetDynamicValue<double>(UserSession.ActiveViewDefinitions[ReferenceType.Location], LocationModel.ColumnDataTypeDict[pin.MeterTypeClass].Item1.ToString(), -1);

                            CustomPin customPin = new CustomPin
                            {
                                PercentageValue = percentageValue,
                                Id = pin.BaseLocation.IdLocation.ToString(),
                                Label = pin.BaseLocation.Name,
                                Address = pin.BaseLocation.ToString(),
                                Position = new Position(pin.BaseLocation.Latitude, pin.BaseLocation.Longitude)
                            };

                            // Pins with an empty name or address are left off the map only. The
                            // list built further down still includes every location.
                            if (!String.IsNullOrEmpty(customPin.Label) && !String.IsNullOrEmpty(customPin.Address))
                            {
                                // In the C# literal, \\' yields \' in the script, which escapes a
                                // quote inside the single-quoted bindPopup argument. {2} is the
                                // location id, used both in the CSharp.OpenLocation call and as
                                // the div id. Device.OnPlatform takes iOS, Android and WinPhone
                                // values in that order, so the href is added only on iOS. The
                                // Replace handles cultures with a decimal comma: 52,5 becomes
                                // 52.5, which JavaScript would otherwise read as two arguments.
                                // Every drawn marker is also pushed to markerArray so the bounds
                                // can cover it.
                                sb.AppendFormat("markers.addLayer(new L.marker(L.latLng({0}, {1})).bindPopup('<style></style>" +
                                    "<a {7} OnClick=\\'CSharp.OpenLocation({2})\\'><div id=\\'{2}\\' style=\\'display: flex;\\' >" +
                                    "<div class=\\'left\\'><h3>{3}</h3><p>{4}</p></div>" +
                                    "<div class=\\'right\\'><img src=\\'{5}\\' /><h3>{6}</h3></div></div></a>'));\r\n" +
                                    "markerArray.push(new L.marker(L.latLng({0}, {1})));\r\n\r\n",
                                    customPin.Position.Latitude.ToString().Replace(",", "."),
                                    customPin.Position.Longitude.ToString().Replace(",", "."),
                                    customPin.Id,
                                    EncodePopupText(customPin.Label),
                                    EncodePopupText(customPin.Address),
                                    customPin.IconPath,
                                    customPin.AdditionalInfo,
                                    Device.OnPlatform($@"href=\'app_link:open_location_{customPin.Id}\'", String.Empty, String.Empty));
                            }
                        }

                        // Adds the refilled layer to the map and fits the view to the bounds of
                        // every marker pushed above.
                        sb.Append("map.addLayer(markers); var group = L.featureGroup(markerArray); map.fitBounds(group.getBounds());");

                        // The string is taken before Clear, so the posted lambda still receives
                        // the whole script.
                        string toEval = sb.ToString();
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            this.InvokeJavaScript(toEval);
                        });
                        sb.Clear();

                        // Built from all filtered locations, including any left off the map for
                        // lacking a name or address.
                        ObservableCollection<LocationModel> all = new ObservableCollection<LocationModel>(locationList.Select(q => new LocationModel(UserSession, q)));

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // Sorting and filling the view model happen on the UI thread. A
                            // non-empty search box is then re-applied so the full set is filtered
                            // the same way as the first one.
                            all = ViewModel.SortLocations(all);

                            ViewModel.AddAllLocations(all);

                            if (SearchView?.Text != null && SearchView.Text.Length > 0)
                            {
                                SearchButtonPressed(SearchView, null);
                            }
                        });


                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // Counts items whose DeviceStatus is true and false, and these counts
                            // replace the placeholders the first pass shows when it hits the
                            // 100-row limit.
                            int? problemCount = (ViewModel.AllItems.Where(q => q.DeviceStatus)?.Count());
                            int? noProblemCount = (ViewModel.AllItems.Where(q => !q.DeviceStatus)?.Count());


                            this.locationWithProblemCount.Text = problemCount.HasValue ? problemCount.ToString() : "0";
                            this.locationWithoutProblemCount.Text = noProblemCount.HasValue ? noProblemCount.ToString() : "0";


                            // Refits the map after the list and counters are updated, using the
                            // markerArray filled by the script above.
                            this.InvokeJavaScript("group = new L.featureGroup(markerArray); map.fitBounds(group.getBounds());");
                        });

                        if (Device.RuntimePlatform.Equals(Device.UWP) || Device.RuntimePlatform.Equals("WinPhone"))
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                this.HideActivityIndicator();
                            });
                        }
                    }
                    catch (SessionNotValidException sessionExc)
                    {
                        // A session failure is rethrown as the same type, so the outer handler can
                        // still log out. Any other error is wrapped with the original kept as its
                        // inner exception.
                        throw new SessionNotValidException(sessionExc.Message);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message, ex);
                    }
                });

                // The first pass runs on the thread pool and is awaited, so its exceptions, and
                // those of the second pass, reach the outer catch blocks. Work posted with
                // BeginInvokeOnMainThread runs later on the UI thread, so exceptions thrown there
                // are not caught here.
                await Task.Run(async () =>
                {
                    if (!IsOnline)
                    {
                        await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
                        MobileLogger.Log(EventID.Forms.Location.LocationList.NoInternetConnection);
                        return;
                    }

                    // count stays null when the query returns null. In that case it is later taken
                    // from the list view items instead.
                    int? count = null;
                    try
                    {
                        ColumnInfo[] columnsToQuery = Utils.Utils.CreateColumnInfo(UserSession);
                        // count is taken before the GasStation filter, so the 100-row check below
                        // uses the raw result size. For example, 100 rows of which 60 are gas
                        // stations still gives a count of 100, which starts the second pass.
                        List<UI.Business.Objects.CORE.OpLocation> locationList = UserSession.MobileDataProvider.GetLocationFilter(columnsToQuery, 1, 100, null) as List<UI.Business.Objects.CORE.OpLocation>;
                        count = locationList?.Count;

                        if (locationList != null)
                            locationList = locationList.Where(q => q.IdLocationType == (int)LocationType.GasStation).ToList();

                        MobileLogger.Log(EventID.Forms.Location.LocationList.LocationListCount,
                            args: MobileLogger.Params(locationList != null ? locationList.Count.ToString() : "<NULL>"));

                        // Each refresh creates a new view model from the filtered locations. It is
                        // bound to the page further down, on the UI thread.
                        ViewModel = new LocationViewModel(UserSession, locationList);

                        StringBuilder sb = new StringBuilder();

                        sb.Append("markers.clearLayers(); markers.remove(); markerArray = undefined;  var markerArray = [];");

                        foreach (UI.Business.Objects.CORE.OpLocation location in locationList)
                        {
                            // The meter class is read from dynamic value 10025, defaulting to 0,
                            // and cast to MeterTypeClass. It then selects the percentage column
                            // the same way LocationModel does in the second pass.
                            LORROTEC.Suite.Common.Enums.MeterTypeClass meterTypeClass = (LORROTEC.Suite.Common.Enums.MeterTypeClass)location.GetDynamicValue<int>(UserSession.ActiveViewDefinitions[ReferenceType.Location], 10025, 0);
                            double percentageValue = 0;
                            percentageValue = location.GetDynamicValue<double>(UserSession.ActiveViewDefinitions[ReferenceType.Location], LocationModel.ColumnDataTypeDict[meterTypeClass].Item1.ToString(), -1);

                            CustomPin customPin = new CustomPin
                            {
                                PercentageValue = percentageValue,
                                Id = location.IdLocation.ToString(),
                                Label = location.Name,
                                Address = location.ToString(),
                                Position = new Position(location.Latitude, location.Longitude)
                            };

                            if (!String.IsNullOrEmpty(customPin.Label) && !String.IsNullOrEmpty(customPin.Address))
                            {
                                // This is the same marker template as in the second pass. Only the
                                // leading space before markerArray.push differs, which does not
                                // change the script.
                                sb.AppendFormat("markers.addLayer(new L.marker(L.latLng({0}, {1})).bindPopup('<style></style>" +
                                    "<a {7} OnClick=\\'CSharp.OpenLocation({2})\\'><div id=\\'{2}\\' style=\\'display: flex;\\' >" +
                                    "<div class=\\'left\\'><h3>{3}</h3><p>{4}</p></div>" +
                                    "<div class=\\'right\\'><img src=\\'{5}\\' /><h3>{6}</h3></div></div></a>'));\r\n" +
                                    " markerArray.push(new L.marker(L.latLng({0}, {1})));\r\n\r\n",
                                    customPin.Position.Latitude.ToString().Replace(",", "."),
                                    customPin.Position.Longitude.ToString().Replace(",", "."),
                                    customPin.Id,
                                    EncodePopupText(customPin.Label),
                                    EncodePopupText(customPin.Address),
                                    customPin.IconPath,
                                    customPin.AdditionalInfo,
                                    Device.OnPlatform($@"href=\'app_link:open_location_{customPin.Id}\'", String.Empty, String.Empty));
                            }
                        }

                        sb.Append("map.addLayer(markers); var group = L.featureGroup(markerArray); map.fitBounds(group.getBounds());");

                        string toEval = sb.ToString();
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            this.InvokeJavaScript(toEval);
                        });
                        sb.Clear();


                        // All page updates for the first pass happen in this one post: search
                        // restore, map visibility, binding, saved sorts, list contents and
                        // counters.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // Restores the last saved search text and shows the search box, so the
                            // search check below re-applies it to the new list.
                            if (UserSession.OperatorSettings != null && !String.IsNullOrEmpty(UserSession.OperatorSettings.LastLocationListSearchValue))
                            {
                                this.SearchView.Text = UserSession.OperatorSettings.LastLocationListSearchValue;
                                this.SearchView.IsVisible = true;
                            }

                            this.MapView.IsVisible = true;

                            // The nested post queues the bounds fit behind the rest of this UI
                            // work.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                this.InvokeJavaScript("group = new L.featureGroup(markerArray); map.fitBounds(group.getBounds());");
                            });

                            BindingContext = ViewModel;

                            // A missing SortTypeDictionary or key yields null, and that header
                            // stays unsorted. The four blocks add headers in the order
                            // LocationStatus, FuelLevel, LocationName, LastReadoutDate, and that
                            // is the order they take in SortableHeaders after a refresh.
                            SortType? locationStatusSortType = SortTypeDictionary == null || !SortTypeDictionary.ContainsKey(Enums.SortableHeaderType.LocationStatus) ? (SortType?)null : SortTypeDictionary[Enums.SortableHeaderType.LocationStatus];
                            if (locationStatusSortType.HasValue)
                            {
                                ViewModel.SortableHeaders.Add(new SortableHeader(Enums.SortableHeaderType.LocationStatus, locationStatusSortType.Value));

                                deviceStatusSortIcon.Source = StyleManager.GetImageSource(locationStatusSortType == SortType.Descending ? "sortDesc.png" : "sortAsc.png");
                                AddSortType(Enums.SortableHeaderType.LocationStatus, locationStatusSortType.Value);
                            }

                            SortType? fuelLevelSortType = SortTypeDictionary == null || !SortTypeDictionary.ContainsKey(Enums.SortableHeaderType.FuelLevel) ? (SortType?)null : SortTypeDictionary[Enums.SortableHeaderType.FuelLevel];
                            if (fuelLevelSortType.HasValue)
                            {
                                ViewModel.SortableHeaders.Add(new SortableHeader(Enums.SortableHeaderType.FuelLevel, fuelLevelSortType.Value));

                                fuelStatusSortIcon.Source = StyleManager.GetImageSource(fuelLevelSortType == SortType.Descending ? "sortDesc.png" : "sortAsc.png");
                                AddSortType(Enums.SortableHeaderType.FuelLevel, fuelLevelSortType.Value);
                            }

                            SortType? locationNameType = SortTypeDictionary == null || !SortTypeDictionary.ContainsKey(Enums.SortableHeaderType.LocationName) ? (SortType?)null : SortTypeDictionary[Enums.SortableHeaderType.LocationName];
                            if (locationNameType.HasValue)
                            {
                                ViewModel.SortableHeaders.Add(new SortableHeader(Enums.SortableHeaderType.LocationName, locationNameType.Value));

                                locationSortIcon.Source = StyleManager.GetImageSource(locationNameType.Value == SortType.Descending ? "sortDesc.png" : "sortAsc.png");
                                AddSortType(Enums.SortableHeaderType.LocationName, locationNameType.Value);
                            }

                            SortType? LastReadoutDateType = SortTypeDictionary == null || !SortTypeDictionary.ContainsKey(Enums.SortableHeaderType.LastReadoutDate) ? (SortType?)null : SortTypeDictionary[Enums.SortableHeaderType.LastReadoutDate];
                            if (LastReadoutDateType.HasValue)
                            {
                                ViewModel.SortableHeaders.Add(new SortableHeader(Enums.SortableHeaderType.LastReadoutDate, LastReadoutDateType.Value));

                                readoutDateSortIcon.Source = StyleManager.GetImageSource(LastReadoutDateType.Value == SortType.Descending ? "sortDesc.png" : "sortAsc.png");
                                AddSortType(Enums.SortableHeaderType.LastReadoutDate, LastReadoutDateType.Value);
                            }

                            // The list is filled with the filtered locations, and a non-empty
                            // search box is then re-applied to it.
                            ViewModel.AddAllLocations(locationList);

                            if (SearchView?.Text != null && SearchView.Text.Length > 0)
                            {
                                SearchButtonPressed(SearchView, null);
                            }

                            // Removing and then adding the handler keeps exactly one subscription,
                            // however many times the page is refreshed.
                            ItemsListView.ItemAppearing -= ItemsListView_ItemAppearing;
                            ItemsListView.ItemAppearing += ItemsListView_ItemAppearing;

                            ItemsListView.Refreshing -= ItemsListView_Refreshing;
                            ItemsListView.Refreshing += ItemsListView_Refreshing;

                            // The counters are taken from ListViewItems, which is what the list
                            // currently shows after any search.
                            int? locationProblemCount = (ViewModel.ListViewItems.Where(q => q.DeviceStatus)?.Count());
                            int? locationNoProblemCount = (ViewModel.ListViewItems.Where(q => !q.DeviceStatus)?.Count());


                            // Under 100 rows, the first pass already holds everything, so its
                            // counts are shown. At 100 or more, placeholders are shown until the
                            // second pass sets counts over the full set.
                            if (locationList.Count < 100)
                            {
                                ViewModel.AddAllLocations(locationList);

                                this.locationWithProblemCount.Text = locationProblemCount.HasValue ? locationProblemCount.Value.ToString() : TranslateExtension.ResourceManager.GetString("EmptyValuePlaceholder");
                                this.locationWithoutProblemCount.Text = locationNoProblemCount.HasValue ? locationNoProblemCount.Value.ToString() : TranslateExtension.ResourceManager.GetString("EmptyValuePlaceholder");
                            }
                            else
                            {
                                this.locationWithProblemCount.Text = TranslateExtension.ResourceManager.GetString("EmptyValuePlaceholder");
                                this.locationWithoutProblemCount.Text = TranslateExtension.ResourceManager.GetString("EmptyValuePlaceholder");
                            }

                            ObservableCollection<LocationModel> all = ViewModel.AllItems != null && ViewModel.AllItems.Count > 0 ? ViewModel.AllItems : (ObservableCollection<LocationModel>)ItemsListView.ItemsSource;

                            if (SearchView.IsVisible)
                            {
                                all = ViewModel.FilterLocations(UserSession.OperatorSettings.LastLocationListSearchValue, all);
                            }
                        });
                    }
                    catch (SessionNotValidException sessionExc)
                    {
                        throw new SessionNotValidException(sessionExc.Message);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message, ex);
                    }

                    // This covers a null query result: the count falls back to the rows the list
                    // view holds.
                    if (!count.HasValue && ViewModel.ListViewItems != null)
                    {
                        count = ViewModel.ListViewItems.Count;
                    }

                    // The info label is hidden once any row came back. count is the unfiltered
                    // size, so it can be positive even when no gas station is listed.
                    if (count.HasValue && count > 0)
                    {
                        Device.BeginInvokeOnMainThread(() => listviewInfoLabel.IsVisible = false);
                    }

                    // Starts the cold task and awaits it, so its failures propagate through this
                    // pass into the outer catch blocks.
                    if (count.HasValue && count.Value >= 100)
                    {
                        getAllLocationsTask.Start();
                        await getAllLocationsTask;
                    }
                });
            }
            catch (SessionNotValidException ex)
            {
                // Session failures are logged, the user is told the session expired, and then the
                // user is logged out.
                MobileLogger.Log(EventID.Forms.Location.LocationList.Exception, ex);

                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("SessionExpired"), TranslateExtension.ResourceManager.GetString("OK"));
                Logout();
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.Location.LocationList.Exception, ex);

                // Any other failure is logged, and the message shown depends on whether the device
                // is still online.
                if (!IsOnline)
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
                }
                else
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("UnexpectedErrorOccurredDuringConnectingToServer"), TranslateExtension.ResourceManager.GetString("OK"));
                }
            }
            finally
            {
                // This runs on every outcome, success or failure, and posts the hiding of the map
                // view and the activity indicator to the UI thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.MapView.IsVisible = false;
                    this.HideActivityIndicator();
                });
            }

            HideBottomButton(2);

            // Clearing first leaves exactly one tap recognizer on the header, however many times
            // the page is refreshed. The catch blocks above do not rethrow, so this wiring also
            // runs after a failed load.
            this.fuelStatusStack.GestureRecognizers.Clear();
            // Each tap moves the fuel-level sort through three states: none, then ascending, then
            // descending, then none again. A removed header loses its saved order number and its
            // icon.
            this.fuelStatusStack.GestureRecognizers.Add(new TapGestureRecognizer((sender, e) =>
            {
                SortableHeader fuelLevelType = ViewModel.SortableHeaders.FirstOrDefault(q => q.HeaderType == Enums.SortableHeaderType.FuelLevel);
                if (fuelLevelType != null && fuelLevelType.SortType == SortType.Ascending)
                {
                    fuelLevelType.SortType = SortType.Descending;

                    fuelStatusSortIcon.Source = StyleManager.GetImageSource("sortDesc.png");
                    AddSortType(Enums.SortableHeaderType.FuelLevel, SortType.Descending);
                }
                else if (fuelLevelType != null && fuelLevelType.SortType == SortType.Descending)
                {
                    ViewModel.SortableHeaders.Remove(fuelLevelType);

                    UserSession.OperatorSettings.FuelLevelSortTypeOrderNbr = null;

                    fuelStatusSortIcon.Source = null;
                    AddSortType(Enums.SortableHeaderType.FuelLevel, null);
                }
                else
                {
                    ViewModel.SortableHeaders.Add(new SortableHeader(Enums.SortableHeaderType.FuelLevel, SortType.Ascending));
                    // The saved order number is the header's index in SortableHeaders. For
                    // example, with LocationName already present at index 0, adding FuelLevel
                    // stores 1.
                    UserSession.OperatorSettings.FuelLevelSortTypeOrderNbr = ViewModel.SortableHeaders.Count - 1;

                    fuelStatusSortIcon.Source = StyleManager.GetImageSource("sortAsc.png");
                    AddSortType(Enums.SortableHeaderType.FuelLevel, SortType.Ascending);
                }

                // The rows to sort come from AllItems when it has any, otherwise from the current
                // ItemsSource. They are narrowed by the saved search text when the search box is
                // visible, then sorted and assigned back to the list.
                ObservableCollection<LocationModel> all = ViewModel.AllItems != null && ViewModel.AllItems.Count > 0 ? ViewModel.AllItems : (ObservableCollection<LocationModel>)ItemsListView.ItemsSource;

                if (SearchView.IsVisible)
                {
                    all = ViewModel.FilterLocations(UserSession.OperatorSettings.LastLocationListSearchValue, all);
                }

                ItemsListView.ItemsSource = ViewModel.SortLocations(all);
            }));

            // Same three-state cycle as the fuel header, applied to the location name sort and its
            // saved order number.
            this.locationStack.GestureRecognizers.Clear();
            this.locationStack.GestureRecognizers.Add(new TapGestureRecognizer((sender, e) =>
            {
                SortableHeader locationNameType = ViewModel.SortableHeaders.FirstOrDefault(q => q.HeaderType == Enums.SortableHeaderType.LocationName);
                if (locationNameType != null && locationNameType.SortType == SortType.Ascending)
                {
                    locationNameType.SortType = SortType.Descending;

                    locationSortIcon.Source = StyleManager.GetImageSource("sortDesc.png");
                    AddSortType(Enums.SortableHeaderType.LocationName, SortType.Descending);
                }
                else if (locationNameType != null && locationNameType.SortType == SortType.Descending)
                {
                    ViewModel.SortableHeaders.Remove(locationNameType);

                    UserSession.OperatorSettings.LocationNameSortTypeOrderNbr = null;

                    locationSortIcon.Source = null;
                    AddSortType(Enums.SortableHeaderType.LocationName, null);
                }
                else
                {
                    ViewModel.SortableHeaders.Add(new SortableHeader(Enums.SortableHeaderType.LocationName, SortType.Ascending));
                    UserSession.OperatorSettings.LocationNameSortTypeOrderNbr = ViewModel.SortableHeaders.Count - 1;

                    locationSortIcon.Source = StyleManager.GetImageSource("sortAsc.png");
                    AddSortType(Enums.SortableHeaderType.LocationName, SortType.Ascending);
                }

                ObservableCollection<LocationModel> all = ViewModel.AllItems != null && ViewModel.AllItems.Count > 0 ? ViewModel.AllItems : (ObservableCollection<LocationModel>)ItemsListView.ItemsSource;

                if (SearchView.IsVisible)
                {
                    all = ViewModel.FilterLocations(UserSession.OperatorSettings.LastLocationListSearchValue, all);
                }

                ItemsListView.ItemsSource = ViewModel.SortLocations(all);
            }));

            // Same three-state cycle, applied to the last readout date sort and its saved order
            // number.
            this.readoutDateStack.GestureRecognizers.Clear();
            this.readoutDateStack.GestureRecognizers.Add(new TapGestureRecognizer((sender, e) =>
            {
                SortableHeader readoutDateType = ViewModel.SortableHeaders.FirstOrDefault(q => q.HeaderType == Enums.SortableHeaderType.LastReadoutDate);
                if (readoutDateType != null && readoutDateType.SortType == SortType.Ascending)
                {
                    readoutDateType.SortType = SortType.Descending;

                    readoutDateSortIcon.Source = StyleManager.GetImageSource("sortDesc.png");
                    AddSortType(Enums.SortableHeaderType.LastReadoutDate, SortType.Descending);
                }
                else if (readoutDateType != null && readoutDateType.SortType == SortType.Descending)
                {
                    ViewModel.SortableHeaders.Remove(readoutDateType);

                    UserSession.OperatorSettings.LastReadoutDateSortTypeOrderNbr = null;

                    readoutDateSortIcon.Source = null;
                    AddSortType(Enums.SortableHeaderType.LastReadoutDate, null);
                }
                else
                {
                    ViewModel.SortableHeaders.Add(new SortableHeader(Enums.SortableHeaderType.LastReadoutDate, SortType.Ascending));
                    UserSession.OperatorSettings.LastReadoutDateSortTypeOrderNbr = ViewModel.SortableHeaders.Count - 1;

                    readoutDateSortIcon.Source = StyleManager.GetImageSource("sortAsc.png");
                    AddSortType(Enums.SortableHeaderType.LastReadoutDate, SortType.Ascending);
                }

                ObservableCollection<LocationModel> all = ViewModel.AllItems != null && ViewModel.AllItems.Count > 0 ? ViewModel.AllItems : (ObservableCollection<LocationModel>)ItemsListView.ItemsSource;

                if (SearchView.IsVisible)
                {
                    all = ViewModel.FilterLocations(UserSession.OperatorSettings.LastLocationListSearchValue, all);
                }

                ItemsListView.ItemsSource = ViewModel.SortLocations(all);
            }));

            // Same three-state cycle, applied to the location status sort, which uses the
            // deviceStatusSortIcon.
            this.deviceStatusStack.GestureRecognizers.Clear();
            this.deviceStatusStack.GestureRecognizers.Add(new TapGestureRecognizer((sender, e) =>
            {
                SortableHeader locationStatusType = ViewModel.SortableHeaders.FirstOrDefault(q => q.HeaderType == Enums.SortableHeaderType.LocationStatus);
                if (locationStatusType != null && locationStatusType.SortType == SortType.Ascending)
                {
                    locationStatusType.SortType = SortType.Descending;

                    deviceStatusSortIcon.Source = StyleManager.GetImageSource("sortDesc.png");
                    AddSortType(Enums.SortableHeaderType.LocationStatus, SortType.Descending);
                }
                else if (locationStatusType != null && locationStatusType.SortType == SortType.Descending)
                {
                    ViewModel.SortableHeaders.Remove(locationStatusType);

                    UserSession.OperatorSettings.LocationStatusSortTypeOrderNbr = null;

                    deviceStatusSortIcon.Source = null;
                    AddSortType(Enums.SortableHeaderType.LocationStatus, null);
                }
                else
                {
                    ViewModel.SortableHeaders.Add(new SortableHeader(Enums.SortableHeaderType.LocationStatus, SortType.Ascending));
                    UserSession.OperatorSettings.LocationStatusSortTypeOrderNbr = ViewModel.SortableHeaders.Count - 1;

                    deviceStatusSortIcon.Source = StyleManager.GetImageSource("sortAsc.png");
                    AddSortType(Enums.SortableHeaderType.LocationStatus, SortType.Ascending);
                }

                ObservableCollection<LocationModel> all = ViewModel.AllItems != null && ViewModel.AllItems.Count > 0 ? ViewModel.AllItems : (ObservableCollection<LocationModel>)ItemsListView.ItemsSource;

                if (SearchView.IsVisible)
                {
                    all = ViewModel.FilterLocations(UserSession.OperatorSettings.LastLocationListSearchValue, all);
                }

                ItemsListView.ItemsSource = ViewModel.SortLocations(all);
            }));

            // base.OnRefresh runs only after the loads and the header wiring are done. It is
            // skipped only by the early offline return at the top of the method.
            base.OnRefresh();
            againRefresh = false;

            MobileLogger.Log(EventID.Forms.Location.LocationList.ExitFunction);
        }

        /// <summary>
        /// Encodes plain text for use inside the single-quoted popup markup of a map marker
        /// </summary>
        private static string EncodePopupText(string value)
        {
            // The text is HTML-encoded first, because it ends up in popup markup. It is then
            // escaped for the single-quoted JavaScript string. Backslashes are doubled before
            // quotes are escaped; otherwise the backslash added for each quote would be doubled
            // too. Line breaks and U+2028/U+2029 become escape sequences so the literal stays on
            // one line. For example, a\b becomes a\\b, and a CR LF pair becomes \r\n as four
            // characters.
            return WebUtility.HtmlEncode(value)
                .Replace("\\", "\\\\")
                .Replace("'", "\\'")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028")
                .Replace("\u2029", "\\u2029");
        }
    }
}
