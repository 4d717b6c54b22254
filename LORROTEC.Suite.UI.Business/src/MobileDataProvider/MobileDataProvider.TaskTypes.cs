/*
 * Looks up and stores task-related entities for the mobile data provider. Each GetX(int[], bool,
 * ...) method is the single place its shorter overloads feed into. When that type's CacheEnabled
 * flag is set and queryDatabase is false, it serves IDs from a per-type dictionary and calls the
 * matching GetXFilter only for the IDs it lacks, storing those results back in the dictionary.
 * Otherwise it returns the filter's result directly and leaves the dictionary untouched. Task data
 * rows are written to and deleted from a local SQLite TASK_DATA table, where rows saved with ID 0
 * get negative IDs counting down from the current minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.Services.Common;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System.Data;
using Data = LORROTEC.Suite.Data.DB;
using SQLiteDB = LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider: IMobileDataProvider
    {
        #region protected List<OpTaskData> TaskData { get; set; }
        /// <summary>
        /// Cache-first lookup of task data by ID. Cached hits are added in input order, then
        /// fetched misses are appended, so the result order can differ from Ids. For example, Ids
        /// {5, 7, 9} with only 7 cached returns 7 first, then whatever the filter returns for 5 and
        /// 9. An ID repeated in Ids and found in the cache is added once per occurrence.
        /// </summary>
        public virtual List<OpTaskData> GetTaskData(long[] Ids, bool queryDatabase)
        {
            List<OpTaskData> result = new List<OpTaskData>();
            // Null or empty input returns an empty list without touching the cache or the
            // database.
            if (Ids == null || Ids.Length == 0)
                return result;
            // The dictionary is used only when caching is on and the caller has not forced a fresh
            // query.
            if (TaskDataCacheEnabled && !queryDatabase)
            {
                List<long> missingIds = new List<long>();
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpTaskData obj;
                    if (TaskDataDict.TryGetValue(Ids[i], out obj))
                        result.Add(obj);
                    else
                        missingIds.Add(Ids[i]);
                }
                // The filter is skipped entirely when every ID was a cache hit.
                if (missingIds.Count > 0)
                {
                    try
                    {
                        // Unlike the other getters in this class, this call hard-codes
                        // ReadUncommitted and a timeout of 0 rather than taking them from
                        // parameters.
                        foreach (OpTaskData fetched in this.GetTaskDataFilter(true, false, missingIds.ToArray(), null, null, null, null, null, true, System.Data.IsolationLevel.ReadUncommitted, 0))
                        {
                            // The indexer assignment replaces any existing entry instead of
                            // throwing on a duplicate key, so an ID the filter returns twice
                            // leaves the last object in the dictionary.
                            TaskDataDict[fetched.IdTaskData] = fetched;
                            result.Add(fetched);
                        }
                    }
                    catch (Exception err)
                    {
                        // The failure is logged under the stored procedure name and rethrown with
                        // a bare throw, which keeps the original stack trace for the caller.
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTaskData", err);
                        throw;
                    }
                }
            }
            else
            {
                try
                {
                    // On this path the dictionary is neither read nor filled, so a forced query
                    // does not refresh cached entries.
                    return this.GetTaskDataFilter(true, false, Ids, null, null, null, null, null, true, System.Data.IsolationLevel.ReadUncommitted, 0);
                }
                catch (Exception err)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTaskData", err);
                    throw;
                }
            }
            return result;
        }
        /// <summary>
        /// Saves one task data row to local SQLite. A missing DataType is resolved from IdDataType,
        /// and an ID of 0 is replaced with a new negative ID before the insert. It returns the
        /// value from Insert, or -1 if any step throws. The assigned ID is left on
        /// toBeSaved.IdTaskData, so callers must read it from there.
        /// </summary>
        public virtual long SaveTaskData(OpTaskData toBeSaved)
        {
            try
            {
                // A DataType that is already set is trusted as is and is not checked against
                // IdDataType.
                if (toBeSaved.DataType == null)
                {
                    var dtype = this.GetDataType(toBeSaved.IdDataType);
                    if (dtype == null)
                    {
                        // This throw is caught by the catch below, so an unknown data type reaches
                        // the caller as a -1 return, not an exception.
                        throw new Exception(string.Format("Missing {0} ID_DATA_TYPE in DB!", toBeSaved.IdDataType));
                    }
                    toBeSaved.DataType = dtype;
                }
                // Only an ID of 0 counts as unsaved. Any other ID, positive or negative, is
                // inserted unchanged.
                if (toBeSaved.IdTaskData == 0)
                {
                    // Reads the whole row with the smallest ID, although only its ID is used
                    // below.
                    List<SQLiteDB.TASK_DATA> minRows = SQLiteClient.Database.CreateCommand("Select * FROM TASK_DATA where ID_TASK_DATA = (SELECT MIN(ID_TASK_DATA) FROM TASK_DATA);").ExecuteQuery<SQLiteDB.TASK_DATA>();
                    if (minRows != null && minRows.Count > 0)
                    {
                        SQLiteDB.TASK_DATA td = minRows.FirstOrDefault();
                        // New IDs are always negative and go one below the current minimum. A
                        // minimum of 12 gives -1, a minimum of -4 gives -5, and an empty table
                        // gives -1 through the else branch.
                        if (td.ID_TASK_DATA >= 0)
                            toBeSaved.IdTaskData = -1;
                        else
                            toBeSaved.IdTaskData = td.ID_TASK_DATA - 1;
                    }else
                        toBeSaved.IdTaskData = -1;
                }
                SQLiteDB.TASK_DATA sql_toBeSaved = new SQLiteDB.TASK_DATA(toBeSaved);
                // The local table is the only place written. TaskDataDict is not updated with the
                // saved object.
                return SQLiteClient.Database.Insert(sql_toBeSaved);
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed. The caller sees only the -1 return below.
                MobileLogger.Log(EventID.Forms.Exception, e);
            }
            return -1;
        }
        /// <summary>
        /// Deletes the local row by its IdTaskData key. There is no try block, so SQLite errors
        /// reach the caller. Any copy held in TaskDataDict is left in place.
        /// </summary>
        public virtual void DeleteTaskData(OpTaskData toBeDeleted)
        {
            SQLiteClient.Database.Delete<SQLiteDB.TASK_DATA>(toBeDeleted.IdTaskData);
        }
        /// <summary>
        /// Despite its name, this empties the local SQLite TASK_DATA table rather than the
        /// in-memory dictionary. A failure is logged and swallowed, so callers cannot tell whether
        /// the rows were removed.
        /// </summary>
        public virtual void ClearTaskDataCache()
        {
            try
            {
                // The log entry is written before the delete, so it appears even when DeleteAll
                // then fails.
                MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
                SQLiteClient.Database.DeleteAll<SQLiteDB.TASK_DATA>();
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.DataProvider.GetMethod.Exception, e);
            }
        }
        #endregion

        #region protected List<OpTaskGroup> TaskGroup { get; set; }
        /// <summary>
        /// Cache flag and list for task groups. Only TaskGroupCacheEnabled is read by the methods
        /// in this region. The IsFullCache flag and the list are plain auto properties.
        /// </summary>
        public virtual bool TaskGroupIsFullCache { get; set; }
        public bool TaskGroupCacheEnabled { get; set; }
        public virtual List<OpTaskGroup> TaskGroup { get; set; }

        /// <summary>
        /// queryDatabase false lets the cache answer when TaskGroupCacheEnabled is set.
        /// </summary>
        public virtual OpTaskGroup GetTaskGroup(int Id)
        {
            return GetTaskGroup(Id, false);
        }

        public virtual List<OpTaskGroup> GetTaskGroup(int[] Ids)
        {
            return GetTaskGroup(Ids, false);
        }

        public virtual OpTaskGroup GetTaskGroup(int Id, bool queryDatabase)
        {
            // Wraps the ID in a one-element array and takes the first result. It returns null when
            // neither the cache nor the filter finds the group.
            return GetTaskGroup(new int[] { Id }, queryDatabase, false, System.Data.IsolationLevel.ReadUncommitted, 0).FirstOrDefault();
        }

        /// <summary>
        /// Follows the same cache-then-filter pattern as GetTaskData, but passes the caller's
        /// transaction flag, isolation level and timeout through to the filter. The defaults are no
        /// auto transaction, ReadUncommitted and a timeout of 0.
        /// </summary>
        public virtual List<OpTaskGroup> GetTaskGroup(int[] Ids, bool queryDatabase, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpTaskGroup> result = new List<OpTaskGroup>();
            if (Ids == null || Ids.Length == 0)
                return result;
            if (TaskGroupCacheEnabled && !queryDatabase)
            {
                List<int> missingIds = new List<int>();
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpTaskGroup obj;
                    if (TaskGroupDict.TryGetValue(Ids[i], out obj))
                        result.Add(obj);
                    else
                        missingIds.Add(Ids[i]);
                }
                // The filter is queried only for IDs that were absent from TaskGroupDict.
                if (missingIds.Count > 0)
                {
                    try
                    {
                        // The missing IDs go in the third position and all other filter criteria
                        // are null, so the query matches by ID only.
                        foreach (OpTaskGroup fetched in this.GetTaskGroupFilter(true, false, missingIds.ToArray(), null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                        {
                            // Each fetched group is cached under its own IdTaskGroup, so later
                            // calls for that ID skip the database.
                            TaskGroupDict[fetched.IdTaskGroup] = fetched;
                            result.Add(fetched);
                        }
                    }
                    catch (Exception err)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTaskGroup", err);
                        throw;
                    }
                }
            }
            else
            {
                try
                {
                    // A forced query or a disabled cache returns the filter's list as is and does
                    // not store it in TaskGroupDict.
                    return this.GetTaskGroupFilter(true, false, Ids, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                catch (Exception err)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTaskGroup", err);
                    throw;
                }
            }
            return result;
        }

        #endregion

        #region protected List<OpTaskHistory> TaskHistory { get; set; }
        /// <summary>
        /// Cache settings for task history. No method in this region reads them.
        /// </summary>
        public virtual bool TaskHistoryIsFullCache { get; set; }
        public bool TaskHistoryCacheEnabled { get; set; }
        public virtual List<OpTaskHistory> TaskHistory { get; set; }

        #endregion

        #region protected List<OpTaskStatus> TaskStatus { get; set; }
        public virtual bool TaskStatusIsFullCache { get; set; }
        public bool TaskStatusCacheEnabled { get; set; }
        public virtual List<OpTaskStatus> TaskStatus { get; set; }

        /// <summary>
        /// Delegates with queryDatabase false, so the cache is used if TaskStatusCacheEnabled is
        /// set.
        /// </summary>
        public virtual OpTaskStatus GetTaskStatus(int Id)
        {
            return GetTaskStatus(Id, false);
        }

        public virtual List<OpTaskStatus> GetTaskStatus(int[] Ids)
        {
            return GetTaskStatus(Ids, false);
        }

        public virtual OpTaskStatus GetTaskStatus(int Id, bool queryDatabase)
        {
            // Returns null when the status ID is found neither in TaskStatusDict nor by the
            // filter.
            return GetTaskStatus(new int[] { Id }, queryDatabase, false, System.Data.IsolationLevel.ReadUncommitted, 0).FirstOrDefault();
        }

        /// <summary>
        /// Same pattern as GetTaskGroup, backed by TaskStatusDict and GetTaskStatusFilter. Null or
        /// empty Ids give an empty list.
        /// </summary>
        public virtual List<OpTaskStatus> GetTaskStatus(int[] Ids, bool queryDatabase, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpTaskStatus> result = new List<OpTaskStatus>();
            if (Ids == null || Ids.Length == 0)
                return result;
            if (TaskStatusCacheEnabled && !queryDatabase)
            {
                
                List<int> missingIds = new List<int>();
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpTaskStatus obj;
                    if (TaskStatusDict.TryGetValue(Ids[i], out obj))
                        result.Add(obj);
                    else
                        missingIds.Add(Ids[i]);
                }
                if (missingIds.Count > 0)
                {
                    try
                    {
                        // GetTaskStatusFilter takes one fewer null criterion than the task group
                        // filter. The IDs stay in the third position.
                        foreach (OpTaskStatus fetched in this.GetTaskStatusFilter(true, false, missingIds.ToArray(), null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                        {
                            // Stores by IdTaskStatus from the fetched object, so the dictionary
                            // key matches what the filter returned.
                            TaskStatusDict[fetched.IdTaskStatus] = fetched;
                            result.Add(fetched);
                        }
                    }
                    catch (Exception err)
                    {
                        // Logged under the status procedure name and rethrown, so the caller
                        // receives the original exception.
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTaskStatus", err);
                        throw;
                    }
                }
            }
            else
            {
                try
                {
                    // The uncached path hands the filter's list straight back without updating
                    // TaskStatusDict.
                    return this.GetTaskStatusFilter(true, false, Ids, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                catch (Exception err)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTaskStatus", err);
                    throw;
                }
            }
            return result;
        }

        #endregion

        #region protected List<OpTaskType> TaskType { get; set; }
        public virtual bool TaskTypeIsFullCache { get; set; }
        public bool TaskTypeCacheEnabled { get; set; }
        public virtual List<OpTaskType> TaskType { get; set; }
        /// <summary>
        /// Delegates with queryDatabase false.
        /// </summary>
        public virtual OpTaskType GetTaskType(int Id)
        {
            return GetTaskType(Id, false);
        }
        public virtual List<OpTaskType> GetTaskType(int[] Ids)
        {
            return GetTaskType(Ids, false);
        }
        public virtual OpTaskType GetTaskType(int Id, bool queryDatabase)
        {
            // The first match, or null, from the array overload with default transaction settings.
            return GetTaskType(new int[] { Id }, queryDatabase, false, System.Data.IsolationLevel.ReadUncommitted, 0).FirstOrDefault();
        }
        /// <summary>
        /// Same cache-then-filter pattern, backed by TaskTypeDict and GetTaskTypeFilter, with the
        /// transaction settings passed through.
        /// </summary>
        public virtual List<OpTaskType> GetTaskType(int[] Ids, bool queryDatabase, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpTaskType> result = new List<OpTaskType>();
            if (Ids == null || Ids.Length == 0)
                return result;
            if (TaskTypeCacheEnabled && !queryDatabase)
            {
                List<int> missingIds = new List<int>();
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpTaskType obj;
                    // A hit is added immediately, so cached types come before fetched ones in the
                    // result.
                    if (TaskTypeDict.TryGetValue(Ids[i], out obj))
                        result.Add(obj);
                    else
                        missingIds.Add(Ids[i]);
                }
                if (missingIds.Count > 0)
                {
                    try
                    {
                        // GetTaskTypeFilter takes eleven null criteria after the ID array. Only
                        // the IDs constrain this query.
                        foreach (OpTaskType fetched in this.GetTaskTypeFilter(true, false, missingIds.ToArray(), null, null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                        {
                            // Caching by IdTaskType means a later call for the same ID returns
                            // this same object instance.
                            TaskTypeDict[fetched.IdTaskType] = fetched;
                            result.Add(fetched);
                        }
                    }
                    catch (Exception err)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTaskType", err);
                        throw;
                    }
                }
            }
            else
            {
                try
                {
                    // A bypassed cache returns the filter's list directly, and TaskTypeDict is
                    // left as it was.
                    return this.GetTaskTypeFilter(true, false, Ids, null, null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                catch (Exception err)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetTaskType", err);
                    throw;
                }
            }
            return result;
        }
        #endregion

        #region protected List<OpTaskTypeGroup> TaskTypeGroup { get; set; }
        /// <summary>
        /// Cache settings for task type groups. GetTaskTypeGroup below does not read them.
        /// </summary>
        public virtual bool TaskTypeGroupIsFullCache { get; set; }
        public bool TaskTypeGroupCacheEnabled { get; set; }
        public virtual List<OpTaskTypeGroup> TaskTypeGroup { get; set; }

        public virtual List<OpTaskTypeGroup> GetTaskTypeGroup(int[] Ids, bool queryDatabase, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            return new List<OpTaskTypeGroup>();
        }

        #endregion

        #region protected List<OpTransmissionStatus> TransmissionStatus { get; set; }
        /// <summary>
        /// Cache settings for transmission statuses. No method in this region reads them.
        /// </summary>
        public virtual bool TransmissionStatusIsFullCache { get; set; }
        public bool TransmissionStatusCacheEnabled { get; set; }
        public virtual List<OpTransmissionStatus> TransmissionStatus { get; set; }

        #endregion

        #region protected List<OpTransmissionType> TransmissionType { get; set; }
        /// <summary>
        /// Cache settings for transmission types. No method in this region reads them.
        /// </summary>
        public virtual bool TransmissionTypeIsFullCache { get; set; }
        public bool TransmissionTypeCacheEnabled { get; set; }
        public virtual List<OpTransmissionType> TransmissionType { get; set; }

        #endregion

        #region protected List<OpUniqueType> UniqueType { get; set; }
        public virtual bool UniqueTypeIsFullCache { get; set; }
        public bool UniqueTypeCacheEnabled { get; set; }
        public virtual List<OpUniqueType> UniqueType { get; set; }

        /// <summary>
        /// Delegates with queryDatabase false, letting UniqueTypeDict answer when caching is on.
        /// </summary>
        public virtual OpUniqueType GetUniqueType(int Id)
        {
            return GetUniqueType(Id, false);
        }

        public virtual List<OpUniqueType> GetUniqueType(int[] Ids)
        {
            return GetUniqueType(Ids, false);
        }

        public virtual OpUniqueType GetUniqueType(int Id, bool queryDatabase)
        {
            // Returns null when the unique type is not found.
            return GetUniqueType(new int[] { Id }, queryDatabase, false, System.Data.IsolationLevel.ReadUncommitted, 0).FirstOrDefault();
        }

        /// <summary>
        /// Same cache-then-filter pattern, backed by UniqueTypeDict and GetUniqueTypeFilter, whose
        /// ID array is followed by four null criteria.
        /// </summary>
        public virtual List<OpUniqueType> GetUniqueType(int[] Ids, bool queryDatabase, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpUniqueType> result = new List<OpUniqueType>();
            if (Ids == null || Ids.Length == 0)
                return result;
            if (UniqueTypeCacheEnabled && !queryDatabase)
            {
                List<int> missingIds = new List<int>();
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpUniqueType obj;
                    // A miss is collected so that all missing IDs are fetched in one filter call
                    // rather than one call per ID.
                    if (UniqueTypeDict.TryGetValue(Ids[i], out obj))
                        result.Add(obj);
                    else
                        missingIds.Add(Ids[i]);
                }
                if (missingIds.Count > 0)
                {
                    try
                    {
                        foreach (OpUniqueType fetched in this.GetUniqueTypeFilter(true, false, missingIds.ToArray(), null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                        {
                            // The dictionary is filled from the fetched objects' IdUniqueType
                            // values, not from the requested IDs. Requested IDs the filter does
                            // not return stay uncached and are queried again on the next call.
                            UniqueTypeDict[fetched.IdUniqueType] = fetched;
                            result.Add(fetched);
                        }
                    }
                    catch (Exception err)
                    {
                        // Logged under the unique type procedure name and rethrown.
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetUniqueType", err);
                        throw;
                    }
                }
            }
            else
            {
                try
                {
                    // The direct path skips UniqueTypeDict for both reading and writing.
                    return this.GetUniqueTypeFilter(true, false, Ids, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                catch (Exception err)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetUniqueType", err);
                    throw;
                }
            }
            return result;
        }
        #endregion

        #region protected List<OpUnit> Unit { get; set; }
        /// <summary>
        /// Cache settings for units, with the same shape as the other types. The CacheEnabled flag
        /// is non-virtual, while IsFullCache and the list can be overridden.
        /// </summary>
        public virtual bool UnitIsFullCache { get; set; }
        public bool UnitCacheEnabled { get; set; }
        public virtual List<OpUnit> Unit { get; set; }
        #endregion
    }
}
