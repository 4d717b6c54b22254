/*
 * Keeps location-equipment rows, each linking a location, a meter and a device serial number from
 * a start time until an end time; a row with no end time is open. One group of methods writes at
 * once. InstallMeterToLocation and UninstallMeterFromLocation go through CloseEntry and NewEntry,
 * and both of those save through Save. ChangeLocationEquipmentForLocation works differently: it
 * reads the New and Removed states on a location's CurrentDevices and CurrentMeters and queues
 * closed and new rows in one list, device changes first, then meter changes. It writes the whole
 * list only at the end, and it throws before writing anything when a removal has no valid
 * depository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common;
using System.Data;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    /// <summary>
    /// Control changes in installation of meters and devices between locations.
    /// </summary>
    public class LocationEquipmentComponent
    {
        /// <summary>
        /// Data type id looked up in a device's DataList. When the device has it,
        /// InstallMeterToLocation writes the target location's CID into it.
        /// </summary>
        private const long StationIdDataType = 100194;
        /// <summary>
        /// Location type that the target of a removed device or meter must have. A depository of
        /// any other type makes ChangeLocationEquipmentForLocation throw.
        /// </summary>
        private const int DepositoryLocationType = 2;
        /// <summary>
        /// Location types for which InstallMeterToLocation leaves the device's station value
        /// unchanged.
        /// </summary>
        private static readonly int[] LocationTypesWithoutStation = { 2, 3 };

        #region Public Static Methods

        /// <summary>
        /// Called from desktop to install a meter to the selected location.
        /// The change is in database directely from atomic operation. In desktop application
        /// is not needed to have changes tracking, also there can be multiple users working with the system.
        /// </summary>
        public static void InstallMeterToLocation(IDataProvider dataProvider, OpMeter meter, OpLocation location, DateTime? startTime = null, bool useDBCollector = false)
        {
            // Each row read here is closed and then reopened at the target location, so a device
            // paired with the meter moves with it.
            var currentEquipment = GetForMeter(dataProvider, meter, useDBCollector);
            if (currentEquipment.Count > 0)
            {
                // Rows with a location are closed through UninstallMeterFromLocation with
                // bCreateNewEntry false. This means no location-less meter-device row is written
                // in between, because the third loop writes the new rows.
                foreach (var item in currentEquipment.Where(w => w.Location != null))
                {
                    UninstallMeterFromLocation(dataProvider, meter, item.Location, false, useDBCollector);
                }

                // Rows with a device but no location are closed directly, because
                // UninstallMeterFromLocation needs a location to filter by.
                foreach (var item in currentEquipment.Where(w => w.Location == null && w.Device != null))
                {
                    CloseEntry(dataProvider, item, useDBCollector);
                }

                // Walks the rows exactly as they were read at the start. Each one gets a new row
                // at the target location with the same meter and device, starting at startTime, or
                // at the provider's current time when startTime is null.
                foreach (var item in currentEquipment)
                {
                    NewEntry(dataProvider, location, item.Meter, item.Device, startTime, useDBCollector);
                    // The station value is written only when the device already has that data type
                    // and the target's type is not in LocationTypesWithoutStation. For example, a
                    // target of type 2 leaves the device data untouched.
                    if (item.Device != null && item.Device.DataList.Exists(StationIdDataType) && 
                        !location.IdLocationType.In(LocationTypesWithoutStation))
                    {
                        // The value is set on the in-memory device and then stored through
                        // DeviceComponent.SaveDeviceData, which receives the same useDBCollector
                        // flag.
                        item.Device.DataList.SetValue(StationIdDataType, location.CID);
                        DeviceComponent.SaveDeviceData(dataProvider, item.Device, useDBCollector, true);
                    }
                }
            }
            else
            {
                // With no current rows, the meter gets a single new row at the location with no
                // device attached.
                NewEntry(dataProvider, location, meter, null, startTime, useDBCollector);
            }
        }

        /// <summary>
        /// Gets a list of current location equipment for a meter.
        /// </summary>
        public static List<OpLocationEquipment> GetForMeter(IDataProvider dataProvider, OpMeter meter, bool useDBCollector = false)
        {
            // Filters on the single meter id, reading at Serializable isolation. The third flag is
            // the inverse of useDBCollector, while UninstallMeterFromLocation passes false in that
            // slot.
            return dataProvider.GetLocationEquipmentFilter(true, true, !useDBCollector, null, null, new long[] { meter.IdMeter }, null, null, TypeDateTimeCode.Null(), null, null, true, IsolationLevel.Serializable, 0, useDBCollector);
        }

        /// <summary>
        /// Uninstalls a meter from the location.
        /// </summary>
        public static void UninstallMeterFromLocation(IDataProvider dataProvider, OpMeter meter, OpLocation location, bool bCreateNewEntry = true, bool useDBCollector = false)
        {
            // Reads the rows that match both this location and this meter at Serializable
            // isolation. An empty result makes the method do nothing.
            List<OpLocationEquipment> currentEquipment = dataProvider.GetLocationEquipmentFilter(true, true, false, null, new long[] { location.IdLocation }, new long[] { meter.IdMeter }, null, null, TypeDateTimeCode.Null(), null, null, true, IsolationLevel.Serializable, 0, useDBCollector);
            foreach (var item in currentEquipment)
            {
                // Each matching row is closed with the current time before any replacement is
                // written.
                CloseEntry(dataProvider, item, useDBCollector);

                if (item.Device != null)
                {
                    // When bCreateNewEntry is true (the default), a paired device keeps its link
                    // to the meter in a new row with no location. InstallMeterToLocation passes
                    // false because it reopens the rows itself.
                    if (bCreateNewEntry)
                    {
                        NewEntry(dataProvider, null, meter, item.Device, null, useDBCollector);
                    }
                }
            }
        }

        /// <summary>
        /// Closes equipment entry with the current time.
        /// </summary>
        public static void CloseEntry(IDataProvider dataProvider, OpLocationEquipment equipment, bool useDBCollector = false)
        {
            // The end time comes from dataProvider.DateTimeNow, the same clock NewEntry uses when
            // no start time is given.
            equipment.EndTime = dataProvider.DateTimeNow;
            // Save returns a reloaded row, but it is discarded here; the caller's object keeps its
            // own fields, including the new EndTime.
            Save(dataProvider, equipment, useDBCollector);

            // After the save, the location is also removed from the in-memory device's
            // CurrentLocations, so code holding the same device object sees it as gone from there.
            if (equipment.Device != null && equipment.Location != null)
            {
                equipment.Device.CurrentLocations.Remove(equipment.Location);
            }

        }

        /// <summary>
        /// Install new entry to the location equipment.
        /// </summary>
        public static OpLocationEquipment NewEntry(IDataProvider dataProvider, long idLocation, long? idMeter, long? serialNbr, DateTime? startTime = null, bool useDBCollector = false)
        {
            // A null startTime falls back to the provider's current time.
            if (!startTime.HasValue)
            {
                startTime = dataProvider.DateTimeNow;
            }

            // Builds the row from raw ids. The location id is required, while the meter and the
            // serial may be null; for example, (5, null, 1234) opens a device-only row at location
            // 5.
            var entry = new OpLocationEquipment { IdLocation = idLocation, IdMeter = idMeter, SerialNbr = serialNbr, StartTime = startTime.Value };
            // Returns the row as reread by Save rather than the object built here.
            return Save(dataProvider, entry, useDBCollector);
        }

        /// <summary>
        /// Install new entry to the location equipment.
        /// </summary>
        public static OpLocationEquipment NewEntry(IDataProvider dataProvider, OpLocation location, OpMeter meter, OpDevice device, DateTime? startTime = null, bool useDBCollector = false)
        {
            if (!startTime.HasValue)
            {
                startTime = dataProvider.DateTimeNow;
            }

            // Unlike the id overload, location may be null here. UninstallMeterFromLocation uses
            // this to keep a meter-device pair with no location.
            var entry = new OpLocationEquipment { Location = location, Meter = meter, Device = device, StartTime = startTime.Value };
            return Save(dataProvider, entry, useDBCollector);
        }

        /// <summary>
        /// Saves location equipment.
        /// </summary>
        public static OpLocationEquipment Save(IDataProvider dataProvider, OpLocationEquipment objectToSave, bool useDBCollector = false)
        {
            // Writes the row and then reads it back by the IdLocationEquipment the object holds
            // once SaveLocationEquipment returns. The caller therefore gets the stored state, not
            // the object it passed in.
            dataProvider.SaveLocationEquipment(objectToSave, useDBCollector);
            return dataProvider.GetLocationEquipment(objectToSave.IdLocationEquipment, useDBCollector);
        }

        /// <summary>
        /// Changes to the opLocation CurrentDevices and CurrentMeters changes the location equipment.
        /// </summary>
        /// <param name="location">Location which is changed</param>
        public static List<OpLocationEquipment> ChangeLocationEquipmentForLocation(IDataProvider dataProvider, OpLocation location, OpOperator loggedOperator = null)
        {
            // The matching exit entry is logged only when the method runs to its end. It is not
            // logged on the early return or when an exception is thrown.
            BaseComponent.Log(EventID.Forms.LocationEquipmentEnterFunction, true, "-");

            List<OpLocationEquipment> changes = new List<OpLocationEquipment>();

            // A null location or a null provider returns an empty list without reading or writing
            // storage.
            if (location == null || dataProvider == null)
            {
                return new List<OpLocationEquipment>();
            }

            // Four id lists are built from the change states: device serials marked New or
            // Removed, and meter ids marked New or Removed. Distinct keeps each id once, so a
            // device listed twice as New is handled once.
            List<long> newDevices = new List<long>();
            List<long> devicesToRemove = new List<long>();
            List<long> metersToAdd = new List<long>();
            List<long> metersToRemove = new List<long>();

            if (location.CurrentDevices != null)
            {
                newDevices.AddRange(location.CurrentDevices.Where(d => d.OpState == OpChangeState.New).Select(d => d.SerialNbr).Distinct());
                devicesToRemove.AddRange(location.CurrentDevices.Where(d => d.OpState == OpChangeState.Removed).Select(d => d.SerialNbr).Distinct());
            }

            if (location.CurrentMeters != null)
            {
                metersToAdd.AddRange(location.CurrentMeters.Where(d => d.OpState == OpChangeState.New).Select(d => d.IdMeter).Distinct());
                metersToRemove.AddRange(location.CurrentMeters.Where(d => d.OpState == OpChangeState.Removed).Select(d => d.IdMeter).Distinct());
            }

            // Logs the four counts before any storage read, which makes an empty change set
            // visible in the log.
            BaseComponent.Log(EventID.Forms.LocationEquipmentChanges, true, newDevices.Count, devicesToRemove.Count, metersToAdd.Count, metersToRemove.Count);

            // Device changes
            if (newDevices.Count > 0 || devicesToRemove.Count > 0)
            {
                // Loads the rows that have a location for every serial being added or removed, at
                // ReadUncommitted isolation. These loaded objects are the ones that get EndTime
                // set and are queued in changes, so the final save updates them in place.
                List<OpLocationEquipment> existingEquipments = dataProvider.GetLocationEquipmentFilter(false, false, false, null, null, null, newDevices.Union(devicesToRemove).Distinct().ToArray(), null, TypeDateTimeCode.Null(), null, "[ID_LOCATION] is not null", true, IsolationLevel.ReadUncommitted, 0, false);
                List<OpLocationEquipment> currentEquipment = new List<OpLocationEquipment>();
                List<long> currentDevicesSN = new List<long>();

                if (location.CurrentDevices != null)
                {
                    // For each device on the location that has meters, takes the IdMeter of its
                    // first meter. The list therefore holds meter ids, not serials.
                    currentDevicesSN.AddRange(location.CurrentDevices.Where(w => w.CurrentMeters != null && w.CurrentMeters.Count > 0).Select(s => s.CurrentMeters.FirstOrDefault().IdMeter));
                }

                if (currentDevicesSN != null && currentDevicesSN.Count > 0)
                {
                    // Open rows with a location for those meter ids. Later, when a new device is
                    // put under one of these meters, they are used to end that meter's previous
                    // pairing.
                    currentEquipment = dataProvider.GetLocationEquipmentFilter(false, false, false, null, null, currentDevicesSN.Distinct().ToArray(), null, null, null, null, "[ID_LOCATION] is not null and [END_TIME] is null", true, IsolationLevel.ReadUncommitted, 0, false);
                }

                #region Do changes on devices

                OpLocation depository = null;
                if (devicesToRemove != null && devicesToRemove.Count > 0)
                {
                    // The depository is taken from the first removed device's CurrentLocation
                    // only. Every device removed in this call goes to that same location.
                    var deviceUnderMeter = location.CurrentDevices.FirstOrDefault(f => f.SerialNbr == devicesToRemove.First() && f.CurrentLocation != null);
                    if (deviceUnderMeter != null && deviceUnderMeter.CurrentLocation != null)
                    {
                        depository = deviceUnderMeter.CurrentLocation;
                    }

                    BaseComponent.Log(EventID.Forms.DepositoryToRelocateDevice, true, depository != null ? depository.ToString() : "<null>", depository != null ? depository.IdLocation.ToString() : "<null>");

                    if (depository != null)
                    {
                        //fetching depository again because of poor performance
                        depository = dataProvider.GetLocation(depository.IdLocation);
                    }

                    // Both depository checks run before anything is queued. Because changes is
                    // still empty here, a throw leaves storage untouched.
                    if (depository == null)
                    {
                        throw new Exception(DescrComponent.GetResource("DeviceCanNotBeRemovedWithoutSelectingDepository", loggedOperator));
                    }

                    // The reloaded depository must have type DepositoryLocationType. For example,
                    // a location reloaded with type 1 throws with the localized message after its
                    // type is logged.
                    if (depository != null && depository.IdLocationType != DepositoryLocationType)
                    {
                        BaseComponent.Log(EventID.Forms.ParameterValues, true, "Depository IdLocationType", ((LORROTEC.Suite.Common.Enums.LocationType)(depository.IdLocationType)));
                        throw new Exception(DescrComponent.GetResource("LocationToWhichDeletedDeviceIsToBeMovedIsntADepository", loggedOperator));
                    }

                    /// Loop all devices to remove.
                    foreach (var lItem in devicesToRemove)
                    {
                        // Finds the open row for this serial at this location. The device is
                        // skipped when no such row exists or when that row is already queued.
                        var leToRemove = existingEquipments.Find(l => l.IdLocation == location.IdLocation && l.SerialNbr == lItem && !l.EndTime.HasValue);
                        if (leToRemove != null && !changes.Exists(d => d.IdLocationEquipment == leToRemove.IdLocationEquipment) && depository != null)
                        {
                            // Closing only sets EndTime on the loaded object and queues it; the
                            // write happens in the final save loop.
                            leToRemove.EndTime = dataProvider.DateTimeNow;
                            changes.Add(leToRemove);
                            BaseComponent.Log(EventID.Forms.LocationEquipmentToClose, true, leToRemove.IdLocationEquipment, leToRemove.SerialNbr, leToRemove.IdMeter, leToRemove.IdLocation, leToRemove.StartTime, leToRemove.EndTime, "Devices region 1");

                            // If the closed row paired a meter, there are two outcomes. When that
                            // meter also has this depository as its CurrentLocation, the pair
                            // moves together as one depository row. Otherwise the meter and the
                            // device are split up.
                            if (leToRemove.IdMeter != null)
                            {
                                // Get meter.
                                OpMeter removedMeter = location.CurrentMeters.FirstOrDefault(d => d.IdMeter == leToRemove.IdMeter.Value && d.CurrentLocation != null && d.CurrentLocation.IdLocation == depository.IdLocation);
                                if (removedMeter != null)
                                {
                                    var le = new OpLocationEquipment { IdLocation = depository.IdLocation, IdMeter = removedMeter.IdMeter, SerialNbr = lItem, StartTime = dataProvider.DateTimeNow };
                                    changes.Add(le);
                                    BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, true, le.IdLocationEquipment, le.SerialNbr, le.IdMeter, le.IdLocation, le.StartTime, le.EndTime, "Devices region 2");
                                }
                                else
                                {
                                    // Split case, step one: the meter stays at this location in a
                                    // row of its own with no device.
                                    var le = new OpLocationEquipment { IdLocation = location.IdLocation, IdMeter = leToRemove.IdMeter.Value, SerialNbr = null, StartTime = dataProvider.DateTimeNow };
                                    changes.Add(le);
                                    BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, true, le.IdLocationEquipment, le.SerialNbr, le.IdMeter, le.IdLocation, le.StartTime, le.EndTime, "Devices region 3");

                                    // Split case, step two: the device goes to the depository
                                    // alone.
                                    le = new OpLocationEquipment { IdLocation = depository.IdLocation, IdMeter = null, SerialNbr = lItem, StartTime = dataProvider.DateTimeNow };
                                    changes.Add(le);
                                    BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, true, le.IdLocationEquipment, le.SerialNbr, le.IdMeter, le.IdLocation, le.StartTime, le.EndTime, "Devices region 4");
                                }
                            }
                            else
                            {
                                // A device that had no meter becomes a single device-only row at
                                // the depository.
                                var entry = new OpLocationEquipment { IdLocation = depository.IdLocation, IdMeter = null, SerialNbr = lItem, StartTime = dataProvider.DateTimeNow };
                                changes.Add(entry);
                                BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, true, entry.IdLocationEquipment, entry.SerialNbr, entry.IdMeter, entry.IdLocation, entry.StartTime, entry.EndTime, "Devices region 5");
                            }
                        }
                    }
                }

                if (newDevices != null && newDevices.Count > 0)
                {
                    /// Loop all new devices.
                    foreach (var lItem in newDevices)
                    {
                        //If there doesn't exists a current LE for that device.. but we dont have to check meter as we created LE entry without meter assignment!!!
                        if (!existingEquipments.Exists(l => l.EndTime == null && l.IdLocation == location.IdLocation && l.SerialNbr == lItem)
                            && !changes.Exists(l => l.IdLocation == location.IdLocation && l.SerialNbr == lItem))
                        {
                            // Reached only when the device has no open row here and none is queued
                            // for it here. Looks for an open row that pairs the device with a
                            // meter at another location, which means the device is arriving from
                            // elsewhere together with a meter.
                            var currentLEWithMeter = existingEquipments.FirstOrDefault(f => f.SerialNbr == lItem && f.IdMeter != null && f.EndTime == null && f.IdLocation != location.IdLocation);
                            OpLocationEquipment entry = null;
                            BaseComponent.Log(EventID.Forms.DeviceAssociatedWithMeter, true, currentLEWithMeter != null, currentLEWithMeter != null ? location.CurrentMeters.Exists(e => e.IdMeter == currentLEWithMeter.IdMeter).ToString() : "<null>");
                            if (currentLEWithMeter == null)//device was not under meter. - new device assination to exsiting or new meter
                            {
                                // The device's own entry in CurrentDevices; its CurrentMeters tell
                                // which meter it is being placed under.
                                var deviceInStockWithoutMeter = location.CurrentDevices.FirstOrDefault(x => x.SerialNbr == lItem);

                                if (deviceInStockWithoutMeter != null)
                                {
                                    // A pairing is made here only with a meter that is itself
                                    // being added in this call. A device under a meter that is
                                    // already present falls through to the device-only path below.
                                    if (deviceInStockWithoutMeter.CurrentMeters != null && deviceInStockWithoutMeter.CurrentMeters.Any(x => x.IdMeter.In(metersToAdd.ToArray())))
                                    {
                                        // A device carrying more than one meter throws a generic
                                        // localized error. Nothing queued so far is written.
                                        if (deviceInStockWithoutMeter.CurrentMeters != null && deviceInStockWithoutMeter.CurrentMeters.Count > 1)
                                        {
                                            BaseComponent.Log(EventID.Forms.DeviceAssociatedWithMeter, true, deviceInStockWithoutMeter.SerialNbr);
                                            throw new Exception(DescrComponent.GetResource("ExceptionOccuredPleaseContactAnAdministrator", loggedOperator));
                                        }
                                        var meterToAssing = deviceInStockWithoutMeter.CurrentMeters.FirstOrDefault(x => x.IdMeter.In(metersToAdd.ToArray()));
                                        if (meterToAssing != null)
                                        {
                                            // New paired row at this location for the chosen meter
                                            // and this device.
                                            entry = new OpLocationEquipment { IdLocation = location.IdLocation, IdMeter = meterToAssing.IdMeter, SerialNbr = lItem, StartTime = dataProvider.DateTimeNow };
                                            changes.Add(entry);
                                            BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, true, entry.IdLocationEquipment, entry.SerialNbr, entry.IdMeter, entry.IdLocation, entry.StartTime, entry.EndTime, "Devices region 6");

                                            // Rows in currentEquipment that belong to this meter
                                            // are closed, which ends the meter's previous pairing
                                            // with another device.
                                            List<OpLocationEquipment> leToClose = currentEquipment.Where(d => d.IdMeter == meterToAssing.IdMeter).ToList();

                                            // close all equipments for this meter
                                            if (leToClose != null && leToClose.Count > 0)
                                            {
                                                foreach (var item in leToClose)
                                                {
                                                    item.EndTime = dataProvider.DateTimeNow;
                                                    // These rows are also marked as Changed in addition
                                                    // to getting an end time.
                                                    item.OpState = OpChangeState.Changed;
                                                    changes.Add(item);

                                                    // if device is changed to another meter, I need to create a new location equipment into Store for the device
                                                    if (item.SerialNbr != null && item.SerialNbr != lItem && !changes.Exists(w => w.SerialNbr == item.SerialNbr && w.EndTime == null))
                                                    {
                                                        // When the closed row held a different device that
                                                        // has no open row queued yet, that device gets a
                                                        // device-only row at the location it was at, so it
                                                        // keeps an open place.
                                                        entry = new OpLocationEquipment { IdLocation = item.IdLocation, IdMeter = null, StartTime = dataProvider.DateTimeNow, SerialNbr = item.SerialNbr };
                                                        changes.Add(entry);
                                                        BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, entry.IdLocationEquipment, entry.SerialNbr, entry.IdMeter, entry.IdLocation, entry.StartTime, entry.EndTime, "Devices region 7");
                                                    }

                                                    BaseComponent.Log(EventID.Forms.LocationEquipmentToClose, item.IdLocationEquipment, item.SerialNbr, item.IdMeter, item.IdLocation, item.StartTime, item.EndTime, "Devices region 8");
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The device was paired with a meter elsewhere, and that meter is also
                            // in this location's CurrentMeters, so the pair is reopened here with
                            // the same meter.
                            if (currentLEWithMeter != null && location.CurrentMeters.Exists(e => e.IdMeter == currentLEWithMeter.IdMeter))
                            {
                                entry = new OpLocationEquipment { IdLocation = location.IdLocation, IdMeter = currentLEWithMeter.IdMeter, SerialNbr = lItem, StartTime = dataProvider.DateTimeNow };
                                changes.Add(entry);
                                BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, true, entry.IdLocationEquipment, entry.SerialNbr, entry.IdMeter, entry.IdLocation, entry.StartTime, entry.EndTime, "Devices region 9");
                            }
                            else
                            {
                                // Otherwise, when the device came from a meter elsewhere that is
                                // not moving here, that meter gets a fresh row at its old location
                                // without the device.
                                if (currentLEWithMeter != null)
                                {
                                    if (!currentLEWithMeter.EndTime.HasValue)
                                    {
                                        entry = new OpLocationEquipment { IdLocation = currentLEWithMeter.IdLocation, IdMeter = currentLEWithMeter.IdMeter, SerialNbr = null, StartTime = dataProvider.DateTimeNow };
                                        changes.Add(entry);
                                        BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, true, entry.IdLocationEquipment, entry.SerialNbr, entry.IdMeter, entry.IdLocation, entry.StartTime, entry.EndTime, "Devices region 10");
                                    }
                                }

                                //cheking if there are existing meters in Location... every new device has to be under meter
                                bool addDiretly = false;
                                // addDiretly becomes true when meters are being added and some
                                // meter at the location lists this device in its CurrentDevices.
                                // The device-only row is then skipped, and the pairing is left to
                                // the meter section, which writes the first device of each added
                                // meter into its row.
                                if ((metersToAdd != null && metersToAdd.Count > 0) && (location.CurrentMeters != null && location.CurrentMeters.Count > 0) && location.CurrentMeters.Where(w => w.CurrentDevices != null).Any(a => a.CurrentDevices.Exists(d => d.SerialNbr == lItem)))
                                {
                                    addDiretly = true;
                                }
                                BaseComponent.Log(EventID.Forms.SkipAddDeviceWithoutMeter, true, addDiretly);

                                // Device-only row at this location, written only if no open row
                                // for this device here is already queued.
                                if (!addDiretly && !changes.Exists(x => x.IdLocation == location.IdLocation && x.SerialNbr == lItem && !x.EndTime.HasValue))
                                {
                                    entry = new OpLocationEquipment { IdLocation = location.IdLocation, IdMeter = null, SerialNbr = lItem, StartTime = dataProvider.DateTimeNow };
                                    changes.Add(entry);
                                    BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, true, entry.IdLocationEquipment, entry.SerialNbr, entry.IdMeter, entry.IdLocation, entry.StartTime, entry.EndTime, "Devices region 11");
                                }
                            }
                        }
                        // Fixing duplicated devices in Location Equipment.
                        if (existingEquipments.Count(f => f.EndTime == null && f.IdLocation == location.IdLocation && f.SerialNbr == lItem) > 1)
                        {
                            // Several open rows for this device at this location are sorted by
                            // StartTime, and all but the last are closed. For example, with three
                            // such rows nSameSerial is 3: the rows at nFound 1 and 2 are closed,
                            // and the loop breaks at 3, keeping the latest.
                            int nSameSerial = existingEquipments.Count(f => f.EndTime == null && f.IdLocation == location.IdLocation && f.SerialNbr == lItem);
                            int nFound = 1;
                            var duplicatedItemsOrdered = existingEquipments.Where(f => f.EndTime == null && f.IdLocation == location.IdLocation && f.SerialNbr == lItem).OrderBy(o => o.StartTime);
                            foreach (var doubledItem in duplicatedItemsOrdered)
                            {
                                // We want to leave ONE latest open LE with this SN (createt latest)
                                if (nSameSerial == nFound)
                                {
                                    break;
                                }
                                // A row that is already queued is not queued again, but it still
                                // counts toward nFound.
                                if (!changes.Exists(l => l.IdLocationEquipment == doubledItem.IdLocationEquipment))
                                {
                                    doubledItem.EndTime = dataProvider.DateTimeNow;
                                    changes.Add(doubledItem);

                                    BaseComponent.Log(EventID.Forms.LocationEquipmentToClose, true, doubledItem.IdLocationEquipment, doubledItem.SerialNbr, doubledItem.IdMeter, doubledItem.IdLocation, doubledItem.StartTime, doubledItem.EndTime, "Devices region 12");
                                }
                                nFound++;
                            }
                        }
                        // Open rows for this device at other locations are closed, so the device
                        // stays open at this location only.
                        var duplicatedItems = existingEquipments.Where(f => f.EndTime == null && f.SerialNbr == lItem && f.IdLocation != location.IdLocation).ToList();
                        // When a new row for this device is queued (IdLocationEquipment 0, no end
                        // time), all its open loaded rows are added, including those here. Except
                        // keeps rows that are already listed from being added twice.
                        if (changes?.Count > 0 && changes.Exists(w => w.IdLocationEquipment == 0 && w.SerialNbr == lItem && !w.EndTime.HasValue))
                        {
                            duplicatedItems.AddRange(existingEquipments.Where(f => f.SerialNbr == lItem && !f.EndTime.HasValue).Except(duplicatedItems));
                        }
                        foreach (var leItem in duplicatedItems)
                        {
                            // Rows already in changes are left as queued, so a row is never added
                            // twice.
                            if (!changes.Exists(l => l.IdLocationEquipment == leItem.IdLocationEquipment))
                            {
                                leItem.EndTime = dataProvider.DateTimeNow;
                                changes.Add(leItem);
                                BaseComponent.Log(EventID.Forms.LocationEquipmentToClose, true, leItem.IdLocationEquipment, leItem.SerialNbr, leItem.IdMeter, leItem.IdLocation, leItem.StartTime, leItem.EndTime, "Devices region 13");
                            }
                        }
                    }
                }
                #endregion
            }

            // Meter changes
            if (metersToAdd.Count > 0 || metersToRemove.Count > 0)
            {
                // Open rows, at any location, for every meter being added or removed. The where
                // clause filters on END_TIME instead of on the location.
                List<OpLocationEquipment> existingEquipments = dataProvider.GetLocationEquipmentFilter(false, false, false, null, null, metersToAdd.Union(metersToRemove).Distinct().ToArray(), null, null, null, null, "[END_TIME] IS NULL", true, IsolationLevel.ReadUncommitted, 0, false);
                List<OpLocationEquipment> currentEquipment = new List<OpLocationEquipment>();
                List<long> currentMetersSN = new List<long>();

                if (location.CurrentMeters != null)
                {
                    // For each location meter with devices, the serial of its first device.
                    currentMetersSN.AddRange(location.CurrentMeters.Where(w => w.CurrentDevices != null && w.CurrentDevices.Count > 0).Select(s => s.CurrentDevices.FirstOrDefault().SerialNbr));
                }

                if (currentMetersSN != null && currentMetersSN.Count > 0)
                {
                    // Open rows with a location for those serials. When a device arrives with an
                    // added meter, these are used to end its previous pairing.
                    currentEquipment = dataProvider.GetLocationEquipmentFilter(false, false, false, null, null, null, currentMetersSN.Distinct().ToArray(), null, null, null, "[ID_LOCATION] is not null and [END_TIME] is null", true, IsolationLevel.ReadUncommitted, 0, false);
                }

                #region Do changes on meters

                // Get depository.
                OpLocation depository = null;

                if (metersToRemove != null && metersToRemove.Count > 0)
                {
                    // Get depository.
                    OpMeter depositoryMeter = location.CurrentMeters.FirstOrDefault(f => f.IdMeter == metersToRemove.First() && f.CurrentLocation != null);
                    if (depositoryMeter != null && depositoryMeter.CurrentLocation != null)
                    {
                        depository = depositoryMeter.CurrentLocation;
                    }

                    BaseComponent.Log(EventID.Forms.ParameterValues, "Depository to relocate Meter",
                                                                                  "Name: " + (depository != null ? depository.ToString() : "<null>")
                                                                                  + " ID: " + (depository != null ? depository.IdLocation.ToString() : "<null>"));

                    if (depository != null)
                    {
                        //fetching depository again because of poor performance
                        depository = dataProvider.GetLocation(depository.IdLocation);
                    }

                    // Device changes may already be queued at this point. A throw here still
                    // happens before the save loop, so none of them is written.
                    if (depository == null)
                    {
                        throw new Exception(DescrComponent.GetResource("MeterCanNotBeRemovedWithoutSelectingDepository", loggedOperator));
                    }

                    if (depository != null && depository.IdLocationType != DepositoryLocationType)
                    {
                        BaseComponent.Log(EventID.Forms.ParameterValues, true, "Depository IdLocationType", ((LORROTEC.Suite.Common.Enums.LocationType)(depository.IdLocationType)));
                        throw new Exception(DescrComponent.GetResource("LocationToWhichDeletedMeterIsToBeMovedIsntADepository", loggedOperator));
                    }

                    foreach (var lItem in metersToRemove)
                    {
                        // Open row for this meter here. It is skipped when none exists or when the
                        // device section has already queued it.
                        var leToRemove = existingEquipments.Find(l => l.IdLocation == location.IdLocation && l.IdMeter == lItem && !l.EndTime.HasValue);
                        if (leToRemove != null && !changes.Exists(d => d.IdLocationEquipment == leToRemove.IdLocationEquipment) && depository != null)
                        {
                            leToRemove.EndTime = dataProvider.DateTimeNow;
                            changes.Add(leToRemove);
                            BaseComponent.Log(EventID.Forms.LocationEquipmentToClose, leToRemove.IdLocationEquipment, leToRemove.SerialNbr, leToRemove.IdMeter, leToRemove.IdLocation, leToRemove.StartTime, leToRemove.EndTime, "Meter remove region 0");

                            // Mirrors device removal. A device that is also moving to this
                            // depository goes with the meter in one row; otherwise the device
                            // stays here alone and the meter goes to the depository alone.
                            if (leToRemove.SerialNbr != null)
                            {
                                // Get device.
                                OpDevice removedDevice = location.CurrentDevices.FirstOrDefault(d => d.SerialNbr == leToRemove.SerialNbr.Value && d.CurrentLocation != null && d.CurrentLocation.IdLocation == depository.IdLocation);
                                if (removedDevice != null)
                                {
                                    var le = new OpLocationEquipment { IdLocation = depository.IdLocation, IdMeter = lItem, SerialNbr = removedDevice.SerialNbr, StartTime = dataProvider.DateTimeNow };
                                    changes.Add(le);
                                    BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, le.IdLocationEquipment, le.SerialNbr, le.IdMeter, le.IdLocation, le.StartTime, le.EndTime, "Meter remove region 1");
                                }
                                else
                                {
                                    var le = new OpLocationEquipment { IdLocation = location.IdLocation, IdMeter = null, SerialNbr = leToRemove.SerialNbr.Value, StartTime = dataProvider.DateTimeNow };
                                    changes.Add(le);
                                    BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, le.IdLocationEquipment, le.SerialNbr, le.IdMeter, le.IdLocation, le.StartTime, le.EndTime, "Meter remove region 2");

                                    le = new OpLocationEquipment { IdLocation = depository.IdLocation, IdMeter = lItem, SerialNbr = null, StartTime = dataProvider.DateTimeNow };
                                    changes.Add(le);
                                    BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, le.IdLocationEquipment, le.SerialNbr, le.IdMeter, le.IdLocation, le.StartTime, le.EndTime, "Meter remove region 3");
                                }
                            }
                            else
                            {
                                // A meter with no device becomes a single meter-only row at the
                                // depository.
                                OpLocationEquipment equipment = new OpLocationEquipment { IdLocation = depository.IdLocation, IdMeter = lItem, SerialNbr = null, StartTime = dataProvider.DateTimeNow };

                                changes.Add(equipment);
                                BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, equipment.IdLocationEquipment, equipment.SerialNbr, equipment.IdMeter, equipment.IdLocation, equipment.StartTime, equipment.EndTime, "Meter remove region 4");
                            }
                        }
                    }
                }

                if (metersToAdd != null && metersToAdd.Count > 0)
                {
                    foreach (var lItem in metersToAdd)
                    {
                        // Skipped when the meter already has an open row here or any row for it
                        // here is already queued.
                        if (!existingEquipments.Exists(d => d.IdLocation == location.IdLocation && d.IdMeter == lItem && !d.EndTime.HasValue) && !changes.Exists(d => d.IdLocation == location.IdLocation && d.IdMeter == lItem))
                        {
                            // Every row in existingEquipments is open, and none of this meter's
                            // rows is here. So the latest one by StartTime belongs to another
                            // location and is closed.
                            var currLe = existingEquipments.OrderByDescending(l => l.StartTime).FirstOrDefault(d => d.IdMeter == lItem);
                            OpLocationEquipment leToInsert = null;
                            if (currLe != null)
                            {
                                currLe.EndTime = dataProvider.DateTimeNow;
                                currLe.OpState = OpChangeState.Changed;
                                changes.Add(currLe);
                                BaseComponent.Log(EventID.Forms.LocationEquipmentToClose, currLe.IdLocationEquipment, currLe.SerialNbr, currLe.IdMeter, currLe.IdLocation, currLe.StartTime, currLe.EndTime, "Meter add region 0");
                            }
                            // Checks the queue again, so the meter gets at most one open row here.
                            if (!changes.Exists(l => l.IdLocation == location.IdLocation && l.IdMeter == lItem && !l.EndTime.HasValue))
                            {
                                // Assumes the added meter is in the location's meter list; a null
                                // device list is treated as having no device.
                                if (location.CurrentMeters.FirstOrDefault(f => f.IdMeter == lItem).CurrentDevices?.Count() > 0)
                                {
                                    // Pairs the meter with the first device in its CurrentDevices.
                                    var deviceSN = location.CurrentMeters.FirstOrDefault(f => f.IdMeter == lItem).CurrentDevices.FirstOrDefault().SerialNbr;
                                    leToInsert = new OpLocationEquipment { IdLocation = location.IdLocation, IdMeter = lItem, SerialNbr = deviceSN, StartTime = dataProvider.DateTimeNow };
                                    BaseComponent.Log(EventID.Forms.AddMeterWithNewDevice);

                                    // Open rows holding that device are closed, which ends the
                                    // device's pairing with another meter.
                                    List<OpLocationEquipment> meterWithSameDevice = currentEquipment.Where(d => d.SerialNbr == deviceSN).ToList();

                                    if (meterWithSameDevice != null && meterWithSameDevice.Count > 0)
                                    {
                                        foreach (var leToClose in meterWithSameDevice)
                                        {
                                            leToClose.EndTime = dataProvider.DateTimeNow;
                                            leToClose.OpState = OpChangeState.Changed;
                                            changes.Add(leToClose);

                                            // if meter is changed to another device, I need to create a new location equipment into Store for the meter
                                            if (leToClose.IdMeter != null && leToClose.IdMeter != lItem && !changes.Exists(w => w.IdMeter == leToClose.IdMeter && w.EndTime == null))
                                            {
                                                // When the closed row held a different meter that
                                                // has no open row queued, that meter gets a
                                                // meter-only row at its old location.
                                                var entry = new OpLocationEquipment { IdLocation = leToClose.IdLocation, IdMeter = leToClose.IdMeter, StartTime = dataProvider.DateTimeNow, SerialNbr = null };
                                                changes.Add(entry);
                                                BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, entry.IdLocationEquipment, entry.SerialNbr, entry.IdMeter, entry.IdLocation, entry.StartTime, entry.EndTime, "Meter add region 1");
                                            }

                                            BaseComponent.Log(EventID.Forms.LocationEquipmentToClose, leToClose.IdLocationEquipment, leToClose.SerialNbr, leToClose.IdMeter, leToClose.IdLocation, leToClose.StartTime, leToClose.EndTime, "Meter add region 2");
                                        }
                                    }
                                }
                                else
                                {
                                    leToInsert = new OpLocationEquipment { IdLocation = location.IdLocation, IdMeter = lItem, SerialNbr = null, StartTime = dataProvider.DateTimeNow };
                                    BaseComponent.Log(EventID.Forms.AddMeterWithOldDeviceOrWithoutDevice);
                                }
                                // The new row is queued whether or not it carries a device.
                                changes.Add(leToInsert);
                                BaseComponent.Log(EventID.Forms.LocationEquipmentToAdd, leToInsert.IdLocationEquipment, leToInsert.SerialNbr, leToInsert.IdMeter, leToInsert.IdLocation, leToInsert.StartTime, leToInsert.EndTime, "Meter add region 3");
                            }
                        }

                        // Fixing duplicated meters in Location Equipment.
                        // Close all open LE with Meter that has end time null at other locations.
                        List<OpLocationEquipment> duplicatedItems = existingEquipments.Where(f => f.EndTime == null && f.IdMeter == lItem && f.IdLocation != location.IdLocation).ToList();
                        // Open rows for this meter at other locations are closed. If a new row for
                        // it (id 0) is queued, every open loaded row for it is closed too, and
                        // Except keeps rows from being listed twice.
                        if (changes?.Count > 0 && changes.Exists(w => w.IdLocationEquipment == 0 && w.IdMeter == lItem && w.EndTime == null))
                        {
                            duplicatedItems.AddRange(existingEquipments.Where(f => f.IdMeter == lItem && f.EndTime == null).Except(duplicatedItems));
                        }
                        foreach (var leItem in duplicatedItems)
                        {
                            if (!changes.Exists(l => l.IdLocationEquipment == leItem.IdLocationEquipment))
                            {
                                leItem.EndTime = dataProvider.DateTimeNow;
                                changes.Add(leItem);
                                BaseComponent.Log(EventID.Forms.LocationEquipmentToClose, leItem.IdLocationEquipment, leItem.SerialNbr, leItem.IdMeter, leItem.IdLocation, leItem.StartTime, leItem.EndTime, "Meter add region 3");
                            }
                        }
                    }
                }
                #endregion
            }

            //saving changes in database
            BaseComponent.Log(EventID.Forms.LocationEquipmentToProceed, true, (changes != null ? changes.Count.ToString() : "<null>"));
            // Rows are written one by one in queue order with useDBCollector false. A closed row
            // queued before its replacement is therefore written first.
            if (changes?.Count > 0)
            {
                foreach (var change in changes)
                {
                    //permanently committing!
                    dataProvider.SaveLocationEquipment(change, false);
                }
            }

            BaseComponent.Log(EventID.Forms.LocationEquipmentExitFunction, true, "-");
            // Returns the queued rows after saving. The early null return gives back a separate
            // empty list instead.
            return changes;
        }

        #endregion
    }
}
