/*
 * Builds the location list shown by the location-selection page and fills each location's current
 * devices and meters, then locates the device for the distance-based work-order filter.
 * PrepareData loads the operator's tasks and, with permission 701, the other category-1 locations;
 * it merges and de-duplicates them, then passes both lists to GetLocationEquipment. That method
 * groups equipment rows by location and rewrites the CurrentDevices and CurrentMeters lists in
 * place. GetCurrentCoordinates uses stored Latitude/Longitude or the geolocator, and can start a
 * background GPS retry. PrepareDataInProgress is raised for the whole of PrepareData.
 */
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Geolocator.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.Common;
using System.Data;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.ViewModels;
using Position = Plugin.Geolocator.Abstractions.Position;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    public partial class SelectLocation : BasePage, IMapPage
    {
        /// <summary>
        /// Makes one provider query for every location id found in both lists, then rewrites the
        /// equipment lists of the OpLocation objects those lists hold. Errors are logged and queued
        /// through ServiceQueue, never rethrown, so a failure leaves the lists as they were when it
        /// occurred.
        /// </summary>
        private void GetLocationEquipment(IMobileDataProvider mobileDataProvider, List<long> dataTypeForDevice, List<long> dataTypeForMeter, List<OpTask> taskList, List<OpLocation> locationList)
        {
            try
            {
                if (mobileDataProvider == null)
                    return;
                // Ids come from tasks that have a location plus every listed location; duplicates
                // are removed below, so tasks {3,3} and locations {3,8} query ids {3,8}.
                List<long> locationIds = new List<long>();

                if (taskList != null && taskList.Count > 0)
                    locationIds.AddRange(taskList.Where(w => w.IdLocation.HasValue).Select(q => q.IdLocation.Value));

                if (locationList != null && locationList.Count > 0)
                    locationIds.AddRange(locationList.Select(q => q.IdLocation));

                // With no ids there is nothing to filter by, so the provider is never called.
                if (locationIds == null || locationIds.Count == 0)
                    return;

                locationIds = locationIds.Distinct().ToList();

                // The data-type filters on the shared provider are replaced only when a non-empty
                // list is given; a null or empty list keeps whatever an earlier caller set.
                if (dataTypeForDevice != null && dataTypeForDevice.Count > 0)
                    mobileDataProvider.IDeviceDataTypes = dataTypeForDevice;


                if (dataTypeForMeter != null && dataTypeForMeter.Count > 0)
                    mobileDataProvider.IMeterDataTypes = dataTypeForMeter;

                // The provider filters by the collected location ids, with no date, equipment,
                // device or row limit.
                List<OpLocationEquipment> locationEquipmentList = mobileDataProvider.GetLocationEquipmentFilter(true, true, reload: false
                                                                                                                             , idLocationEquipment: null
                                                                                                                             , idLocation: locationIds.ToArray()
                                                                                                                             , idEquipment: null
                                                                                                                             , idDeviceList: null
                                                                                                                             , start: TypeDateTimeCode.None()
                                                                                                                             , end: TypeDateTimeCode.Null()
                                                                                                                             , limit: null
                                                                                                                             , orderBy: null
                                                                                                                             , limitOnPreSelect: true);
                if (locationEquipmentList == null || locationEquipmentList.Count == 0)
                    return;

                // One entry per location id, so each task or location below looks up its equipment
                // rows directly instead of scanning the whole result.
                Dictionary<long, List<OpLocationEquipment>> equipmentByLocation = locationEquipmentList.GroupBy(q => q.IdLocation.Value).ToDictionary(q => q.Key, q => q.ToList());

                if (equipmentByLocation != null && equipmentByLocation.Count > 0)
                {
                    if (taskList != null && taskList.Count > 0)
                    {
                        foreach (OpTask task in taskList)
                        {
                            // A task whose location has no equipment rows, or has no loaded
                            // Location, gets its Location fetched again from the provider; tasks
                            // without a location id, or whose fetch returns null, are skipped.
                            if (task.Location == null || !equipmentByLocation.ContainsKey(task.IdLocation.Value))
                            {
                                if (!task.IdLocation.HasValue)
                                    continue;

                                task.Location = mobileDataProvider.GetLocation(task.IdLocation.Value);
                                if (task.Location == null)
                                    continue;
                            }

                            // Lists are cleared rather than replaced when they already exist, so
                            // any other holder of the same list object sees the new contents.
                            if (task.Location.CurrentDevices == null)
                                task.Location.CurrentDevices = new List<OpDevice>();
                            else
                                task.Location.CurrentDevices.Clear();

                            if (task.Location.CurrentMeters == null)
                                task.Location.CurrentMeters = new List<OpMeter>();
                            else
                                task.Location.CurrentMeters.Clear();

                            // Only locations found in the equipment lookup are filled; a reloaded
                            // location with no equipment keeps the two empty lists created above.
                            if (task.Location != null && equipmentByLocation.ContainsKey(task.IdLocation.Value))
                            {
                                // Rows without a device or meter are dropped, and Distinct removes
                                // a device or meter that appears on several equipment rows.
                                task.Location.CurrentDevices.AddRange(equipmentByLocation[task.IdLocation.Value].Where(q => q.Device != null).Select(q => q.Device).Distinct());
                                task.Location.CurrentMeters.AddRange(equipmentByLocation[task.IdLocation.Value].Where(q => q.Meter != null).Select(q => q.Meter).Distinct());
                            }
                        }
                    }

                    if (locationList != null && locationList.Count > 0)
                    {
                        foreach (OpLocation location in locationList)
                        {
                            // Unlike tasks, a listed location with no equipment rows is left
                            // untouched, keeping any devices and meters it already had.
                            if (equipmentByLocation.ContainsKey(location.IdLocation))
                            {
                                if (location.CurrentDevices == null)
                                    location.CurrentDevices = new List<OpDevice>();
                                else
                                    location.CurrentDevices.Clear();

                                if (location.CurrentMeters == null)
                                    location.CurrentMeters = new List<OpMeter>();
                                else
                                    location.CurrentMeters.Clear();

                                if (equipmentByLocation.ContainsKey(location.IdLocation))
                                {
                                    location.CurrentMeters.AddRange(equipmentByLocation[location.IdLocation].Where(q => q.Meter != null).Select(q => q.Meter).Distinct());
                                    location.CurrentDevices.AddRange(equipmentByLocation[location.IdLocation].Where(q => q.Device != null).Select(q => q.Device).Distinct());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.Installation.Exception, ex);
                ServiceQueue
                          .Add
                          (
                              ex
                          );
            }
        }

        /// <summary>
        /// Returns null without a provider, and an empty list if the query throws, so callers must
        /// handle both.
        /// </summary>
        public static List<OpLocation> GetLocations(IMobileDataProvider mobileDataProvider, long[] IdLocationInTaskList, long? limit = null)
        {
            try
            {

                if (mobileDataProvider == null)
                    return null;

                // Only category 1 locations are requested; a non-empty id array adds a NOT IN
                // condition, e.g. ids {5,9} give "ID_LOCATION" NOT IN (5,9), while null or empty
                // adds no condition.
                return mobileDataProvider
                                         .GetLocationFilter
                                          (
                                              true
                                              , true
                                              , reload: false
                                              , idLocation: null
                                              , idLocationCategory: new int[] { 1 }
                                              , idClogState: null
                                              , idClogCause: null
                                              , idCommunicationType: null
                                              , idMeterRule: null
                                              , idConfigurationType: null
                                              , hasDevice: null
                                              , hasMeter: null
                                              , limit: limit
                                              , where: IdLocationInTaskList != null && IdLocationInTaskList.Length > 0 ? $"\"ID_LOCATION\" NOT IN ({string.Join(",", IdLocationInTaskList)})" : string.Empty
                                              , limitionsData: LocationDataType.ToList()
                                          );
            }
            catch (Exception ex)
            {
                // Errors turn into an empty list, so callers cannot tell a failed query from one
                // that found nothing.
                MobileLogger.Log(EventID.Forms.Installation.Exception, ex);
                return new List<OpLocation>();
            }
        }

        /// <summary>
        /// Loads tasks and locations into the page fields taskList and locationList, then loads
        /// their equipment; it filters by radius only when the map web view has loaded and
        /// coordinates are known.
        /// </summary>
        private void PrepareData()
        {
            PrepareDataInProgress = true;
            try
            {
                MobileLogger.Log(EventID.Forms.Location.SelectLocation.EnterFunction);
                // Location data types must be set on the shared provider before tasks are loaded,
                // as they shape the location data it returns.
                UserSession.MobileDataProvider.ILocationDataTypes = LocationDataType.ToList();
                taskList = GetTasks(UserSession.MobileDataProvider, UserSession.LoggedOperator, null);

                // Permission 701 lets the operator see every category-1 location, not only those
                // linked to their tasks.
                if (UserSession.LoggedOperator.HasPermission(701))
                {
                    long[] IdLocationInTaskList = taskList?.FindAll(q => q.IdLocation.HasValue)?.Select(q => q.IdLocation.Value)?.ToArray();
                    // All locations are fetched unfiltered, and task locations are removed in
                    // memory afterwards; e.g. fetched {1,2,4} with task ids {2} keeps {1,4}.
                    locationList = GetLocations(UserSession.MobileDataProvider, null, null);
                    if (locationList != null && locationList.Count > 0)
                        locationList = locationList.FindAll(q => !q.IdLocation.In(IdLocationInTaskList));

                    MobileLogger.Log(EventID.Forms.Location.SelectLocation.GetLocation, locationList == null ? "<null>" : locationList.Count.ToString());

                    if (locationList == null)
                        locationList = new List<OpLocation>();

                    // Task locations are appended after the filtering, so each appears once, as
                    // the object held by its task rather than a second copy from the query.
                    if (taskList != null)
                    {
                        if (taskList.Count(q => q.Location != null) > 0)
                            locationList.AddRange(taskList.FindAll(q => q.Location != null).Select(w => w.Location).Distinct().ToArray());
                    }
                }
                else
                    locationList = taskList?.Where(w => w.Location != null)?.Select(q => q.Location)?.Distinct()?.ToList();


                // Distinct uses OpLocation's equality, so a location shared by several tasks
                // appears once in the list.
                if (locationList != null)
                    locationList = locationList.Distinct().ToList();

                // Only meter data types are passed; a null device list leaves the provider's
                // current device data types in place.
                GetLocationEquipment(UserSession.MobileDataProvider, null, DataTypeForMeter, taskList, locationList);

                // If the web view or coordinates are not ready yet, no radius filter runs here.
                if (LoadWebViewCompleted && Latitude.HasValue && Longitude.HasValue)
                {
                    Device.BeginInvokeOnMainThread(new Action(() =>
                    {
                        pbCoordinates.IsRunning = false;
                        pbCoordinates.IsVisible = false;
                    }));
                    Device.BeginInvokeOnMainThread(new Action(() => lCurrentCoordinates.Text = TranslateExtension.ResourceManager.GetString("CoordinatesEstablished")));
                    // The flag is cleared before the radius filter runs; the finally block clears
                    // it again for every other path.
                    PrepareDataInProgress = false;
                    GetWorkOrderListInRadius(locationList, SelectedRadius.Value, out List<OpLocation> locations);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                PrepareDataInProgress = false;
                MobileLogger.Log(EventID.Forms.Location.SelectLocation.ExitFunction);
            }
        }

        /// <summary>
        /// Runs as async void from UI code, so exceptions not caught inside escape to the caller's
        /// synchronization context instead of a returned task.
        /// </summary>
        private async void GetCurrentCoordinates()
        {
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.EnterFunction);

            pbCoordinates.IsVisible = true;
            pbCoordinates.IsRunning = true;

            // Stays null when stored coordinates are used, so the final block that updates the
            // label runs only after a GPS fix.
            Position position = null;

            // Stored coordinates count only when both are strictly positive, so a value of 0 or
            // below falls through to the GPS lookup.
            if (Latitude.HasValue && Longitude.HasValue &&
                Latitude.Value > 0 && Longitude.Value > 0)
            {
                Device.BeginInvokeOnMainThread(new Action(() =>
                {
                    pbCoordinates.IsRunning = false;
                    pbCoordinates.IsVisible = false;
                }));
                Device.BeginInvokeOnMainThread(new Action(() => lCurrentCoordinates.Text = TranslateExtension.ResourceManager.GetString("CoordinatesEstablished")));

                SetCurrentCoordinates(Latitude.Value, Longitude.Value);
            }
            else
            {
                try
                {
                    // A fix that takes longer than 10 seconds throws, is logged below, and leaves
                    // position null.
                    position = await geolocator.GetPositionAsync(timeout: TimeSpan.FromSeconds(10));
                    // A mock-provider fix is rejected with an alert and the method returns early,
                    // leaving the progress indicator running.
                    if (position.IsFromMockProvider)
                    {
                        await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("DetectedMockLocation"), TranslateExtension.ResourceManager.GetString("OK"));
                        MobileLogger.Log(EventID.Forms.Location.SelectLocation.DetectedMockLocation);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MobileLogger.Log(EventID.Core.Exception, ex.Message, ex);
                }

                // Without permission 3302 a missing fix goes straight to SetCurrentCoordinates
                // with a null position.
                if (position == null && UserSession.LoggedOperator.HasPermission(3302))
                {
                    // The picker stays disabled until the background retry gets a fix, and the
                    // radius filter runs now with no radius.
                    pPicker.IsEnabled = false;

                    GetWorkOrderListInRadius(locationList, null, out List<OpLocation> locations);

                    // The retry starts on its own task and this method does not wait for it; it
                    // has no timeout and stops only on a fix, an error or cancellation through
                    // cancelLookGPS.
                    new Task(async () =>
                    {
                        try
                        {
                            // Errors here, including cancellation, are caught by the empty handler
                            // below, so the picker then stays disabled.
                            Position retriedPosition = await geolocator.GetPositionAsync(cancelToken: cancelLookGPS.Token);
                            if (retriedPosition != null)
                            {
                                if (retriedPosition.IsFromMockProvider)
                                {
                                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("DetectedMockLocation"), TranslateExtension.ResourceManager.GetString("OK"));
                                    MobileLogger.Log(EventID.Forms.Location.SelectLocation.DetectedMockLocation);
                                    return;
                                }

                                // On a real fix, coordinates are set first, and the controls are
                                // updated on the main thread because this code runs off it.
                                SetCurrentCoordinates(retriedPosition);
                                Device.BeginInvokeOnMainThread(new Action(() =>
                                {
                                    pPicker.IsEnabled = true;
                                    pbCoordinates.IsVisible = false;
                                    pbCoordinates.IsRunning = false;
                                    lCurrentCoordinates.Text = TranslateExtension.ResourceManager.GetString("CoordinatesEstablished");
                                }));
                            }
                        }
                        catch (Exception) { }
                    }
                    ).Start();
                }
                else
                    SetCurrentCoordinates(position);
            }
            // Runs on the calling thread only after a successful first GPS attempt; the
            // stored-coordinate and retry paths update the same controls through
            // BeginInvokeOnMainThread.
            if (position != null)
            {
                lCurrentCoordinates.Text = TranslateExtension.ResourceManager.GetString("CoordinatesEstablished");
                pbCoordinates.IsVisible = false;
                pbCoordinates.IsRunning = false;
            }

            MobileLogger.Log(EventID.Forms.Location.SelectLocation.ExitFunction);
        }
    }
}
