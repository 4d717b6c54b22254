using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Components;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    using LORROTEC.Suite.Data.DB;
    using LORROTEC.Suite.UI.Business.Components.Custom;
    using LORROTEC.Suite.UI.Business.Objects;
    using LORROTEC.Suite.UI.Business.Objects.CORE;
    using System.Threading.Tasks;

    /// <summary>
    /// Save data on server for sincronization
    /// </summary>
    public partial class SaveOnServer
    {
        #region--------------------FUNCTIONS--------------------

        /// <summary>
        /// Metoda pentru salvarea unui task pe server
        /// Tasku salvat pe server are ID nou (in loc de ID local)
        /// IMPORTANT: Pentru sincronie avem nevoie de id task nou - il returnam sa-l stocam pentru transferul info DATA
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public async static Task<(bool success, Exception e, object result)> SaveTask(UserSession UserSession, OpTask item)
        {
            // The local (negative) id is kept so the local row can be found, deleted and mapped
            // after the server assigns its own id, and so the catch can restore it.
            int oldTaskID = item.IdTask;
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, "SaveTask");

                // Data rows are dropped before the task is sent; only the task itself goes to the
                // server here, its readings travel separately through SaveOpTaskDataLatch.
                if (item.DataList != null && item.DataList.Count > 0)
                {
                    item.DataList.Clear();
                }

                // Daca exista Task INDIRECT SYNC RESOLVED
                long IdDestination = 0;
                // Verificam daca exista tasku si mapam modificam datele ca sa-l transmitem correct
                if (item.IdTask < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, item.IdTask, ReferenceType.TASK, out IdDestination))
                {
                    // When this local task was already resolved indirectly, the server id from the
                    // mapping is sent instead of the negative one.
                    item.IdTask = (int)IdDestination;
                }

                // Salvam tasku pe server - OpTask (IdTask negativ)
                OpTask taskOnServer = UserSession.MobileDataProvider.SaveTask(item, true);

                // A null from the server is a failure without an exception; the local copy and
                // mapping are left untouched.
                if (taskOnServer == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces, "SaveTask");
                    return (false, default(Exception), default(object));
                }

                // Upadete I
                item.IdTask = oldTaskID;
                // The local row is read back by the old id so its status survives the replacement,
                // since the status on the local copy takes precedence over what the server
                // returned.
                OpTask mobileTask = UserSession.MobileDataProvider.GetTask(oldTaskID);
                if (mobileTask != null)
                {
                    taskOnServer.IdTaskStatus = mobileTask.IdTaskStatus;
                }
                UserSession.MobileDataProvider.DeleteTask(item);
                ((IDataProvider)UserSession.MobileDataProvider).SaveTask(taskOnServer);

                // Part II: Update Mapping
                MappingComponent.UpdateIdDestination(UserSession.MobileDataProvider, oldTaskID, taskOnServer.IdTask, ReferenceType.TASK);

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces, "SaveTask");

                return (true, default(Exception), taskOnServer); // Id Task din server
            }
            catch (Exception e)
            {
                // Merge pe undo in caz de eroare
                // Daca avem eroare resetam ID Task la valoarea initiala
                if (item != null)
                {
                    // On any error the item gets its local id back, including its data rows, so
                    // the caller still holds the local identity.
                    item.IdTask = oldTaskID;

                    if (item.DataList != null && item.DataList.Count > 0)
                    {
                        item.DataList.ForEach(q => q.IdTask = oldTaskID);
                    }
                }

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces, "SaveTask");
                return (false, e, default(object));
            }
        }

        /// <summary>
        /// Metoda pentru salvarea batch a datelor latch al taskurilor pe server
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public async static Task<(bool success, Exception e, object result)> SaveOpTaskDataLatch(UserSession UserSession, List<OpTaskDataLatch> opTaskDataLatches)
        {
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, "opTaskDataLatches");

                // Only the first latch's IdTask decides whether a mapping is looked up; the whole
                // batch is then moved to that destination id, so every latch in one call is
                // expected to belong to the same task. An empty or null list gives id 0 and skips
                // the mapping.
                int id = opTaskDataLatches?.FirstOrDefault()?.IdTask ?? 0;
                long IdDestination = 0;
                // Verificam daca exista tasku si mapam modificam datele ca sa-l transmitem correct
                if (id < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, id, ReferenceType.TASK, out IdDestination))
                {
                    foreach (var item in opTaskDataLatches)
                    {
                        item.IdTask = (int)IdDestination;
                        if (item.DataList != null)
                        {
                            item.DataList.ForEach(q => q.IdTask = (int)IdDestination);
                        }
                    }
                }

                foreach (var item in opTaskDataLatches)
                {
                    // A latch that lacks data type 22559 gets one built from its Timestamp,
                    // formatted as "yyyy-MM-dd HH:mm:ss.fff", e.g. 2024 timestamp 14:05:09.250
                    // becomes "...14:05:09.250". Its IdTask is taken after the mapping swap, so it
                    // carries the server id when a mapping exists.
                    if (!item.DataList.Exists(q => q.IdDataType == 22559))
                    {
                        item.DataList.Add(
                            new OpTaskData()
                            {
                                IdDataType = 22559,
                                IdTask = item.IdTask,
                                IndexNbr = (short)item.IndexNbr,
                                Value = Convert.ToDateTime(item.Timestamp).ToString("yyyy-MM-dd HH:mm:ss.fff")
                            }
                        );
                    }
                    // IdTaskData and IndexNbr on every data row are reset to 0 before sending, so
                    // the local row ids and indexes are not sent with the batch. The null checks
                    // here come after DataList was already used above, so a null DataList fails
                    // earlier and lands in the catch.
                    if (item != null && item.DataList!=null && item.DataList.Count > 0)
                    {
                        item.DataList.ForEach(q => q.IdTaskData = 0);
                    }
                    if (item != null && item.DataList!=null && item.DataList.Count > 0)
                    {
                        item.DataList.ForEach(q => q.IndexNbr = 0);
                    }
                }
                var opTaskDataLatchesOnServer = UserSession.MobileDataProvider.SaveOpTaskDataLatch(opTaskDataLatches);


                // An empty result counts as failure, the same as null.
                if (opTaskDataLatchesOnServer == null || opTaskDataLatchesOnServer.Count == 0)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces, "SaveOpTaskDataLatch");
                    return (false, default(Exception), default(object));
                }

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces, "SaveOpTaskDataLatch");

                return (true, default(Exception), opTaskDataLatchesOnServer);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces, "SaveOpTaskDataLatch");
                return (false, ex, default(object));
            }
        }
        /// <summary>
        /// Metoda pentru salvarea unei locatii pe server
        /// Tasku salvat pe server are ID nou (in loc de ID local)
        /// IMPORTANT: Pentru sincronie avem nevoie de id task nou 
        /// - il returnam sa-l stocam pentru transferul info DATA
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public async static Task<(bool success, Exception e, object result)> SaveLocation(UserSession UserSession, OpLocation item)
        {
            // Captured before the try so the catch can restore it even if the mapping swap already
            // changed IdLocation.
            int oldID = (int)item.IdLocation;
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, "SaveLocation");

                // Daca exista Task INDIRECT SYNC RESOLVED
                long IdDestination = 0;
                // Verificam daca exista tasku si mapam modificam datele ca sa-l transmitem correct
                if (item.IdLocation < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, item.IdLocation, ReferenceType.LOCATION, out IdDestination))
                {
                    item.IdLocation = (int)IdDestination;
                    // Unlike the catch below, this assumes DataList is not null; a null list
                    // throws and is handled by the catch.
                    item.DataList.ForEach(q => q.IdLocation = (int)IdDestination);
                }

                long locationIdNew = UserSession.MobileDataProvider.SaveLocation(item, true);

                // Zero or a negative id from the server counts as failure.
                if (locationIdNew <= 0)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces, "SaveLocation");
                    return (false, default(Exception), default(object));
                }

                // Only a local (non-positive) id needs the local row replaced; a location that
                // already had a server id is left as is locally.
                if (oldID <= 0)
                {
                    // The old id is restored first so DeleteLocation removes the local row, then
                    // the item is saved again locally under the server id.
                    item.IdLocation = oldID;
                    UserSession.MobileDataProvider.DeleteLocation(item);
                    //Update Mapping
                    MappingComponent.UpdateIdDestination(UserSession.MobileDataProvider, oldID, locationIdNew, ReferenceType.LOCATION);
                    item.IdLocation = locationIdNew;
                    UserSession.MobileDataProvider.SaveLocation(item, false);
                }

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces, "SaveLocation");

                return (true, default(Exception), locationIdNew); // Id Location din server
            }
            catch (Exception e)
            {
                // Merge pe undo in caz de eroare
                // Daca avem eroare resetam ID Location la valoarea initiala
                if (item != null)
                {
                    item.IdLocation = oldID;
                    if (item.DataList != null && item.DataList.Count > 0)
                    {
                        item.DataList.ForEach(q => q.IdLocation = oldID);
                    }
                }

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces, "SaveLocation");
                return (false, e, default(object));
            }
        }

        /// <summary>
        /// Metoda pentru salvarea unui meter pe server
        /// meter salvat pe server are ID nou (in loc de ID local)
        /// IMPORTANT: Pentru sincronie avem nevoie de id task nou 
        /// - il returnam sa-l stocam pentru transferul info DATA
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public async static Task<(bool success, Exception e, object result)> SaveMeter(UserSession UserSession, OpMeter item)
        {
            try
            {
                // The outer try only covers Clone and reading IdMeter; a failure there returns the
                // exception without logging.
                var oldOpMeter = item.Clone(UserSession.MobileDataProvider);
                int oldID = (int)item.IdMeter;

                try
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, "SaveTask");

                    // Daca exista Task INDIRECT SYNC RESOLVED
                    long IdDestination = 0;
                    // Verificam daca exista tasku si mapam modificam datele ca sa-l transmitem correct
                    if (item.IdMeter < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, item.IdMeter, ReferenceType.METER, out IdDestination))
                    {
                        item.IdMeter = (int)IdDestination;
                        item.DataList.ForEach(q => q.IdMeter = (int)IdDestination);
                    }

                    // Salvam tasku pe server - OpMeter (IdMeter negativ)
                    long meterIdNew = UserSession.MobileDataProvider.SaveMeter(item);

                    //Update Mapping
                    MappingComponent.UpdateIdDestination(UserSession.MobileDataProvider, oldID, (int)meterIdNew, ReferenceType.METER);

                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces, "SaveTask");

                    // Unlike SaveTask and SaveLocation, the server id is not returned in result.
                    return (true, default(Exception), default(object)); // Id Meter din server
                }
                catch (Exception e)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces, "SaveTask");
                    return (false, e, default(object));
                }
            }
            catch (Exception ex)
            {
                return (false, ex, default(object));
            }
        }
        #endregion
    }
}
