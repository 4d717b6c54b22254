/*
 * Caches lookup entities for the mobile client and reads, saves and deletes tasks against the
 * local SQLite database. Every GetTask overload ends in the array overload. With TaskCacheEnabled
 * set and queryDatabase false, that overload serves ids from TaskDict and sends only the misses to
 * GetTaskFilter, storing what comes back. SaveTask gives a new task a negative id one below the
 * smallest stored id, and DeleteTask removes the row and then evicts the cached entry. The
 * GetTaskData overloads pass long ids on to the array overload with queryDatabase false.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using LORROTEC.Suite.Data.DB;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.Services.Common.Utils;
using System.Diagnostics.CodeAnalysis;
using System.Net.NetworkInformation;
using System.ComponentModel.Design;
using System.Xml.Linq;
using Xamarin.Forms;
using System.Data.Common;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using SQLite;
#endregion


namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {

        #region method ShippingListDevice $1

            /// <exclude>Excluded</exclude>
            public virtual bool DeviceWarrantyIsFullCache { set; get; }

            /// <summary>
            /// Each entity has the same trio of a full-cache flag, an enable switch and a list. Of
            /// these, only TaskCacheEnabled is read by the code here.
            /// </summary>
            public bool DeviceWarrantyCacheEnabled { get; set; }

            public virtual List<OpDeviceWarranty> DeviceWarranty { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool ShippingListTypeIsFullCache { set; get; }

            public bool ShippingListTypeCacheEnabled { get; set; }

            public virtual List<OpShippingListType> ShippingListType { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool SimCardIsFullCache { set; get; }

            public bool SimCardCacheEnabled { get; set; }

            public virtual List<OpSimCard> SimCard { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool SimCardDataIsFullCache { set; get; }

            public bool SimCardDataCacheEnabled { get; set; }

            public virtual List<OpSimCardData> SimCardData { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool SlaIsFullCache { set; get; }

            public bool SlaCacheEnabled { get; set; }

            public virtual List<OpSla> Sla { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool SlotTypeIsFullCache { set; get; }

            public bool SlotTypeCacheEnabled { get; set; }

            public virtual List<OpSlotType> SlotType { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool SupplierIsFullCache { set; get; }

            public bool SupplierCacheEnabled { get; set; }

            public virtual List<OpSupplier> Supplier { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool SystemDataIsFullCache { set; get; }

            public bool SystemDataCacheEnabled { get; set; }

            public virtual List<OpSystemData> SystemData { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool TariffIsFullCache { set; get; }

            public bool TariffCacheEnabled { get; set; }

            public virtual List<OpTariff> Tariff { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool TariffDataIsFullCache { set; get; }

            public bool TariffDataCacheEnabled { get; set; }

            public virtual List<OpTariffData> TariffData { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool SettlementDocumentTypeIsFullCache { set; get; }

            public bool SettlementDocumentTypeCacheEnabled { get; set; }

            public virtual List<OpSettlementDocumentType> SettlementDocumentType { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool TariffSettlementPeriodIsFullCache { set; get; }

            public bool TariffSettlementPeriodCacheEnabled { get; set; }

            public virtual List<OpTariffSettlementPeriod> TariffSettlementPeriod { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual bool TaskIsFullCache { set; get; }

            /// <summary>
            /// When true, GetTask both reads from and fills TaskDict, and DeleteTask evicts the
            /// deleted id from it.
            /// </summary>
            public bool TaskCacheEnabled { get; set; }

            public virtual List<OpTask> Task { set;get; }

            /// <summary>
            /// Single-id lookup that prefers the cache, because queryDatabase is false.
            /// </summary>
            public virtual OpTask GetTask(int Id)
            {
                return GetTask(Id, false);
            }
            /// <summary>
            /// Array lookup that prefers the cache and passes loadCustomData as true.
            /// </summary>
            public virtual List<OpTask> GetTask(int[] Ids)
            {
                return GetTask(Ids, false, true);
            }
            public virtual OpTask GetTask(int Id, bool queryDatabase)
            {
                // Wraps the id in a one-element array. FirstOrDefault yields null when the task is
                // neither cached nor returned by the filter.
                return GetTask(new int[] { Id }, queryDatabase, true).FirstOrDefault();
            }
            /// <summary>
            /// A null or empty Ids array returns an empty list without touching the cache or the
            /// database.
            /// </summary>
            public virtual List<OpTask> GetTask(int[] Ids, bool queryDatabase, bool loadCustomData, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            {
                List<OpTask> resultList = new List<OpTask>();
                if (Ids != null && Ids.Length != 0)
                {
                    // Cache-first path, taken only when caching is on and the caller did not force
                    // a database read.
                    if (TaskCacheEnabled && !queryDatabase)
                    {
                        // Collects cache misses. For Ids {5, 7} with only 5 cached, resultList
                        // holds task 5 and unknownIds holds 7.
                        List<int> unknownIds = new List<int>();
                        for (int i = 0; i < Ids.Length; i++)
                        {
                            OpTask tempTask;
                            if (TaskDict.TryGetValue(Ids[i], out tempTask))
                            {
                                resultList.Add(tempTask);
                            }
                            else
                            {
                                unknownIds.Add(Ids[i]);
                            }
                        }

                        // Only the misses are fetched. Fetched tasks are appended after the cached
                        // hits, so the result is not in input order, and ids found in neither
                        // place are simply absent.
                        if (unknownIds.Count > 0)
                        {
                            try
                            {
                                foreach (var opTask in GetTaskFilter(true, false, unknownIds.ToArray(), null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout, false, true, null))
                                {
                                    // The indexer overwrites any existing key, so a duplicate id
                                    // in the result does not throw, as Dictionary.Add would.
                                    TaskDict[opTask.IdTask] = opTask;
                                    resultList.Add(opTask);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Logs the failure, then rethrows with throw; so the caller sees
                                // the original exception and stack trace.
                                LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTask", ex);
                                throw;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // Bypass path that loads all requested ids from the filter and
                            // replaces resultList outright.
                            resultList = GetTaskFilter(true, false, Ids, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout, false, true, null);

                            // Refreshes the cache with the fresh rows when caching is on. The null
                            // guard keeps ForEach from running on a missing result.
                            if (TaskCacheEnabled && resultList != null)
                            {
                                resultList.ForEach(item => TaskDict[item.IdTask] = item);
                            }
                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTask", ex);
                            throw;
                        }
                    }
                }
                return resultList;
            }

            /// <exclude>Excluded</exclude>

            public virtual int SaveTask(OpTask toBeSaved)
            {
                var idTask = toBeSaved.IdTask;
                // Converts the business object into the SQLite row type through the DB_TASK
                // intermediate.
                var lorrotec_ent = new TASK(new DB_TASK(toBeSaved));
                // An id of 0 marks a task not yet stored, which needs a locally generated id.
                if(toBeSaved.IdTask == 0)
                {
                    // Reads the smallest stored id, so new tasks count downward below every
                    // existing id.
                    var listResult = SQLiteClient.Database.Query<TASK>("Select MIN(ID_TASK) AS ID_TASK FROM TASK");
                    if(listResult != null && listResult.Count > 0)
                    {
                        var firstResult = listResult.FirstOrDefault();
                        // A smallest id of 3 gives -1, and so does a smallest id of 0 through the
                        // else branch. A smallest id of -4 gives -5.
                        if(firstResult.ID_TASK > 0)
                        {
                            lorrotec_ent.ID_TASK = -1;
                        }
                        else
                        {
                            lorrotec_ent.ID_TASK = firstResult.ID_TASK - 1;
                        }
                    }
                    else
                    {
                        lorrotec_ent.ID_TASK = -1;
                    }
                }
                // Writes the row, inserting it or overwriting the row that has the same key, so
                // the same call serves both new and existing tasks.
                SQLiteClient.Database.InsertOrReplace(lorrotec_ent);
                // Returns the id actually stored, which for a new task is the freshly assigned
                // negative id rather than the caller's 0.
                return lorrotec_ent.ID_TASK;
            }

            /// <exclude>Excluded</exclude>
            public virtual void DeleteTask(OpTask toBeDeleted)
            {
                try
                {
                    // Builds a row from the task so that Delete can identify the record by its
                    // key.
                    var lorrotec_ent = new TASK(new DB_TASK(toBeDeleted));
                    SQLiteClient.Database.Delete(lorrotec_ent);

                    if (TaskCacheEnabled)
                    {
                        // Runs only after the database delete succeeds. If Delete throws, the
                        // cached entry stays.
                        TaskDict.Remove(toBeDeleted.IdTask);
                    }
                }
                catch (Exception ex)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_DelMapping", ex);
                    throw;
                }
            }

            /// <exclude>Excluded</exclude>
            public virtual bool TaskDataIsFullCache { set; get; }

            public bool TaskDataCacheEnabled { get; set; }

            public virtual List<OpTaskData> TaskData { set;get; }

            /// <exclude>Excluded</exclude>
            public virtual OpTaskData GetTaskData(long Id)
            {
                // Single-id task data lookup that prefers the cache, with queryDatabase false.
                return GetTaskData(Id, false);
            }
            /// <exclude>Excluded</exclude>
            public virtual List<OpTaskData> GetTaskData(long[] Ids)
            {
                // Array task data lookup that defaults queryDatabase to false.
                return GetTaskData(Ids, false);
            }
            /// <exclude>Excluded</exclude>
            public virtual OpTaskData GetTaskData(long Id, bool queryDatabase)
            {
                // Wraps the id in a one-element array. FirstOrDefault returns null when nothing
                // matches.
                return GetTaskData(new long[] { Id }, queryDatabase).FirstOrDefault();
            }
    #endregion

    }
}
