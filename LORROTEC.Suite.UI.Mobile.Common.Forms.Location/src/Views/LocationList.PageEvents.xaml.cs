/*
 * Handles the events of a location list page that can switch between a list and a web-based map.
 * On appearing, the bottom map and search buttons are wired to handlers that toggle the map view
 * and the two search bars, carry the search text between them and tint the button icons. Searches
 * run on a worker thread guarded by SearchButtonPressedTaskStatus, filter and sort through the
 * view model, and hand results to the list on the main thread. Scrolling near the end appends
 * further items from ViewModel.AllItems. Selecting a row or pressing back records navigation flags
 * in Intent and sends it to "MainApp", and map scripts go through InvokeJavaScript, which buffers
 * them in jsToInvoke until isMapLoaded is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;

using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;

using Xamarin.Forms;
using Utils = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.ViewModels;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FFImageLoading.Transformations;
using FFImageLoading.Forms;
using FFImageLoading.Work;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
	public partial class LocationList : BasePage, IMapPage
	{
        /// <summary>
        /// Back button pressed
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            // While the map is showing, back only closes the map: MapClick toggles it off, retints
            // the map button and moves an open search bar back to the list, and the page stays.
            if (MapView != null && MapView.IsVisible == true)
            {
                MapClick(GetButton((int)BottomMenuButton.Map), null);
                return true;
            }

            // Otherwise back becomes a navigation message: RefreshCurrentContainer is removed and
            // MoveBack set before Intent is sent to "MainApp"; returning true in both branches
            // keeps the platform from running its own back navigation.
            Intent.DeleteValue(FieldName.RefreshCurrentContainer);
            Intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.NetworkRestored, Intent, "MainApp");

            return true;
        }

        /// <summary>
        /// OnAppearing event
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // MapClick is rebuilt on every appearance and registered on the map button below;
            // OnBackButtonPressed also calls it directly, passing the map button as sender.
            MapClick = (sender, e) =>
            {
                
                // Visibility is flipped first, so showMap and the branches below describe the
                // state being switched to.
                MapView.IsVisible = !MapView.IsVisible;
                bool showMap = MapView.IsVisible;
                string color = string.Empty;

                if (showMap == true)
                {
                    color = StyleManager.GetStyleElement<string>("CompanyColorAlpha");

                    // Only an open search bar is carried over: the list bar is hidden, the map bar
                    // shown and given the same text, so a typed filter stays visible after the
                    // switch; the else branch does the reverse.
                    if (SearchView.IsVisible == true)
                    {
                        SearchView.IsVisible = false;
                        MapSearchView.IsVisible = true;
                        MapSearchView.Text = SearchView.Text;
                    }
                }
                else
                {
                    color = StyleManager.GetStyleElement<string>("WhiteAlpha");

                    if (MapSearchView.IsVisible == true)
                    {
                        MapSearchView.IsVisible = false;
                        SearchView.IsVisible = true;
                        SearchView.Text = MapSearchView.Text;
                    }
                }

                // The icon tint marks the button as on (CompanyColorAlpha) or off (WhiteAlpha);
                // tinting is skipped on UWP and WinPhone.
                if (Device.RuntimePlatform != "UWP" && Device.RuntimePlatform != "WinPhone")
                {

                    (sender as CachedImage).Transformations = new List<ITransformation> {
                        new TintTransformation(color) { EnableSolidColor = false }
                    };
                }

                // Fits the map to every marker in markerArray on each toggle; if the map has not
                // loaded yet InvokeJavaScript queues this script, which ends in a semicolon so
                // queued scripts can be joined.
                InvokeJavaScript("group = new L.featureGroup(markerArray); map.fitBounds(group.getBounds());");

            };

            UpdateBottomButton((int)BottomMenuButton.Map, null, MapClick);
			// The search button acts on whichever view is current: with the map open it toggles
			// the map search bar, otherwise the list search bar, copying text from the other bar
			// so both stay in step.
			UpdateBottomButton((int)BottomMenuButton.Search, null, (sender, e) =>
			{
                bool showSearch = false;

                // If map is on
                if (MapView.IsVisible == true)
                {
                    MapSearchView.IsVisible = !MapSearchView.IsVisible;
                    MapSearchView.Text = SearchView.Text;
                    showSearch = MapSearchView.IsVisible;
                }
                else // Map is off
                {
                    SearchView.IsVisible = !SearchView.IsVisible;
                    SearchView.Text = MapSearchView.Text;
                    showSearch = SearchView.IsVisible;
                }

                string color = string.Empty;

                // Opening a search focuses the bar just shown; closing unfocuses it and reruns the
                // search with showAllLocation true, which clears both bars and reloads the full
                // list.
                if (showSearch == true)
                {
                    color = StyleManager.GetStyleElement<string>("CompanyColorAlpha");

                    if (MapView.IsVisible == false)
                    {
                        SearchView.Focus();
                    }
                    else
                    {
                        MapSearchView.Focus();
                    }
                }
                else
                {
                    color = StyleManager.GetStyleElement<string>("WhiteAlpha");

                    if (MapView.IsVisible == false)
                    {
                        SearchView.Unfocus();
                    }
                    else
                    {
                        MapSearchView.Unfocus();
                    }

                    SearchButtonPressedTask(null, null, true);
                }

                if (Device.RuntimePlatform != "UWP" && Device.RuntimePlatform != "WinPhone")
                {

                    (sender as CachedImage).Transformations = new List<ITransformation> {
                        new TintTransformation(color) { EnableSolidColor = false }
                    };
                }
            });
        }


        /// <summary>
        /// OnDisappearing event
        /// </summary>
        protected override void OnDisappearing()
        {
            // ItemsListView_ItemSelected disables the list while it navigates away; re-enabling it
            // here lets the list accept taps when the page is shown again.
            ItemsListView.IsEnabled = true;
            base.OnDisappearing();           
        }

        /// <summary>
        /// Create bottom buttons
        /// </summary>
        protected override void CreateBottomButtonMenu(ref BottomButton[] bottomButtonArray, bool isVisible, out bool useCustomButton)
        {
            // The caller's isVisible is ignored; the base menu is always created visible.
            base.CreateBottomButtonMenu(ref bottomButtonArray, true, out useCustomButton);
        }

        /// <summary>
        /// Handles ListView refresh
        /// </summary>
        private void ItemsListView_Refreshing(object sender, EventArgs e)
        {
            // againRefresh blocks a second pull-to-refresh; this method only sets it and never
            // clears it, so while it stays true every further pull returns at once.
            if (againRefresh)
                return;
            DisplayActivityIndicator();
            againRefresh = true;
            

            OnRefresh();

            // The pull indicator is stopped as soon as OnRefresh returns.
            ItemsListView.IsRefreshing = false;
        }

        /// <summary>
        /// Handle list scroller
        /// </summary>
        private void ItemsListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Paging runs on a worker thread; only the AddRange that changes the bound collection
            // is posted to the main thread.
            Task.Run(() =>
            { 
                // Nothing happens until the appearing item is among the last ten and at least 50
                // items are shown; an item not found in the list yields -1 and is ignored.
                if (ViewModel.ListViewItems.IndexOf(e.Item as LocationModel) < (ViewModel.ListViewItems.Count - 10))
                {
                    return;
                }

                if (ViewModel.ListViewItems.Count < 50)
                {
                    return;
                }

                MobileLogger.Log(EventID.Forms.Location.LocationList.EnterFunction, (object[])null);
                DateTime startTime = DateTime.Now;

                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                    case Device.UWP:
                    case "WinPhone":
                        {
                            // Android, UWP and WinPhone load pages of up to 50 once the
                            // tenth-from-last item appears. Example: with 50 shown and AllItems
                            // holding 120, item 40 appearing adds items 50-99; at 100 shown, item
                            // 90 adds the last 20; at 120 shown the Count check stops further
                            // loading. ToList copies AllItems so GetRange can be used.
                            LocationModel item = ViewModel.ListViewItems[ViewModel.ListViewItems.Count - 10];
                            if ((e.Item as LocationModel) != item || ViewModel.AllItems == null || ViewModel.ListViewItems.Count >= ViewModel.AllItems.Count)
                            {
                                return;
                            }

                            List<LocationModel> newLocationList = ViewModel.AllItems.ToList().GetRange(ViewModel.ListViewItems.Count, Math.Min(50, ViewModel.AllItems.Count - ViewModel.ListViewItems.Count));
                            MobileLogger.Log(EventID.Forms.Location.LocationList.Info, MobileLogger.Params(string.Format("newLocationList.Count: {0}", newLocationList.Count)));
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                ViewModel.ListViewItems.AddRange(newLocationList);
                            });
                            break;
                        }
                    case Device.iOS:
                        {
                            // iOS waits for the very last item and appends a single item each
                            // time, e.g. with 60 of 80 shown, item 59 appearing adds item 60.
                            LocationModel item = ViewModel.ListViewItems[ViewModel.ListViewItems.Count - 1];
                            if ((e.Item as LocationModel) != item || ViewModel.AllItems == null || ViewModel.ListViewItems.Count >= ViewModel.AllItems.Count)
                            {
                                return;
                            }
                            List<LocationModel> newLocationList = ViewModel.AllItems.ToList().GetRange(ViewModel.ListViewItems.Count, 1);
                            MobileLogger.Log(EventID.Forms.Location.LocationList.Info, MobileLogger.Params(string.Format("newLocationList.Count: {0}", newLocationList.Count)));
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                ViewModel.ListViewItems.AddRange(newLocationList);
                            });
                            break;
                        }
                }
            });
            
        }

        /// <summary>
        /// Handle ItemSelected event
        /// </summary>
        private void ItemsListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The list is disabled at once so a second tap cannot start another navigation while
            // this one is sent.
            ItemsListView.IsEnabled = false;
            try
            {
                MobileLogger.Log(EventID.Forms.Location.LocationList.EnterFunction, (object[])null);

                LocationModel selection = e.SelectedItem as LocationModel;
                // A null selection comes from clearing SelectedItem below, which raises this event
                // again; that pass only resets IsLocationSelected and re-enables the list.
                if (selection == null)
                {
                    IsLocationSelected = false;
                    ItemsListView.IsEnabled = true;
                    return;
                }

                // The chosen location's BaseLocation goes to "MainApp" together with RefreshMap
                // false, RefreshCurrentContainer true and MoveNext true.
                Intent.AddValue(FieldName.PreSelectedLocation, selection.BaseLocation);
                Intent.AddValue(FieldName.RefreshMap, false);
                Intent.AddValue(FieldName.RefreshCurrentContainer, true);
                Intent.AddValue(FieldName.MoveNext, true);

                SendMessage(MessageSource.NetworkRestored, Intent, "MainApp");

                // Clearing the selection lets the same row be selected again later.
                ItemsListView.SelectedItem = null;


                MobileLogger.Log(EventID.Forms.Location.LocationList.ExitFunction, (object[])null);
            }
            catch (Exception exception)
            {
                // Failures are queued with ServiceQueue and logged; the list then stays disabled
                // until OnDisappearing re-enables it.
                ServiceQueue.Add(exception);
                MobileLogger.Log(EventID.Forms.Location.LocationList.Exception, exception);
            }
        }

        /// <summary>
        /// SearchBar entry point: filters by the bar's trimmed text instead of resetting to all
        /// locations.
        /// </summary>
        public void SearchButtonPressed(object sender, EventArgs e)
        {
            SearchButtonPressedTask(sender, e, false);
        }

        /// <summary>
        /// Runs one search at a time on a worker thread; showAllLocation true ignores any typed
        /// text, clears both search bars and searches with an empty filter.
        /// </summary>
        public void SearchButtonPressedTask(object sender, EventArgs e, bool showAllLocation)
        {
            bool ownsSearch = false;
            Task.Run(() =>
            { 
                try
                {
                // With showAllLocation and a SearchBar sender, an empty bar means there is nothing
                // to reset, so the call ends; a null sender, as from the search button, always
                // proceeds.
                if (showAllLocation == true)
                {
                    if (sender != null)
                    {
                        if(string.IsNullOrEmpty((sender as SearchBar).Text))
                         return;
                        }
                    }

                    // A search arriving while another runs is dropped, not queued; only the run
                    // that set Running gets ownsSearch, so finally releases the flag only for its
                    // own run.
                    if (SearchButtonPressedTaskStatus == TaskStatus.Running)
                {
                    return;
                }
                else
                {
                    SearchButtonPressedTaskStatus = TaskStatus.Running;
                    ownsSearch = true;
                }

                DateTime startTime = DateTime.Now;

                // Create list of pins
                List<Utils.CustomPin> pins = null;
                // Example: bar text " pump 3 " gives filter "pump 3"; with showAllLocation, or a
                // null or non-SearchBar sender, the filter is empty.
                string filter = showAllLocation == true ? string.Empty : ((sender as SearchBar)?.Text?.Trim()) ?? string.Empty;

                if (showAllLocation == true)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        MapSearchView.Text = SearchView.Text =  string.Empty;
                    });
                }

                // Set last search value
                if (UserSession.OperatorSettings != null)
                {
                    // The filter is saved as LastLocationListSearchValue, an empty string after a
                    // reset.
                    UserSession.OperatorSettings.LastLocationListSearchValue = filter;
                }

                ObservableCollection<LocationModel> filteredItems = null;
                    // FilterLocations receives MapView by reference and also returns the pins; a
                    // non-empty result is sorted by ViewModel.SortLocations and cut to its first
                    // 100 items.
                    filteredItems = this.ViewModel.FilterLocations(ref MapView, filter, out pins, null);
                    if (filteredItems != null && (filteredItems).Count > 0)
                {
                    filteredItems = new ObservableCollection<LocationModel>(ViewModel.SortLocations(filteredItems).Take(100));
                }

                    Device.BeginInvokeOnMainThread(() =>
                    {
                    // A null or empty result clears the list, shows listviewInfoLabel and
                    // unfocuses SearchView.
                    if (filteredItems != null && (filteredItems).Count > 0)
                    {
                        ItemsListView.ItemsSource = filteredItems;
                        listviewInfoLabel.IsVisible = false;
                    }
                    else
                    {
                        ItemsListView.ItemsSource = null;
                        listviewInfoLabel.IsVisible = true;

                        SearchView.Unfocus(); // hide keyboard 
                    }
                    });

                    MobileLogger.Log(EventID.Forms.Location.LocationList.Filter, MobileLogger.Params(SearchView.Text));
                    TimeSpan elapsed = DateTime.Now - startTime;
                    MobileLogger.Log(EventID.Forms.Location.LocationList.TotalTime, MobileLogger.Params(elapsed.TotalSeconds));
                }
                catch (Exception ex)
                {
                    MobileLogger.Log(EventID.Forms.Location.LocationList.Exception, ex);
                    // Canceled stays only when the exception came before this run took ownership;
                    // otherwise finally overwrites it with RanToCompletion.
                    SearchButtonPressedTaskStatus = TaskStatus.Canceled;
                }
                finally
                {
                    if (ownsSearch)
                    {
                        SearchButtonPressedTaskStatus = TaskStatus.RanToCompletion;
                    }
                }
            });
        }
        

        /// <summary>
        /// Handle SearchBar TextChanged event
        /// </summary>
        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            // Clearing the bar reruns the search with an empty filter, so the list is reloaded
            // without pressing search; only a null new value also unfocuses the bar.
            if (string.IsNullOrEmpty((sender as SearchBar).Text))
            {
                this.SearchButtonPressed(sender, null);

                // Hide virtual keyboards
                if (e.NewTextValue == null)
                {
                    (sender as SearchBar).Unfocus();
                }
            }
        }

        /// <summary>
        /// Add sort type to dctionary
        /// </summary>
        private void AddSortType(SortableHeaderType headerType, SortType? sortType)
        {
            // SortTypeDictionary is created on first use.
            if (SortTypeDictionary == null)
            {
                SortTypeDictionary = new Dictionary<SortableHeaderType, SortType>();
            }

            // A null sortType removes an existing header from the sort and clears the matching
            // sort setting in UserSession.OperatorSettings.
            if (!sortType.HasValue && SortTypeDictionary.ContainsKey(headerType))
            {
                SortTypeDictionary.Remove(headerType);

                if (headerType == SortableHeaderType.FuelLevel)
                {
                    UserSession.OperatorSettings.FuelLevelSortType = null;
                }

                if (headerType == SortableHeaderType.LastReadoutDate)
                {
                    UserSession.OperatorSettings.LastReadoutDateSortType = null;
                }

                if (headerType == SortableHeaderType.LocationName)
                {
                    UserSession.OperatorSettings.LocationNameSortType = null;
                }

                if (headerType == SortableHeaderType.LocationStatus)
                {
                    UserSession.OperatorSettings.LocationStatusSortType = null;
                }

                return;
            }

            // Otherwise the value is stored in the one OperatorSettings property for that header,
            // then added or replaced in the dictionary, keeping one entry per header.
            if (headerType == SortableHeaderType.FuelLevel)
            {
                UserSession.OperatorSettings.FuelLevelSortType = sortType.Value;
            }

            if (headerType == SortableHeaderType.LastReadoutDate)
            {
                UserSession.OperatorSettings.LastReadoutDateSortType = sortType.Value;
            }

            if (headerType == SortableHeaderType.LocationName)
            {
                UserSession.OperatorSettings.LocationNameSortType = sortType.Value;
            }

            if (headerType == SortableHeaderType.LocationStatus)
            {
                UserSession.OperatorSettings.LocationStatusSortType = sortType.Value;
            }

            if (!SortTypeDictionary.ContainsKey(headerType))
            {
                SortTypeDictionary.Add(headerType, sortType.Value);
            }
            else
            {
                SortTypeDictionary[headerType] = sortType.Value;
            }
        }

        #region Native Map Methods

        private void InvokeJavaScript(string javascript)
        {
            // Scripts are ignored without a MapView or with empty text.
            if (MapView == null) { return; }
            if (string.IsNullOrEmpty(javascript)) { return; }

            // Before isMapLoaded, scripts are appended to jsToInvoke with no separator, so each
            // must end its own statement.
            if (isMapLoaded == false)
            {
                if (string.IsNullOrEmpty(jsToInvoke))
                {
                    jsToInvoke = string.Empty;
                }

                jsToInvoke += javascript;
                return;
            }

            // Once loaded, a non-empty buffer is sent in place of this call's script and then
            // emptied.
            if (string.IsNullOrEmpty(jsToInvoke) == false)
            {
                javascript = jsToInvoke;
                jsToInvoke = string.Empty;
            }
                       
            // Evaluation is posted to the main thread; iOS awaits EvaluateJavascript, other
            // platforms call Eval.
            if (Device.RuntimePlatform == Device.iOS)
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
        #endregion
    }
}
