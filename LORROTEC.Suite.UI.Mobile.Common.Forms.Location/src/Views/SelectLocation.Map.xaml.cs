/*
 * Part of the location-selection page that links the device position to a Leaflet map shown in a
 * web view. A position update first passes a one-second throttle and a same-position check. The
 * page then stores the coordinates and keeps only the locations that have readable GPS data and
 * lie within the selected radius. It builds markers for them and sends JavaScript that redraws the
 * marker layer and fits the map around it. Distances are cached per location id in
 * CalculatedDistance, and two in-progress flags stop the filter from running while it or
 * PrepareData is active. Tapping a marker picks a task or location and unlocks Continue, and the
 * first page load starts the coordinate fetch.
 */
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.DistanceCalculation;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using Plugin.Geolocator;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LORROTEC.Suite.Common.Enums;
using static LORROTEC.Suite.UI.Business.Objects.Utils;
using CultureInfo = System.Globalization.CultureInfo;
using System.Text;
using System.Threading;
using LORROTEC.Suite.UI.Business.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    public partial class SelectLocation : BasePage, IMapPage
    {
        /// <summary>
        /// Stores the new position and its time, then rebuilds the markers around it; if no
        /// location falls in range, the map is centred on the user at maximum zoom instead.
        /// </summary>
        void SetCurrentCoordinates(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            UserSession.LoggedOperator.HasPermission((int)BusinessModule.MPS);

            // The position overload reads this timestamp to drop updates that arrive too soon.
            LastUpdateTime = DateTime.Now;

            List<OpLocation> locationInRange;

            // Only the count is used here; the in-range list is discarded.
            FoundTaskCount = GetWorkOrderListInRadius(locationList, SelectedRadius.Value, out locationInRange);

            if (FoundTaskCount == 0)
            {
                // ToString uses the current culture, which may write a decimal comma, so "52,5" is
                // turned into "52.5" for JavaScript.
                InvokeJavaScript($"map.setView(new L.latLng({latitude.ToString().Replace(',', '.')}, {longitude.ToString().Replace(',', '.')}), map.getMaxZoom());");
            }
        }

        /// <summary>
        /// Filters raw geolocator positions before they reach the coordinate update: null
        /// positions, updates within one second of the last accepted one, and unchanged coordinates
        /// are all ignored.
        /// </summary>
        void SetCurrentCoordinates(Plugin.Geolocator.Abstractions.Position position)
        {
            if (position == null)
            {
                return;
            }

            // For example, a position arriving 0.8 seconds after the last accepted update gives
            // diff 0.8 and is dropped; one arriving after 1.2 seconds passes.
            if (LastUpdateTime != null)
            {
                TimeSpan span = DateTime.Now - LastUpdateTime.Value;
                double diff = span.TotalSeconds;

                if (diff <= 1)
                {
                    return;
                }
            }

            // A skipped duplicate does not refresh LastUpdateTime, because only the double
            // overload sets it.
            if (Latitude != null)
            {
                if (Latitude == position.Latitude && Longitude != null && Longitude.Value == position.Longitude)
                {
                    return;
                }
            }

            SetCurrentCoordinates(position.Latitude, position.Longitude);
        }

        /// <summary>
        /// Runs script in the web view on the main thread without waiting for the result. It does
        /// nothing when there is no web view or the script is empty. iOS goes through the async
        /// EvaluateJavascript, and other platforms use Eval.
        /// </summary>
        void InvokeJavaScript(string javascript)
        {
            if (webView2 == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(javascript))
            {
                return;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await webView2.EvaluateJavascript(javascript);
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    webView2.Eval(javascript);
                });
            }
        }

        /// <summary>
        /// Returns how many locations lie within radius meters of the current Latitude/Longitude
        /// and adds a map marker for each one. Callers get 0 and an empty list while this method or
        /// PrepareData is running, and 0 on any exception.
        /// </summary>
        int GetWorkOrderListInRadius(List<OpLocation> locationList, int? radius, out List<OpLocation> locationInRange)
        {
            // Set first so that every early return leaves the caller an empty list rather than an
            // unassigned one.
            locationInRange = new List<OpLocation>();

            if (PrepareDataInProgress)
            {
                MobileLogger.Log(EventID.Core.MethodInProgress, new object[] { "PrepareData" });
                return 0;
            }

            if (GetWorkOrderListInRadiusInProgress)
            {
                MobileLogger.Log(EventID.Core.MethodInProgress, new object[] { nameof(GetWorkOrderListInRadius) });
                return 0;
            }

            try
            {
                // Cleared in the finally block, so an exception cannot leave the guard stuck on.
                GetWorkOrderListInRadiusInProgress = true;
                MobileLogger.Log(EventID.Forms.Location.SelectLocation.FindLocationInRadius, new object[] { radius });

                if (locationList == null || locationList.Count == 0)
                {
                    return 0;
                }

                // A location needs both a latitude and a longitude data entry to stay in the list;
                // values are checked later.
                locationList = locationList.FindAll(q => q.DataList != null && q.DataList.Count > 0 && q.DataList.Exists(w => w.IdDataType == (long)OpDataType.Enum.GPSLatitude) && q.DataList.Exists(w => w.IdDataType == (long)OpDataType.Enum.GPSLongitude));

                if (locationList == null || locationList.Count == 0)
                {
                    return 0;
                }

                locationList = locationList.Distinct().ToList();

                int taskCountInRange = 0;
                StringBuilder sb = new StringBuilder();

                foreach (OpLocation location in locationList)
                {
                    // Distinct depends on OpLocation equality, so repeated ids are also caught
                    // here, and only the first one gets a marker.
                    if (locationInRange?.Exists(q => q.IdLocation == location.IdLocation) ?? false)
                    {
                        MobileLogger.Log(EventID.Forms.Location.SelectLocation.DetectedDoubleLocation, new object[] { location.IdLocation });
                        continue;
                    }

                    object lat = location.DataList.FirstOrDefault(q => q.IdDataType == (long)OpDataType.Enum.GPSLatitude && q.Value != null)?.Value;

                    if (lat == null)
                    {
                        continue;
                    }

                    object lon = location.DataList.FirstOrDefault(q => q.IdDataType == (long)OpDataType.Enum.GPSLongitude && q.Value != null)?.Value;

                    if (lon == null)
                    {
                        continue;
                    }

                    double latitude = 0d;

                    // The comma is replaced so that a value such as "52,5" parses with the
                    // invariant culture; a value that cannot be parsed skips the location.
                    if (!double.TryParse(lat.ToString().Replace(",", "."), System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out latitude))
                    {
                        continue;
                    }
                    double longitude = 0d;

                    if (!double.TryParse(lon.ToString().Replace(",", "."), System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
                    {
                        continue;
                    }

                    // A position of exactly 0,0 is treated as having no coordinates.
                    if (latitude == 0d && longitude == 0d)
                    {
                        continue;
                    }

                    // A null radius turns off distance filtering, so every location with valid
                    // coordinates is shown.
                    if (radius != null)
                    {
                        // A cached distance is reused even after the user moves, so it stays the
                        // distance measured when this id was first seen.
                        if (CalculatedDistance.ContainsKey(location.IdLocation))
                        {
                            if (CalculatedDistance[location.IdLocation] > radius)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // The result is in meters, as is radius: with radius 500, a location
                            // at 730 m is skipped. A null Latitude or Longitude throws here and
                            // ends in the catch, which returns 0.
                            double calcDistance = GeoCodeCalc.CalcDistance(Latitude.Value, Longitude.Value, latitude, longitude, GeoCodeCalcMeasurement.Meters);
                            CalculatedDistance.Add(location.IdLocation, calcDistance);
                            if (calcDistance > radius)
                            {
                                continue;
                            }
                        }
                    }

                    string text = string.Empty;
                    Dictionary<ObjectCustomString.ObjectCustomStringProperty, object> replaceList = new Dictionary<ObjectCustomString.ObjectCustomStringProperty, object>();
                    replaceList[ObjectCustomString.ObjectCustomStringProperty.LocalAnalyzer] = new NCalcExpressionEvaluator();

                    // With a marker format set up for locations, the popup shows the formatted
                    // location text, followed by one line per current meter ending in <br>.
                    // Otherwise it shows the HTML-encoded full address in bold.
                    if (CustomString.MarkerCustomFormatStringContainsKey(ReferenceType.Location))
                    {
                        string locationText = CustomString.GetMarkerCustomString<OpLocation, OpData>(location, ReferenceType.Location, replaceList);

                        if (!string.IsNullOrEmpty(locationText))
                        {
                            text += locationText;
                        }

                        foreach (OpMeter meter in location.CurrentMeters)
                        {
                            string meterText = CustomString.GetMarkerCustomString<OpMeter, OpData>(meter, ReferenceType.Meter, replaceList);

                            if (!string.IsNullOrEmpty(meterText))
                            {
                                text += $"{meterText}<br>";
                            }
                        }
                    }
                    else
                    {
                        text = $"<b>{System.Net.WebUtility.HtmlEncode(location.FullAddress)}</b>";
                    }

                    // Every popup ends with the translated hint to tap Continue.
                    text += $"<br/>{TranslateExtension.GetString("TapContinueToSelectLocation")}";

                    OpenStreetMapsPosition position = new OpenStreetMapsPosition(latitude, longitude);
                    Tooltip toolTip = new Tooltip(location.IdLocation.ToString(), location.Name, text, string.Empty, string.Empty);

                    Marker marker = new Marker(position, toolTip, location.IdLocation.ToString());
                    sb.Append(marker);

                    // Markers are added to locationMarkerList on every call, and this method never
                    // clears that list.
                    locationMarkerList.Add(marker);
                    locationInRange.Add(location);

                    taskCountInRange++;
                }

                // Existing markers are cleared and markerArray is reset before new markers are
                // added, so repeated calls do not stack layers.
                string toExecute = "markers.clearLayers(); markers.remove(); markerArray = undefined; var markerArray = [];";
                InvokeJavaScript(toExecute);

                if (taskCountInRange > 0)
                {
                    // The user's own position is pushed into markerArray so that the fitted bounds
                    // include it. A zero latitude or longitude leaves it out.
                    if (Latitude != null && Latitude != 0d && Longitude != null && Longitude != 0d)
                    {
                        sb.AppendFormat("markerArray.push(new L.marker(new L.latLng({0}, {1})));\r\n\r\n", Latitude.Value.ToString().Replace(',', '.'), Longitude.Value.ToString().Replace(',', '.'));
                    }

                    sb.Append("map.addLayer(markers); var group = L.featureGroup(markerArray); map.fitBounds(group.getBounds());");

                    toExecute = sb.ToString();
                    InvokeJavaScript(toExecute);

                    // While FirstRun is false, the same fit is sent again after 500 ms on a
                    // background thread. After that FirstRun becomes true, so this delayed repeat
                    // happens only once for the page.
                    if (!FirstRun)
                    {
                        new Thread(() =>
                        {
                            Thread.Sleep(500);

                            sb = new StringBuilder();

                            if (Latitude != null && Latitude != 0d && Longitude != null && Longitude != 0d)
                            {
                                sb.AppendFormat("markerArray.push(new L.marker(new L.latLng({0}, {1})));\r\n\r\n", Latitude.Value.ToString().Replace(',', '.'), Longitude.Value.ToString().Replace(',', '.'));
                            }

                            sb.Append("map.addLayer(markers); var group = L.featureGroup(markerArray); map.fitBounds(group.getBounds());");

                            toExecute = sb.ToString();
                            InvokeJavaScript(toExecute);

                            FirstRun = true;
                        }).Start();
                    }
                }

                // The count returned is the number of distinct entries in the out list.
                if (locationInRange != null && locationInRange.Count > 0)
                {
                    locationInRange = locationInRange.Distinct().ToList();
                    taskCountInRange = locationInRange.Count;
                }

                MobileLogger.Log(EventID.Forms.Location.SelectLocation.FoundMatchingLocation, new object[] { taskCountInRange, radius });
                return taskCountInRange;
            }
            catch
            {
                return 0;
            }
            finally
            {
                GetWorkOrderListInRadiusInProgress = false;
                MobileLogger.Log(EventID.Forms.Location.SelectLocation.ExitFunction);
            }
        }

        /// <summary>
        /// Disabling also greys the text so the locked state is visible; enabling restores white
        /// text.
        /// </summary>
        void LockContinueButton(bool lockButton)
        {
            if (lockButton)
            {
                bContinue.IsEnabled = false;
                bContinue.TextColor = Color.Gray;
            }
            else
            {
                bContinue.IsEnabled = true;
                bContinue.TextColor = Color.White;
            }
        }

        /// <summary>
        /// Selects the highest-priority task at the tapped location whose status the operator may
        /// edit. If no such task exists, it selects the location itself, then unlocks Continue.
        /// </summary>
        public void OnMarkerClick(long idLocation)
        {
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.SelectedLocation, new object[] { idLocation });
            List<int> allowedTaskStatus = GetTaskStatusFromOperator(UserSession.LoggedOperator, (int)BusinessModule.LocationWithoutServiceOrder);
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.AllowedTaskStatusToEdit, new object[] { allowedTaskStatus == null ? "<null>" : string.Join(",", allowedTaskStatus.Select(q => ((OpTaskStatus.Enum)q).ToString())) });

            // A null status list is treated as empty, so no task can match and the location
            // fallback is used.
            if (allowedTaskStatus == null)
            {
                allowedTaskStatus = new List<int>();
            }

            selectedTask = taskList?.OrderByDescending(q => q.Priority).FirstOrDefault(q => q.IdLocation == idLocation && allowedTaskStatus.Contains(q.Status));
            // selectedLocation is only set on this path. An id not found in locationList returns
            // early and leaves Continue locked.
            if (selectedTask == null)
            {
                OpLocation location = locationList?.FirstOrDefault(q => q.IdLocation == idLocation);

                if (location == null)
                {
                    return;
                }

                selectedLocation = location;
            }

            LockContinueButton(false);
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.MatchingTask, new object[] { selectedTask == null ? "<null>" : selectedTask.ToString() });
        }

        public void OnTooltipClick(long idLocation)
        {
        }

        /// <summary>
        /// Runs only on the first page-finished event, so later reloads of the web view do not
        /// start another coordinate fetch.
        /// </summary>
        public void OnPageFinished()
        {
            if (LoadWebViewCompleted)
            {
                return;
            }

            LoadWebViewCompleted = true;
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.WebViewLoaded);
            GetCurrentCoordinates();
        }
    }
}
