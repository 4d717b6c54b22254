/*
 * Pushes locally made records to the server through UserSession.MobileDataProvider: a meter with
 * its data list, a location-equipment link, and a task status change. Negative ids mark records
 * created on the device. Before each save, such an id is swapped for the server id if
 * MappingComponent already holds a mapping for it. After a meter or location equipment with a
 * non-positive id is saved, the mapping is given the id the server returned, so later references
 * can be resolved. Each method logs start and end through MobileLogger and returns a tuple of
 * success flag, caught exception and result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Xamarin.Forms;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB.DW;
using LORROTEC.Suite.Services.Common;



namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public partial class SaveOnServer
    {
        #region SaveMeter
        public static async Task<(bool state, Exception err, object result)> SaveMeter(OpMeter item, UserSession UserSession)
        {
            try
            {
                // Taken before any remapping, so the caller's id can be put back on failure and
                // used as the mapping key after a successful save.
                var oldID = (int)item.IdMeter;
                // The snapshot and its data entries, each added as new OpData(q), are kept so
                // item.DataList can be restored if the save fails or throws.
                OpMeter oldOpMeter = new OpMeter(item);
                if (oldOpMeter != null && item != null && item.DataList != null && item.DataList.Count > 0)
                {
                    item.DataList.ForEach((q) =>
                    {
                        oldOpMeter.DataList.Add(new OpData(q));
                    });
                }
                try
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params("SaveMeter"));
                    long IdDestination = 0;
                    // Only negative ids are looked up. For example, with a mapping from -3 to 120,
                    // the meter and each of its data entries get IdMeter 120 before the save.
                    if (item.IdMeter < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, item.IdMeter, ReferenceType.Meter, out IdDestination))
                    {
                        item.IdMeter = (int)IdDestination;
                        item.DataList.ForEach((q) =>
                      {
                          q.IdMeter = (int)IdDestination;
                      });
                    }

                    // Marks each data entry for the server. A non-negative IdData is Modified. A
                    // negative IdData with a Data mapping takes the mapped id and is Modified. A
                    // negative IdData with no mapping is New.
                    if (item.DataList != null && item.DataList.Count > 0)
                    {
                        foreach (var data in item.DataList)
                        {
                            if (data.IdData >= 0)
                            {
                                data.OpState = OpChangeState.Modified;
                            }
                            else
                            {
                                long idData = 0;
                                if (MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, data.IdData, ReferenceType.Data, out idData))
                                {
                                    data.IdData = idData;
                                    data.OpState = OpChangeState.Modified;
                                }
                                else
                                {
                                    data.OpState = OpChangeState.New;
                                }
                            }
                        }
                    }

                    // A null return is treated as failure; otherwise the returned meter carries
                    // the server's ids.
                    var returnedByMobileService = UserSession.MobileDataProvider.SaveMeter(item, true);
                    if (returnedByMobileService == null)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                        // Undoes the remapping: IdMeter goes back to oldID on the meter and its
                        // entries, and the data list is replaced by the snapshot. This discards
                        // the remapped IdData and OpState values. The list is replaced only when
                        // the snapshot has entries.
                        if (item != null)
                        {
                            item.IdMeter = oldID;
                            if (item.DataList != null && item.DataList.Count > 0)
                            {
                                item.DataList.ForEach((q) =>
                             {
                                 q.IdMeter = oldID;
                             });
                            }
                            if (oldOpMeter != null && oldOpMeter.DataList != null && oldOpMeter.DataList.Count > 0)
                            {
                                item.DataList.Clear();
                                item.DataList.AddRange(oldOpMeter.DataList);
                            }
                        }

                        return (false, null, null);
                    }
                    // A non-positive oldID means the meter was created locally. The local copy is
                    // saved from the server's meter, then the Meter mapping, location-equipment
                    // references and data references are moved from oldID to the server's IdMeter.
                    if (oldID <= 0)
                    {
                        item.IdMeter = oldID;
                        UserSession.MobileDataProvider.SaveMeter(returnedByMobileService);
                        MappingComponent.UpdateIdDestination(UserSession.MobileDataProvider, oldID, returnedByMobileService.IdMeter, ReferenceType.Meter);
                        MappingComponent.UpdateLocationEquipment(UserSession.MobileDataProvider, oldID, returnedByMobileService.IdMeter, ReferenceType.Meter);
                        MappingComponent.UpdateData(UserSession.MobileDataProvider, oldID, returnedByMobileService.IdMeter, ReferenceType.Meter);
                    }
                    // Server data entries are matched to snapshot entries by IdDataType and
                    // IndexNbr, taking the first match. For example, a snapshot entry with
                    // IdDataType 5, IndexNbr 0 and IdData -7 whose server counterpart has IdData
                    // 900 gets a Data mapping from -7 to 900. Only server ids above zero paired
                    // with old ids of zero or below are recorded.
                    if (returnedByMobileService.DataList != null && returnedByMobileService.DataList.Count > 0 && oldOpMeter.DataList != null && oldOpMeter.DataList.Count > 0)
                    {
                        foreach (var data in returnedByMobileService.DataList)
                        {
                            if (data.IdData > 0)
                            {
                                var foundOldData = oldOpMeter.DataList.FirstOrDefault((q) => q.IdDataType == data.IdDataType && q.IndexNbr == data.IndexNbr);
                                if (foundOldData != null && foundOldData.IdData <= 0)
                                    MappingComponent.UpdateIdDestination(UserSession.MobileDataProvider, foundOldData.IdData, data.IdData, ReferenceType.Data);
                            }
                        }
                    }
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                    // The result object is the meter the service returned, not item.
                    return (true, null, returnedByMobileService);
                }
                catch (Exception err)
                {
                    // Same restore as the null-result path, so a thrown save leaves item with its
                    // original ids and data list.
                    if (item != null)
                    {
                        item.IdMeter = oldID;
                        if (item.DataList != null && item.DataList.Count > 0)
                        {
                            item.DataList.ForEach((q) =>
                            {
                                q.IdMeter = oldID;
                            });
                        }
                        if (oldOpMeter != null && oldOpMeter.DataList != null && oldOpMeter.DataList.Count > 0)
                        {
                            item.DataList.Clear();
                            item.DataList.AddRange(oldOpMeter.DataList);
                        }
                    }
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, err, null);
                }
            }
            catch (Exception err)
            {
                // Reached when the failure happens before the inner try, such as in the cast of
                // IdMeter or while building the snapshot. Nothing is logged or restored here.
                return (false, err, null);
            }
        }
		#endregion
		#region SaveLocationEquipment

		public async static Task<(bool state, Exception err, object result)> SaveLocationEquipment(OpLocationEquipment item, UserSession UserSession)
        {
            try
            {
                // Captured before remapping so a locally created record can be mapped to the
                // server id afterwards.
                var oldID = (int)item.ID_LOCATION_EQUIPMENT;
                try
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params("SaveLocationEquipment"));
                    
                    long IdDestination = 0;
                    #region Update location equipment
                    // Each reference is resolved on its own, using its own ReferenceType. Only
                    // negative values are looked up, and a value with no mapping is sent
                    // unchanged.
                    if (item.ID_LOCATION_EQUIPMENT < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, item.ID_LOCATION_EQUIPMENT, ReferenceType.LocationEquipment, out IdDestination))
                    {
                        item.ID_LOCATION_EQUIPMENT = (int)IdDestination;
                    }
                    #endregion 
                    #region Update meter
                    IdDestination = 0;
                    // ID_METER is resolved through Meter mappings, which SaveMeter records once a
                    // locally created meter has been saved.
                    if (item.ID_METER.HasValue && item.ID_METER < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, item.ID_METER.Value, ReferenceType.Meter, out IdDestination))
                    {
                        item.ID_METER = IdDestination;
                    }
                    #endregion
                    #region Update location
                    IdDestination = 0;
                    if (item.ID_LOCATION.HasValue && item.ID_LOCATION < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, item.ID_LOCATION.Value, ReferenceType.Location, out IdDestination))
                    {
                        item.ID_LOCATION = IdDestination;
                    }
                    #endregion
                    #region Update SerialNbr
                    IdDestination = 0;
                    // SERIAL_NBR is resolved through Device mappings, not a serial-number type.
                    if (item.SERIAL_NBR.HasValue && item.SERIAL_NBR < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, item.SERIAL_NBR.Value, ReferenceType.Device, out IdDestination))
                    {
                        item.SERIAL_NBR = IdDestination;
                    }
                    #endregion

                    // The service returns the saved record's id; zero or less counts as failure.
                    // On failure, item keeps whichever ids were remapped above.
                    var returnedByMobileService = UserSession.MobileDataProvider.SaveLocationEquipment(item, true);
                    if (returnedByMobileService <= 0)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                        return (false, null, null);
                    }
                    // Only a locally created link (oldID of zero or below) gets its mapping moved
                    // to the server id. The returned id is also the result object.
                    if (oldID <= 0)
                    {
                        MappingComponent.UpdateIdDestination(UserSession.MobileDataProvider, oldID, returnedByMobileService, ReferenceType.LocationEquipment);
                    }
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                    // Unlike SaveMeter, the result here is the numeric id returned by the service,
                    // not an object.
                    return (true, null, returnedByMobileService);
                }
                catch (Exception err)
                {
                    // The exception is handed back in the tuple rather than rethrown, so callers
                    // must check state and err.
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, err, null);
                }
            }
            catch (Exception err)
            {
                return (false, err, null);
            }
        }
		#endregion
        #region ChangeTaskStatut
        public static async Task<(bool state, Exception err, object result)> ChangeTaskStatut(TaskStatusChange taskStatusChange, UserSession UserSession)
        {
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params("taskStatusChange"));
                long IdDestination = 0;
                // The task id is remapped the same way; without a mapping a negative id is sent as
                // is.
                if (taskStatusChange.idTask < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, taskStatusChange.idTask, ReferenceType.Task, out IdDestination))
                {
                    taskStatusChange.idTask = (int)IdDestination;
                }
                var returnedByMobileService = UserSession.MobileDataProvider.ChangeTaskStatus(taskStatusChange.idTask, taskStatusChange.idStatus);
                // A null or empty return is failure, but the returned value is still passed back
                // as the result.
                if (returnedByMobileService == null || returnedByMobileService.Length == 0)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, null, returnedByMobileService);
                }
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                return (true, null, returnedByMobileService);
            }
            catch (Exception err)
            {
                // Exceptions from the lookup or the service call are logged as failure and
                // returned in the tuple.
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                return (false, err, null);
            }
        }
        #endregion
    }


}
