/*
 * Saves a device's data rows and keeps its state history in step with its current state type, both
 * through IDataProvider and optionally through the DB collector. SaveDeviceData walks the device's
 * DataList and deletes, saves or leaves each row according to its OpState, then resets saved rows
 * to Unchanged. AddStateHistory reads the history with GetStateHistory, closes the current entry
 * when the state type has changed and opens a new one. Nested types carry history rows for display
 * and the enum values used for device import and validation.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    /// <summary>
    /// Klasa realizująca logikę w sekcji SL
    /// </summary>
    public class DeviceComponent
    {
        /// <summary>
        /// Zapisz dane urządzenia
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="objectToSave"></param>
        /// <param name="useDBCollector"> </param>
        public static void SaveDeviceData(IDataProvider dataProvider, OpDevice objectToSave, bool useDBCollector = false, bool loadNavigationProperties = true)
        {
            OpData data = null;

            // The list is walked from the end, so that removing a deleted row does not shift the
            // rows still to be visited.
            for (int i = objectToSave.DataList.Count - 1; i >= 0; i--)
            {
                data = objectToSave.DataList[i];
                // Every row, including an unchanged one, is stamped with the device's serial
                // number before its state is checked.
                data.SerialNbr = objectToSave.SerialNbr;

                if (objectToSave.DataList[i].OpState == OpChangeState.Deleted)
                {
                    DataComponent.Delete(dataProvider, data,useDBCollector);
                    objectToSave.DataList.Remove(data, true);
                }

                else if (objectToSave.DataList[i].OpState == OpChangeState.Modified
                    || objectToSave.DataList[i].OpState == OpChangeState.New)
                {
                    // The id returned by the save is written back, so new rows get their database
                    // id.
                    objectToSave.DataList[i].IdData = DataComponent.Save(dataProvider, data, useDBCollector);
                    if (objectToSave.DataList[i].OpState == OpChangeState.New)
                    {
                        // Navigation properties are resolved only for rows that were new, and only
                        // when the caller asks for it.
                        if (loadNavigationProperties)
                        {
                            objectToSave.DataList[i].AssignReferences(dataProvider);
                        }
                    }
                    // Resetting to Unchanged keeps a later call from saving the same row again.
                    objectToSave.DataList[i].OpState = OpChangeState.Unchanged;
                }

            }
        }
        /// <summary>
        /// Dodaj wpis do historii stanów urządzenia
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="objectToSave"></param>
        /// <param name="notes"></param>
        /// <param name="useDBCollector"> </param>
        public static void AddStateHistory(IDataProvider dataProvider, OpDevice objectToSave, string notes = null, bool useDBCollector = false)
        {
            if (objectToSave.DeviceStateType == null)
            {
                // The state type is loaded from its id when it is missing, because the new history
                // entry below takes the object and not the id.
                objectToSave.DeviceStateType = dataProvider.GetDeviceStateType(objectToSave.IdDeviceStateType);
            }
            OpDeviceStateType objectDeviceStateType = objectToSave.DeviceStateType;
            List<OpDeviceStateHistory> history = GetStateHistory(dataProvider, objectToSave.SerialNbr, useDBCollector);
            // Puts back the state type captured before the history query, so the new entry uses
            // that object.
            objectToSave.DeviceStateType = objectDeviceStateType;
            OpDeviceStateHistory lastOne = null;
            if (history.Count > 0)
            {
                // An open entry (with no EndTime) counts as the current state. When every entry is
                // closed, the one with the latest EndTime is used.
                lastOne = history.Where(d => d.EndTime == null).FirstOrDefault();
                if (lastOne == null)
                {
                    lastOne = history.Where(d => d.EndTime == history.Max(e => e.EndTime)).FirstOrDefault();
                }

                // If the current state type matches the latest entry, nothing is written, so
                // repeated calls with the same state add no duplicate entries.
                if (lastOne.IdDeviceStateType != objectToSave.IdDeviceStateType)
                {
                    if (lastOne.EndTime == null)
                    {
                        // The previous open entry is closed at the provider's current time. An
                        // already closed entry keeps its EndTime but is still saved.
                        lastOne.EndTime = dataProvider.DateTimeNow;
                    }
                    dataProvider.SaveDeviceStateHistory(lastOne, useDBCollector);
                }
                else
                {
                    return;
                }
            }

            // The new entry starts now and stays open with a null EndTime. For example, an open
            // entry of state A on a device that now has state B gets EndTime now, and a B entry
            // starting now is added.
            OpDeviceStateHistory newOneHistory = new OpDeviceStateHistory()
            {
                SerialNbr = objectToSave.SerialNbr,
                StartTime = dataProvider.DateTimeNow,
                EndTime = null,
                DeviceStateType = objectToSave.DeviceStateType,
                Notes = notes
            };

            dataProvider.SaveDeviceStateHistory(newOneHistory, useDBCollector);
        }
        /// <summary>
        /// Pobierz historię stanów urządzenia
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="serialNbr"></param>
        /// <param name="useDBCollector"> </param>
        /// <returns></returns>
        public static List<OpDeviceStateHistory> GetStateHistory(IDataProvider dataProvider, long serialNbr, bool useDBCollector = false)
        {
            // History is filtered only by the device serial number.
            return dataProvider.GetDeviceStateHistoryFilter(true, false, null, new long[] { serialNbr }, null, null, null, null, null, null, true, IsolationLevel.Serializable, 0, useDBCollector).ToList();
        }
        /// <summary>
        /// A display row for a device's service history: an event date, a row type with a Polish
        /// label, descriptions and the related state history entry.
        /// </summary>
        public class GODeviceHistory
        {
            public DateTime EventDate { get; set; }
            public SLDeviceServiceHistory.RowType RowType
            {
                get;
                set;
            }
            public string RowTypeString
            {
                get
                {
                    // Maps each listed row type to a fixed Polish label, and returns null for any
                    // row type not listed.
                    switch (this.RowType)
                    {
                        case SLDeviceServiceHistory.RowType.DeviceReturned:
                            return "Wysłano do klienta";
                        case SLDeviceServiceHistory.RowType.ServiceManPutMessage:
                            return "Przyjęto na serwis";
                        case SLDeviceServiceHistory.RowType.ServiceManDoService:
                            return "Wykonano naprawę";
                        case SLDeviceServiceHistory.RowType.Installed_on_object:
                            return "Zamontowano w lokalizacji";
                        case SLDeviceServiceHistory.RowType.Dismounted_from_object:
                            return "Zdemontowano z lokalizacji";
                        case SLDeviceServiceHistory.RowType.ISU_In_parcel:
                            return "W paczce";
                        case SLDeviceServiceHistory.RowType.InService:
                            return "Odebrane przez serwisanta";
                        case SLDeviceServiceHistory.RowType.Joined_with_Task:
                            return "Powiązane z zadaniem";
                        case SLDeviceServiceHistory.RowType.OutOfService:
                            return "Zdjęte przez serwisanta";
                        case SLDeviceServiceHistory.RowType.SimCard_assigned:
                            return "Przypisano kartę Sim";
                        case SLDeviceServiceHistory.RowType.SimCard_removed:
                            return "Usunięto kartę Sim";

                    }
                    return null;
                }
            }
            /// <summary>
            /// Zgłoszony opis
            /// </summary>
            public string LongDescription { get; set; }
            /// <summary>
            /// Data gwarancji
            /// </summary>
            public DateTime? WarrantyDate { get; set; }
            /// <summary>
            /// Kod stanu urządzenia
            /// </summary>
            public string State { get; set; }
            /// <summary>
            /// Obiekt referencyjny - SLTASK, STCENTRALSTATE .....
            /// </summary>
            public object ReferenceObject { get; set; }
            /// <summary>
            /// Dodatkowe uwagi operatora
            /// </summary>
            public string Notes
            {
                get
                {
                    // With no state history entry attached, notes read as an empty string.
                    if (this.OpDeviceStateHistory == null) return string.Empty;

                    return this.OpDeviceStateHistory.Notes;
                }
                set
                {
                    // Notes are stored only when a state history entry is attached, and they also
                    // replace LongDescription. Without an entry, the assigned value is dropped.
                    if (this.OpDeviceStateHistory != null)
                    {
                        this.OpDeviceStateHistory.Notes = value;
                        this.LongDescription = value;
                    }
                }
            }
            /// <summary>
            /// Historia zmian
            /// </summary>
            public OpDeviceStateHistory OpDeviceStateHistory { get; set; }
        }

        /// <summary>
        /// Rodzaj statusu urządzenia podczas importu
        /// </summary>
        public enum DeviceImportStatus
        {
            /// <summary>
            /// Failed is the first member, so it has the value zero and is the default for an unset
            /// DeviceImportStatus.
            /// </summary>
            Failed,
            InvalidSN,
            DeviceNotFound,
            ConnectionFailed,

            Success
        }
        /// <summary>
        /// Enum określający zakres sprawdzenia faktury odnośnie
        /// poprawności przyporządkowania do firmy serwisującej lub mającej dostarczać
        /// </summary>
        public enum StatusValidateOption
        {
            /// <summary>
            /// Opcjonalna wartość dla Nieznana
            /// </summary>
            All,
            ShippingListForNewDevices,
            ShippingListForServicedDevices,
            ServicePool,
            ServiceList,
            PackageIMRST,
            PackageIMRSC,
            ISUDevices,
            ServiceReplacementDeviceDiagnostic,
            ServiceReplacemenetDeviceService,
            ShippingListForSoldDevicesLentFirstly,
            ShippingListForLegalization,
            ShippingListReturnedDevicesWithoutService,
            Rewarehousing
        }
    }
}
