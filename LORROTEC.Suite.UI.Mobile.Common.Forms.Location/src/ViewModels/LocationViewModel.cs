/*
 * Wraps OpLocation records as LocationModel items and keeps a displayed list (ListViewItems) apart
 * from a full list (AllItems) that the map filter works from. The map overload of FilterLocations
 * filters through the plain overload. It then builds one Leaflet JavaScript string that clears the
 * marker layer, adds a marker with an HTML popup for each location and fits the map to them, and
 * runs that string on the UI thread. Sorting walks SortableHeaders in list order, builds one
 * ordering chain in ListViewSortedItems through the private helpers, and copies that chain into a
 * new collection.
 */
using LORROTEC.Suite.Common;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Text;
using Xamarin.Forms;
using Position = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Position;
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.ViewModels
{
    public class LocationViewModel
    {
        /// <summary>
        /// Passed to every LocationModel created here; it stays null when only the parameterless
        /// constructor is used.
        /// </summary>
        private UserSession UserSession { get; set; }

        /// <summary>
        /// Gets a list of sort headers in order to maintain the current order and apply the new sorting
        /// </summary>
        public List<SortableHeader> SortableHeaders { get; set; }

        /// <summary>
        /// Shared working state for the sort methods: it is reset to null before each sort, started
        /// with OrderBy by the first header and extended with ThenBy by each later one.
        /// </summary>
        public IOrderedEnumerable<LocationModel> ListViewSortedItems { get; set; }
        public ObservableCollection<LocationModel> ListViewItems { get; set; }
        /// <summary>
        /// Unfiltered set that the map filter reads from. Only the AddAllLocations overloads set
        /// it, and the map filter returns null while it is null.
        /// </summary>
        public ObservableCollection<LocationModel> AllItems { get; set; }
        public string Title { get; set; }

        private MapWebView MapView { get; set; }

        #region Constructors
        /// <summary>
        /// Runs the parameterless constructor first for the title and the empty header list, then
        /// replaces its empty ListViewItems with one model per location.
        /// </summary>
        public LocationViewModel(UserSession session, IList<OpLocation> locationList)
            : this()
        {
            UserSession = session;
            ListViewItems = new ObservableCollection<LocationModel>(locationList.Select(q => new LocationModel(UserSession, q)));
        }
        public LocationViewModel()
        {
            Title = "Location list";
            ListViewItems = new ObservableCollection<LocationModel>();
            SortableHeaders = new List<SortableHeader>();
        }
        /// <summary>
        /// Adds a new range of locations
        /// </summary>
        public void AddLocations(IList<OpLocation> locationList)
        {
            ListViewItems.AddRange(locationList.Select(q => new LocationModel(UserSession, q)));
        }
        public void AddAllLocations(IList<OpLocation> locationList)
        {
            AllItems = new ObservableCollection<LocationModel>(locationList.Select(q => new LocationModel(UserSession, q)));
        }
        /// <summary>
        /// Stores the given collection itself, so later changes to it show through AllItems.
        /// </summary>
        public void AddAllLocations(ObservableCollection<LocationModel> locationList)
        {
            AllItems = locationList;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns a new collection: a copy of items when query is null, empty or whitespace,
        /// otherwise the items whose Equals accepts the query string. Returns null when the result
        /// is empty or any exception occurs, so callers must check for null rather than for an
        /// empty list. Example: the query "  " trims to empty, so all items come back copied.
        /// </summary>
        public ObservableCollection<LocationModel> FilterLocations(string query, ObservableCollection<LocationModel> items)
        {
            ObservableCollection<LocationModel> CurrentItemSource = null;
            try
            {
                CurrentItemSource = items;
                if (!string.IsNullOrEmpty(query) && !string.IsNullOrEmpty(query.Trim()))
                {
                    if (CurrentItemSource.Where(q => q.Equals(query)) != null)
                        CurrentItemSource = new ObservableCollection<LocationModel>(CurrentItemSource.Where(q => q.Equals(query)));
                    else
                        CurrentItemSource = null;
                }

                if (CurrentItemSource == null || CurrentItemSource.Count() == 0)
                    return null;

                return new ObservableCollection<LocationModel>(CurrentItemSource);
            }
            catch (Exception) { return null; }
        }
        /// <summary>
        /// The first map passed in is kept for all later calls; once MapView is set, later mapView
        /// arguments are not used.
        /// </summary>
        public ObservableCollection<LocationModel> FilterLocations(ref MapWebView mapView, string query, out List<CustomPin> PinList,
            ObservableCollection<LocationModel> source = null)
        {
            if (MapView == null)
                MapView = mapView;

            ObservableCollection<LocationModel> CurrentItemSource = null;
            // Assigned before the try so the out parameter is set on every return path.
            PinList = new List<CustomPin>();
            try
            {
                // Without a full list nothing is drawn, and the map keeps whatever markers it
                // already shows.
                if (AllItems == null)
                    return null;

                // filter the given source or take the whole list
                if (source == null)
                    CurrentItemSource = FilterLocations(query, new ObservableCollection<LocationModel>(AllItems));
                else
                    CurrentItemSource = FilterLocations(query, new ObservableCollection<LocationModel>(source));

                // When nothing matches, the map is still cleared, so markers from a previous query
                // do not stay visible.
                if (CurrentItemSource == null || CurrentItemSource.Count() == 0)
                {
                    // The script goes through BeginInvokeOnMainThread because the web view is a UI
                    // element. The call is only queued, so this method returns before the markers
                    // change.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        MapView.InvokeJavaScript("markers.clearLayers(); markers.remove(); markerArray = undefined;  var markerArray = [];");
                    });
                    return null;
                }

                StringBuilder strToInvoke = new StringBuilder();
                // Starts the script with the same clearing code, so each call replaces the marker
                // set instead of adding to it.
                strToInvoke.Append("markers.clearLayers(); markers.remove(); markerArray = undefined;  var markerArray = [];");
                foreach (var location in CurrentItemSource)
                {
                    CustomPin p = new CustomPin()
                    {
                        PercentageValue = location.FuelStatus,
                        Id = location.BaseLocation.IdLocation.ToString(),
                        Label = location.BaseLocation.Name,
                        Address = location.BaseLocation.ToString(),
                        Position = new Position(location.BaseLocation.Latitude, location.BaseLocation.Longitude)
                    };

                    // Each location adds a popup marker to the markers layer and a second, plain
                    // marker to markerArray, which only serves to compute the bounds for
                    // fitBounds. The placeholders are: {0},{1} coordinates; {2} the id used in
                    // OpenLocation and the div id; {3},{4} the encoded name and address; {5} the
                    // icon; {6} extra info; {7} an href attribute. The href comes from the first
                    // Device.OnPlatform argument, so it appears only on iOS and is empty
                    // elsewhere. Commas become dots because a value printed as 46,5 would
                    // otherwise split the latLng arguments.
                    strToInvoke.AppendFormat("markers.addLayer(new L.marker(L.latLng({0}, {1})).bindPopup('<style></style>" +
                        "<a {7} OnClick=\\'CSharp.OpenLocation({2})\\'>" +
                        "<div id=\\'{2}\\' style=\\'display: flex;\\' >" +
                        "<div class=\\'left\\'><h3>{3}</h3><p>{4}</p></div>" +
                        "<div class=\\'right\\'><img src=\\'{5}\\' /><h3>{6}</h3></div>" +
                        "</div></a>'));\r\n markerArray.push(new L.marker(L.latLng({0}, {1})));\r\n\r\n",
                        p.Position.Latitude.ToString().Replace(",", "."), p.Position.Longitude.ToString().Replace(",", "."),
                        p.Id, EncodePopupText(p.Label), EncodePopupText(p.Address), p.IconPath, p.AdditionalInfo,
                        Device.OnPlatform(string.Format("href=\\'app_link:open_location_{0}\\'", p.Id), string.Empty, string.Empty)
                    );
                }

                // Adds the layer once and zooms to all the marker positions collected above.
                strToInvoke.Append("map.addLayer(markers); var group = L.featureGroup(markerArray); map.fitBounds(group.getBounds());");
                string toEval = strToInvoke.ToString();
                Device.BeginInvokeOnMainThread(() =>
                {
                    MapView.InvokeJavaScript(toEval);
                });
            }
            catch (Exception) { }

            // Exceptions while building or queuing the script are swallowed, and the filtered list
            // is still returned.
            return CurrentItemSource;
        }
        /// <summary>
        /// Sorts ListViewItems by every header in list order and replaces ListViewItems with the
        /// sorted copy; with no headers the list is left unchanged. Example: LocationName ascending
        /// followed by FuelLevel descending gives OrderBy(Name).ThenByDescending(FuelStatus).
        /// </summary>
        public void SortLocations()
        {
            // check if there are headers that need to be applied
            if (SortableHeaders == null || SortableHeaders.Count == 0)
                return;

            // Must be cleared so the first header starts a new OrderBy instead of adding a ThenBy
            // to the previous sort.
            ListViewSortedItems = null;
            //1. FuelLevel, 2. LocationName, 3. LastReadoutDate, 4. LocationStatus

            foreach (var col in SortableHeaders)
            {
                // Header types outside these four cases add no ordering.
                switch (col.HeaderType)
                {
                    case SortableHeaderType.FuelLevel:
                        SortLocations(col, q => q.FuelStatus);
                        break;
                    case SortableHeaderType.LocationName:
                        SortLocations(col, q => q.Name);
                        break;
                    case SortableHeaderType.LastReadoutDate:
                        SortLocations(col, q => q.LastReadoutDate);
                        break;
                    case SortableHeaderType.LocationStatus:
                        SortLocations(col, q => q.DeviceStatus);
                        break;
                }
            }

            ListViewItems = new ObservableCollection<LocationModel>(ListViewSortedItems);
        }
        /// <summary>
        /// Uses the same header walk as the parameterless sort, but orders the given collection and
        /// returns the result instead of setting ListViewItems. It also logs each header and the
        /// elapsed seconds. With no headers it returns the input itself; it returns null when no
        /// ordering was started, for example when the input is null.
        /// </summary>
        public ObservableCollection<LocationModel> SortLocations(ObservableCollection<LocationModel> CurrentItemSource)
        {
            var start = DateTime.Now;
            if (SortableHeaders == null || SortableHeaders.Count == 0)
            {
                MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.Sort, MobileLogger.Params("<NULL>"));
                return CurrentItemSource;
            }

            string logStr = string.Empty;
            int count = 1;
            ListViewSortedItems = null;


            foreach (var col in SortableHeaders)
            {

                // Builds a numbered list for the log, such as "1. Header: FuelLevel; Sort type:
                // Ascending".
                logStr += string.Format("\r\n{0}. Header: {1}; Sort type: {2}", count, col.HeaderType, col.SortType);
                count++;

                switch (col.HeaderType)
                {
                    case SortableHeaderType.FuelLevel:
                        SortLocations(col, q => q.FuelStatus, CurrentItemSource);
                        break;
                    case SortableHeaderType.LocationName:
                        SortLocations(col, q => q.Name, CurrentItemSource);
                        break;
                    case SortableHeaderType.LastReadoutDate:
                        SortLocations(col, q => q.LastReadoutDate, CurrentItemSource);
                        break;
                    case SortableHeaderType.LocationStatus:
                        SortLocations(col, q => q.DeviceStatus, CurrentItemSource);
                        break;
                }
            }

            MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.Sort, MobileLogger.Params(logStr));
            // calculate total time
            var diff = DateTime.Now - start;

            MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.TotalTime, MobileLogger.Params(diff.TotalSeconds));

            if (ListViewSortedItems == null)
                return null;

            return new ObservableCollection<LocationModel>(ListViewSortedItems);
        }

        /// <summary>
        /// Encodes plain text for use inside the HTML of a single-quoted JavaScript string
        /// </summary>
        private static string EncodePopupText(string value)
        {
            // HtmlEncode turns <, >, & and both quote characters into entities, so a quote in a
            // name does not end the single-quoted JavaScript string or add markup to the popup.
            // The loop then escapes what HtmlEncode leaves that would still break the literal.
            string encoded = WebUtility.HtmlEncode(value);
            StringBuilder sb = new StringBuilder(encoded.Length);
            foreach (char c in encoded)
            {
                if (c == '\\')
                    sb.Append("\\\\");
                else if (c < 0x20 || c == '\u2028' || c == '\u2029')
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Adds one key to the ordering chain over ListViewItems: OrderBy when no chain exists yet,
        /// ThenBy otherwise, using the descending forms for any sort type other than Ascending.
        /// Keys are returned as object, so values are boxed and compared by the default comparer.
        /// </summary>
        private void SortLocations(SortableHeader header, Func<LocationModel, object> predicate)
        {
            if (header.SortType == SortType.Ascending)
            {
                // When ListViewItems is null the chain stays null, and the next header again tries
                // to start it.
                if (ListViewSortedItems == null)
                    ListViewSortedItems = ListViewItems?.OrderBy(predicate);
                else
                    ListViewSortedItems = ListViewSortedItems?.ThenBy(predicate);
            }
            else
            {
                if (ListViewSortedItems == null)
                    ListViewSortedItems = ListViewItems?.OrderByDescending(predicate);
                else
                    ListViewSortedItems = ListViewSortedItems?.ThenByDescending(predicate);
            }
        }
        /// <summary>
        /// Same as the overload above, but starts the chain from the given list instead of from
        /// ListViewItems.
        /// </summary>
        private void SortLocations(SortableHeader header, Func<LocationModel, object> predicate, IList<LocationModel> CurrentItemSource)
        {
            if (header.SortType == SortType.Ascending)
            {
                if (ListViewSortedItems == null)
                    ListViewSortedItems = CurrentItemSource?.OrderBy(predicate) ?? null;
                else
                    ListViewSortedItems = ListViewSortedItems?.ThenBy(predicate);
            }
            else
            {
                if (ListViewSortedItems == null)
                    ListViewSortedItems = CurrentItemSource?.OrderByDescending(predicate) ?? null;
                else
                    ListViewSortedItems = ListViewSortedItems?.ThenByDescending(predicate);
            }
        }
        #endregion
    }
}
