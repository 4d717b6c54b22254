/*
 * Code-behind events and helpers for a page where the user picks a location or task on a map and
 * continues into task creation or editing. Changing the radius picker re-runs the in-radius
 * search. Continue checks the selection and the operator's permissions, creating a task when none
 * is selected, then sends an intent to "MainApp" under MessageSource.TaskCreationEdition. The back
 * buttons send a MoveBack intent on the same channel. The static helpers work out which task
 * statuses an operator may act on and load the matching tasks.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EventID = LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.Forms.Location.SelectLocation;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    public partial class SelectLocation : BasePage, IMapPage
    {
        #region BasePage - Communication between objects

        /// <summary>
        /// Returns a handler that ignores every incoming message, so this page reacts to none.
        /// </summary>
        public Action<Xamarin.Forms.IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, args) =>
            {
            };
        }
        #endregion

        #region Events

        /// <summary>
        /// Uses the picker's SelectedIndex as a position in AvailableRadiusList. Choosing the
        /// radius already in effect does nothing.
        /// </summary>
        private void PPicker_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            var selectedIndex = this.pPicker.SelectedIndex;

            if (SelectedRadius == AvailableRadiusList[selectedIndex])
            {
                return;
            }
            else
            {
                MobileLogger.Log(EventID.RadiusChange, new object[] { SelectedRadius, AvailableRadiusList[selectedIndex] });
                SelectedRadius = AvailableRadiusList[selectedIndex];
                // The search needs the page resources and map web view loaded and a known
                // position. Before then, the new radius is only stored in SelectedRadius.
                if (this.LoadPageResourcesCompleted && this.LoadWebViewCompleted && Latitude != null && Longitude != null)
                {
                    GetWorkOrderListInRadius(locationList, SelectedRadius.Value, out List<OpLocation> loactionListInRadius);
                }
            }
        }

        /// <summary>
        /// With no task selected, a location must be chosen and the operator needs ManageTask
        /// permission before a new task is created. The task's status is then checked against the
        /// CreateEditTask permissions before the intent is sent.
        /// </summary>
        private void BContinue_Clicked(System.Object sender, System.EventArgs e)
        {
            MobileLogger.Log(EventID.EnterFunction, (object[])null);

            if (selectedTask == null)
            {
                if (selectedLocation == null)
                {
                    MobileLogger.Log(EventID.NotSelectedTask, (object[])null);
                    DisplayAlert(TranslateExtension.ResourceManager.GetString(@"Alert")
                                   , TranslateExtension.ResourceManager.GetString(@"SelectLocationOnMap")
                                   , TranslateExtension.ResourceManager.GetString(@"OK"));
                    return;
                }

                if (!UserSession.LoggedOperator.HasPermission((int)LORROTEC.Suite.UI.Business.Objects.CORE.TaskActivity.Enum.ManageTask))
                {
                    MobileLogger.Log(EventID.NoPermissionTaskAdd, (object[])null);
                    DisplayAlert(TranslateExtension.ResourceManager.GetString(@"Alert")
                                   , TranslateExtension.ResourceManager.GetString(@"NoPermission")
                                   , TranslateExtension.ResourceManager.GetString(@"OK"));
                    return;
                }

                selectedTask = CreateNewTask(UserSession.MobileDataProvider
                                           , UserSession.LoggedOperator.IdOperator, UserSession.LoggedOperator.IdDistributor, selectedLocation);
            }

            // Checked again because CreateNewTask's result is used as it comes back; if it is
            // null, nothing is sent and only the exit is logged.
            if (selectedTask != null)
            {
                var allowedStatus = GetTaskStatusFromOperator(UserSession.LoggedOperator, (int)LORROTEC.Suite.UI.Business.Objects.CORE.TaskActivity.Enum.CreateEditTask);
                MobileLogger.Log(EventID.AllowedTaskStatusToEdit, new object[] { allowedStatus == null ? "<null>" : string.Join(",", allowedStatus.Select(q => ((OpTaskStatus.Enum)q).ToString())) });
                // A null list means the operator or its activities were missing, so no status
                // check is made. An empty list blocks every status.
                if (allowedStatus != null && !allowedStatus.Contains(selectedTask.IdTaskStatus))
                {
                    MobileLogger.Log(EventID.NoPermissionTaskAdd, (object[])null);
                    DisplayAlert(TranslateExtension.ResourceManager.GetString(@"Alert")
                                   , TranslateExtension.ResourceManager.GetString(@"NoPermission")
                                   , TranslateExtension.ResourceManager.GetString(@"OK"));
                    return;
                }

                // The location this page was opened with. It is compared below with the task's
                // location to flag a different choice.
                var inputLocation = Intent.TryGetValue<OpLocation>(FieldName.SelectedLocation);

                var intent = new Intent();
                intent.AddValue(FieldName.ClearNavigationStackOnActionPresent, true);
                intent.AddValue(FieldName.OpTask, selectedTask);
                // Location and IsNewLocation are added only when the task has a location.
                // IsNewLocation is set only when an input location exists and its ID_LOCATION
                // differs.
                if (selectedTask != null && selectedTask.Location != null)
                {
                    // Test if the user has selected a another location in "Location Page" (Copy From Location)
                    if (inputLocation != null && inputLocation.ID_LOCATION != selectedTask.Location.ID_LOCATION)
                    {
                        intent.AddValue(FieldName.IsNewLocation, true);
                    }

                    intent.AddValue(FieldName.Location, selectedTask.Location);
                }
                // A missing coordinate is stored back into the property as 0, not just sent as 0.
                // Afterwards Latitude and Longitude are non-null, so the radius guard in
                // PPicker_SelectedIndexChanged passes.
                if (Latitude == null) { Latitude = 0; }
                intent.AddValue(FieldName.GPSCoordinateLatitude, Latitude.Value);

                if (Longitude == null) { Longitude = 0; }
                intent.AddValue(FieldName.GPSCoordinateLongitude, Longitude.Value);
                // The intent sent carries ClearNavigationStackOnActionPresent, the task, the
                // optional location data, both coordinates and MoveNext.
                intent.AddValue(FieldName.MoveNext, true);
                SendMessage(MessageSource.TaskCreationEdition, intent, "MainApp");

            }
            MobileLogger.Log(EventID.ExitFunction, (object[])null);
        }

        private void BBack_Clicked(System.Object sender, System.EventArgs e)
        {
            MobileLogger.Log(EventID.EnterFunction, (object[])null);

            // Stops the GPS lookup held in cancelLookGPS, if one was started, before leaving.
            if (cancelLookGPS != null)
            {
                cancelLookGPS.Cancel(true);
            }

            // MoveBack tells the running installation plugin to step back from the location
            // selection.
            var moveBackIntent = new Intent();
            moveBackIntent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.TaskCreationEdition, moveBackIntent, "MainApp");

            MobileLogger.Log(EventID.ExitFunction, (object[])null);
        }

        /// <summary>
        /// Returning true keeps the platform from popping the page itself; the main app handles
        /// navigation after the MoveBack message.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            MobileLogger.Log(EventID.EnterFunction, (object[])null);

            // Sends the same MoveBack intent as BBack_Clicked but does not cancel cancelLookGPS.
            var moveBackIntent = new Intent();
            moveBackIntent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.TaskCreationEdition, moveBackIntent, "MainApp");

            MobileLogger.Log(EventID.ExitFunction, (object[])null);
            return true;
        }

        private async void BContact_Clicked(System.Object sender, System.EventArgs e)
        {
            // With a contact link, the alert offers "ContactUs" and "OK". Only the first button
            // returns true and opens the link. Without a link, only an OK alert is shown.
            if (!String.IsNullOrEmpty(ContactUsLink))
            {
                bool isOpen = await DisplayAlert(TranslateExtension.ResourceManager.GetString(@"Alert")
                                                                 , TranslateExtension.ResourceManager.GetString(@"InCaseOfProblems")
                                                                 , TranslateExtension.ResourceManager.GetString(@"ContactUs")
                                                                 , TranslateExtension.ResourceManager.GetString(@"OK"));
                if (isOpen)
                {
                    Device.OpenUri(new Uri(ContactUsLink));
                }
            }
            else
            {
                await DisplayAlert(TranslateExtension.ResourceManager.GetString(@"Alert")
                                                 , TranslateExtension.ResourceManager.GetString(@"InCaseOfProblems")
                                                 , TranslateExtension.ResourceManager.GetString(@"OK"));
            }
        }

        private async void BWorkOrderList_Clicked(System.Object sender, System.EventArgs e)
        {
            // Only shows the alert text stored under the NotImplemented resource key.
            await DisplayAlert(TranslateExtension.ResourceManager.GetString(@"Alert")
                               , TranslateExtension.ResourceManager.GetString(@"NotImplemented")
                               , TranslateExtension.ResourceManager.GetString(@"OK"));
            return;
        }
        #endregion

        #region methods

        /// <summary>
        /// Builds the map HTML from OpenStreetMapsProvider. A platform-specific script is injected
        /// so that opening a marker popup reports the marker's id to C#.
        /// </summary>
        private void InitMapWebView()
        {
            MapProvider = new OpenStreetMapsProvider();
            MapProvider.Initialize();

            // On the map's popupopen event, popups whose source marker has no customId are
            // ignored. Otherwise customId is converted to a number and passed to
            // CSharp.MarkerClick.
            string androidPath = "map.on('popupopen', " +
                "function(e) { " +
                "if(e.popup._source.options.customId) { " +
                "q = e; " +
                "var id = Number(e.popup._source.options.customId); " +
                "CSharp.MarkerClick(id); } });";

            // Same as the Android script, but it also sets location.href to an
            // app_link:open_location_ URL ending in the id before calling CSharp.MarkerClick.
            string iosPath = "map.on('popupopen', " +
               "function(e) { " +
               "if(e.popup._source.options.customId) { " +
               "q = e; " +
               "var id = Number(e.popup._source.options.customId); " +
               "location.href=\"app_link:open_location_\"+id; " +
               "CSharp.MarkerClick(id); } });";

            // Picks the script for the running platform; WinPhone gets an empty string.
            var markerClickScript = Device.OnPlatform<string>(iOS: iosPath,
                                        Android: androidPath,
                                        WinPhone: string.Empty);

            // Initialize has already been called on the provider before GenerateMap produces the
            // page HTML with the script.
            this.webView2.Source = new HtmlWebViewSource
            {
                Html = MapProvider.GenerateMap(new string[] { markerClickScript }),
            };
        }
        #endregion

        #region static methods

        /// <summary>
        /// Returns null when the operator or its Activities is null; callers treat null as "no
        /// restriction". Otherwise it returns the statuses the operator holds for the given
        /// activity, possibly none.
        /// </summary>
        public static List<int> GetTaskStatusFromOperator(OpOperator loggedOperator, int activity)
        {
            if (loggedOperator == null || loggedOperator.Activities == null)
            {
                return null;
            }

            List<int> result = new List<int>();
            // Checked in this fixed order, so the result keeps it. For example, an operator
            // allowed statuses 1 and 4 gets [4, 1].
            List<int> taskStatus = new List<int>() { 12, 7, 4, 5, 2, 1, 6, 10, 11, 8, 0, 9, 3 };
            foreach (var current in taskStatus)
            {
                if (loggedOperator.HasPermission(activity, current))
                {
                    result.Add(current);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null for a null provider and an empty list when the query throws. Otherwise it
        /// returns the filtered tasks, with limit passed through to the query.
        /// </summary>
        public static List<OpTask> GetTasks(IMobileDataProvider mobileDataProvider, OpOperator loggedOperator, long? limit = null)
        {
            try
            {
                if (mobileDataProvider == null) { return null; }

                // The ViewTask statuses go to the query as idTaskStatusExceptionArray; null sends
                // no exceptions.
                var allowedStatus = GetTaskStatusFromOperator(loggedOperator, (int)LORROTEC.Suite.UI.Business.Objects.CORE.TaskActivity.Enum.ViewTask);

                MobileLogger.Log(EventID.AllowedTaskStatusToView, new object[] { allowedStatus == null ? "<null>" : string.Join(",", allowedStatus.Select(q => ((OpTaskStatus.Enum)q).ToString())) });

                // Sets location data types on the shared provider object before the query. The
                // setting stays on the provider for later calls.
                mobileDataProvider.ILocationDataTypes = LocationDataType.ToList();
                // Queries tasks with status AV and linked tables. Only rows whose location data
                // has a non-null ID_LOCATION are included.
                var taskList = mobileDataProvider.GetTaskFilter(returnLinkedTable: true
                   , includeEmptyIdTaskType: false
                   , idTaskTypeArray: null
                   , idTaskStatusArray: new int[] { (int)OpTaskStatus.Enum.AV }
                   , idAgentArray: null
                   , idOwnerArray: null
                   , idSupplierArray: null
                   , idTerminalArray: null
                   , idCustomerArray: null
                   , idTaskStatusExceptionArray: allowedStatus == null ? null : allowedStatus.Distinct().ToArray()
                   , planningDate: null
                   , isAllDayPlanning: null
                   , isPlanningDateOfTask: null
                   , planningDateRange: null
                   , smartTag: null
                   , dateOfCompletion: null
                   , idLocationDHBArray: null
                   , idLocationHRCArray: null
                   , text: null
                   , idLocationTypeArray: null
                   , IdLocationContactArray: null
                   , ownerName: null
                   , limit: limit, whereStringForLocationData: "\"ID_LOCATION\" IS NOT NULL"
                   );

                if (taskList != null && taskList.Count > 0)
                {
                    // Drops tasks without a Location and keeps only those whose location type is
                    // INST.
                    taskList = taskList.FindAll(q => q.Location != null && q.Location.IdLocationType.In(new int[] { (int)OpLocationType.Enum.INST }));
                }
                MobileLogger.Log(EventID.GetTask, new object[] { taskList == null ? "<null>" : taskList.Count.ToString() });
                return taskList;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(Suite.UI.Mobile.Common.Logger.EventID.Forms.Installation.Exception, ex);
                // The exception is queued through ServiceQueue as well as logged, then hidden from
                // the caller by the empty list.
                ServiceQueue.Add(ex);
                return new List<OpTask>();
            }
        }

        #endregion
    }
}
