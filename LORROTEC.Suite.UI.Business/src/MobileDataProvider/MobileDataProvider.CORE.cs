using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider
    {
        #region DESCR

        /// <summary>
        /// Gets the descr filter.
        /// </summary>
        /// <param name="loadNavigationProperties">if set to <c>true</c> [load navigation properties].</param>
        /// <param name="mergeIntoCache">if set to <c>true</c> [merge into cache].</param>
        /// <param name="IdDescr">The id descr.</param>
        /// <param name="IdLanguage">The id language.</param>
        /// <param name="Description">The description.</param>
        /// <param name="ExtendedDescription">The extended description.</param>
        /// <param name="topCount">The top count.</param>
        /// <param name="customWhereClause">The custom where clause.</param>
        /// <param name="autoTransaction">if set to <c>true</c> [automatic transaction].</param>
        /// <param name="transactionLevel">The transaction level.</param>
        /// <param name="commandTimeout">The command timeout.</param>
        /// <param name="useDBCollector">if set to <c>true</c> [utilize the database collector].</param>
        /// <returns></returns>
        public virtual List<OpDescr> GetDescrFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDescr = null, int[] IdLanguage = null, string Description = null, string ExtendedDescription = null, long? topCount = default(long?), string customWhereClause = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false)
        {
            SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DESCR> sqlHelper = new SQLiteHelper<Services.Common.Utils.SQLiteDB.DESCR>(SQLiteClient.Database);

            if (IdDescr != null)
            {
                sqlHelper.AddWhere(q => IdDescr.Contains(q.ID_DESCR));
            }

            //Load UserLanguage Descr and then load the English one and merge only when the missing IdDescr to overwrite

            IdLanguage = new int[] { (int)LORROTEC.Suite.Common.Enums.Language.English };

            // The English-only filter is kept when the user language is English; otherwise both
            // languages are fetched in one query so the fallback can be resolved in memory below.
            if (UserLanguage != LORROTEC.Suite.Common.Enums.Language.English)
            {
                IdLanguage = new int[] { (int)UserLanguage, (int)LORROTEC.Suite.Common.Enums.Language.English };
            }

            // The IdLanguage argument passed by the caller has already been replaced, so this
            // filter always uses the user language plus English, never the caller's values.
            sqlHelper.AddWhere(q => IdLanguage.Contains(q.ID_LANGUAGE));

            if (!string.IsNullOrEmpty(Description))
            {
                sqlHelper.AddWhere(q => q.DESCRIPTION.Like(Description));
            }
            if (!string.IsNullOrEmpty(ExtendedDescription))
            {
                sqlHelper.AddWhere(q => q.EXTENDED_DESCRIPTION.Like(ExtendedDescription));
            }
            if (!String.IsNullOrEmpty(customWhereClause))
            {
                sqlHelper.AddCustomWhere(customWhereClause);
            }
            // The take limit applies before the language fallback, so with a non-English user it
            // counts rows of both languages. The list returned can hold fewer distinct
            // descriptions than topCount.
            if (topCount != null)
            {
                // The cast to int drops the high bits of a topCount above int.MaxValue, which can
                // turn it into a negative or unrelated limit.
                sqlHelper.AddTake((int)topCount);
            }

            var query = sqlHelper.GenerateCommand("*");

            List<Services.Common.Utils.SQLiteDB.DESCR> response = query.ExecuteQuery <Services.Common.Utils.SQLiteDB.DESCR>();
            // An empty or null result gives a new empty list, never null, so callers need no null
            // check.
            if (response == null || response.Count == 0)
            {
                return new List<OpDescr>();
            }
            else if (UserLanguage != LORROTEC.Suite.Common.Enums.Language.English)
            {
                // Fallback merge: keep every row in the user's language, then add an English row
                // only for an ID_DESCR that has no user-language row. Example: rows (5, user), (5,
                // en), (7, en) give (5, user) and (7, en). The result is ordered with all
                // user-language rows first, then the English fill-ins, not in query order.
                List<Services.Common.Utils.SQLiteDB.DESCR> userLanguageDescr = response.FindAll(q => { return q.ID_LANGUAGE == (int)UserLanguage; });

                // The Exists check runs against the growing list, so each added English row is
                // compared to all rows already kept. Cost grows with the square of the row count,
                // and two English rows with the same ID_DESCR would both be added.
                userLanguageDescr.AddRange(response.FindAll(q => { return !userLanguageDescr.Exists(w => w.ID_DESCR == q.ID_DESCR) && q.ID_LANGUAGE != (int)UserLanguage; }));

                response = userLanguageDescr;
            }

            // Rows are converted through the DB_DESCR cast before being wrapped;
            // OpDescr.ConvertList receives this provider so the wrapped objects can reach it.
            DB_DESCR[] databaseDataProviderDESCRs = response.Select(q => (DB_DESCR)q).ToArray();

            return OpDescr.ConvertList(databaseDataProviderDESCRs, this);
        }

        #endregion DESCR


        #region DataTypeInGroup

        /// <summary>
        /// Gets or sets a value indicating whether [data type in group is full cache].
        /// </summary>
        /// <value>
        /// <c>true</c> if [data type in group is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool DataTypeInGroupIsFullCache { get; set; }

        /// <summary>
        /// Gets the data type in group.
        /// </summary>
        /// <param name="Id">The Id.</param>
        /// <returns></returns>
        public virtual List<OpDataTypeInGroup> GetDataTypeInGroup(int Id)
        {
            return GetDataTypeInGroup(Id, false);
        }

        /// <summary>
        /// Gets the data type in group.
        /// </summary>
        /// <param name="Ids">The ids.</param>
        /// <returns></returns>
        public virtual List<OpDataTypeInGroup> GetDataTypeInGroup(int[] Ids)
        {
            return GetDataTypeInGroup(Ids, false, false, System.Data.IsolationLevel.ReadUncommitted, 0);
        }

        public virtual List<OpDataTypeInGroup> GetDataTypeInGroup(int Id, bool queryDatabase)
        {
            return GetDataTypeInGroup(new int[] { Id }, queryDatabase);
        }

        /// <summary>
        /// Gets the data type in group.
        /// </summary>
        /// <param name="Ids">The ids.</param>
        /// <param name="queryDatabase">if set to <c>true</c> [query database].</param>
        /// <returns></returns>
        public List<OpDataTypeInGroup> GetDataTypeInGroup(int[] Ids, bool queryDatabase, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpDataTypeInGroup> response = new List<OpDataTypeInGroup>();
            if (Ids != null && Ids.Length > 0)
            {
                // Cache path: ids already held in DataTypeInGroupDict are answered from memory,
                // and only the missing ids are sent to the store in a single filter call.
                if (DataTypeInGroupCacheEnabled && !queryDatabase)
                {
                    List<int> toQuery = new List<int>();
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        List<OpDataTypeInGroup> cacheResult;
                        // A cached entry holds every data type of that group, so its whole list is
                        // added to the response.
                        if (DataTypeInGroupDict.TryGetValue(Ids[i], out cacheResult))
                        {
                            response.AddRange(cacheResult);
                        }
                        else
                        {
                            toQuery.Add(Ids[i]);
                        }
                    }
                    if (toQuery.Count > 0)
                    {
                        try
                        {
                            // Query database
                            var databaseData = GetDataTypeInGroupFilter(true, false, toQuery.ToArray(), null, null, null, null, null, false, System.Data.IsolationLevel.ReadUncommitted, 0);

                            // add all data to cache + response
                            if (databaseData != null)
                            {
                                foreach (OpDataTypeInGroup d in databaseData)
                                {
                                    // The cache is keyed by IdDataTypeGroup and holds one list per
                                    // group. A group is only created on first sight, and later
                                    // rows are appended to it.
                                    if (!DataTypeInGroupDict.ContainsKey(d.IdDataTypeGroup))
                                    {
                                        DataTypeInGroupDict.Add(d.IdDataTypeGroup, new List<OpDataTypeInGroup>());
                                    }

                                    // Rows are appended, never replaced, so loading the same group
                                    // twice leaves duplicates in its list.
                                    DataTypeInGroupDict[d.IdDataTypeGroup].Add(d);
                                    response.Add(d);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The failure is logged under the stored-procedure event and then
                            // rethrown. Because it uses "throw ex", the stack trace restarts here.
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDataTypeInGroup", ex);
                            throw ex;
                        }
                    }
                }
                else
                {
                    // Direct path, taken when the cache is off or queryDatabase is true. The
                    // result comes straight from the filter and may be null if the filter returns
                    // null.
                    try
                    {
                        // Query database
                        response = GetDataTypeInGroupFilter(true, false, Ids, null, null, null, null, null, false, System.Data.IsolationLevel.ReadUncommitted, 0);

                        // Even on a forced query, rows are appended to the existing cache lists
                        // rather than replacing them, so repeated forced loads grow those lists.
                        if (DataTypeInGroupCacheEnabled)
                        {
                            // add/update all data to cache
                            if (response != null)
                            {
                                foreach (OpDataTypeInGroup d in response)
                                {
                                    if (!DataTypeInGroupDict.ContainsKey(d.IdDataTypeGroup))
                                    {
                                        DataTypeInGroupDict.Add(d.IdDataTypeGroup, new List<OpDataTypeInGroup>());
                                    }

                                    DataTypeInGroupDict[d.IdDataTypeGroup].Add(d);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDataTypeInGroup", ex);
                        throw ex;
                    }
                }
            }
            // Null or empty Ids return an empty list without touching the store.
            return response;
        }

        /// <summary>
        /// Clears the data type in group cache.
        /// </summary>
        public virtual void ClearDataTypeInGroupCache()
        {
            DataTypeInGroupDict.Clear();
            // The full-cache flag is reset together with the dictionary, so that nothing treats an
            // emptied cache as complete.
            DataTypeInGroupIsFullCache = false;
        }
        #endregion  DataTypeInGroup


        #region Device
        /// <summary>
        /// Gets a device
        /// </summary>
        /// <param name="Id">The Id.</param>
        /// <returns></returns>
        public virtual OpDevice GetDeviceFromCache(long Id)
        {
            return GetDeviceFromCache(new long[] { Id }).FirstOrDefault();
        }

        /// <summary>
        /// Gets the device from cache.
        /// </summary>
        /// <param name="Ids">The ids.</param>
        /// <returns></returns>
        public virtual List<OpDevice> GetDeviceFromCache(long[] Ids)
        {
            // Cache-first lookup that also loads navigation properties and custom data; store
            // access happens only for ids not yet in DeviceDict.
            return GetDevice(Ids, false, true, true, false, System.Data.IsolationLevel.ReadUncommitted, 0, false, true);
        }

        /// <summary>
        /// Gets a device from database.
        /// </summary>
        /// <param name="Ids">The ids of devices.</param>
        /// <param name="queryDatabase">if set to <c>true</c> [ignore cache and query database].</param>
        /// <param name="autoTransaction">if set to <c>true</c> [automatic transaction].</param>
        /// <param name="transactionLevel">The transaction level.</param>
        /// <param name="commandTimeout">The command timeout.</param>
        /// <param name="loadNavigationProperties">if set to <c>true</c> [checks if there are Navigation Properties to be loaded].</param>
        /// <param name="loadCustomData">if set to <c>true</c> [checks if there are CustomData to be loaded].</param>
        /// <returns></returns>
        public List<OpDevice> GetDevice(long[] Ids, bool queryDatabase, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool mergeIntoCache = true, bool onlyDataFromCache = false)
        {
            List<OpDevice> response = new List<OpDevice>();
            if (Ids != null && Ids.Length > 0)
            {
                // Check if data is cached
                if (DeviceCacheEnabled && !queryDatabase)
                {
                    List<long> toQuery = new List<long>();
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpDevice d;
                        // Cache hits are returned as they were first loaded, even when the
                        // loadNavigationProperties or loadCustomData flags differ from that first
                        // load.
                        if (DeviceDict.TryGetValue(Ids[i], out d))
                        {
                            response.Add(d);
                        }
                        else
                        {
                            toQuery.Add(Ids[i]);
                        }
                    }
                    // Query Database if needed
                    if (toQuery.Count > 0)
                    {
                        try
                        {
                            // The result is iterated without a null check, so this path expects
                            // the filter to return a list, possibly empty.
                            var databaseData = GetDeviceFilter(loadNavigationProperties, loadCustomData, false, toQuery.ToArray(), null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);

                            // add all data to cache + response
                            foreach (OpDevice d in databaseData)
                            {
                                // The entry is keyed by SerialNbr, which matches the requested id
                                // only if device ids are serial numbers. Otherwise the next lookup
                                // for the same id misses the cache again.
                                DeviceDict[d.SerialNbr] = d;
                                response.Add(d);
                            }
                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDevice", ex);
                            // Plain "throw" keeps the original stack trace after logging.
                            throw;
                        }
                    }
                }
                else
                {
                    // Query database
                    try
                    {
                        // A forced query always hits the store, and the results refresh the cache
                        // when caching is enabled.
                        response = GetDeviceFilter(loadNavigationProperties, loadCustomData, false, Ids.ToArray(), null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);

                        if (DeviceCacheEnabled)
                        {
                            // add/update all data to cache
                            response?.ForEach(d => { DeviceDict[d.SerialNbr] = d; });
                        }
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDevice", ex);
                        throw;
                    }
                }
            }
            // Order of the result is cache hits first, then store rows, not the order of Ids.
            return response;
        }

        /// <summary>
        /// Saves the device.
        /// </summary>
        /// <param name="toBeSaved">To be saved.</param>
        /// <returns></returns>
        public virtual long SaveDevice(OpDevice toBeSaved, bool useDBCollector = false)
        {
            try
            {
                if (!useDBCollector)
                {
                    long response = 0;

                    // The DB_DEVICE built here is discarded; only its constructor runs.
                    new DB_DEVICE(toBeSaved);
                    var newDevice = new Services.Common.Utils.SQLiteDB.DEVICE(toBeSaved);

                    if (!useDBCollector)
                    {
                        // The value kept is what SQLite-net Insert returns, the number of rows
                        // inserted, not a generated key.
                        response = SQLiteClient.Database.Insert(newDevice);
                    }
                    // A zero from Insert and the useDBCollector path both give 0, so callers
                    // cannot tell those two cases apart by the return value.
                    if (response != 0)
                    {
                        return response;
                    }

                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Device


        #region DeviceGeneral

        /// <summary>
        /// Gets the device state history filter.
        /// </summary>
        /// <param name="loadNavigationProperties">if set to <c>true</c> [load navigation properties].</param>
        /// <param name="mergeIntoCache">if set to <c>true</c> [merge into cache].</param>
        /// <param name="IdDeviceState">State of the id device.</param>
        /// <param name="SerialNbr">The serial NBR.</param>
        /// <param name="IdDeviceStateType">Type of the id device state.</param>
        /// <param name="StartTime">The start time.</param>
        /// <param name="EndTime">The end time.</param>
        /// <param name="Notes">The notes.</param>
        /// <param name="topCount">The top count.</param>
        /// <param name="customWhereClause">The custom where clause.</param>
        /// <param name="autoTransaction">if set to <c>true</c> [automatic transaction].</param>
        /// <param name="transactionLevel">The transaction level.</param>
        /// <param name="commandTimeout">The command timeout.</param>
        /// <param name="useDBCollector">if set to <c>true</c> [utilize the database collector].</param>
        /// <returns></returns>
        public virtual List<OpDeviceStateHistory> GetDeviceStateHistoryFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDeviceState = null, long[] SerialNbr = null, int[] IdDeviceStateType = null, TypeDateTimeCode StartTime = null, TypeDateTimeCode EndTime = null, string Notes = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false)
        {
            // Always returns an empty list whatever the filter arguments are.
            return new List<OpDeviceStateHistory>();
        }

        /// <summary>
        /// Saves the device state history.
        /// </summary>
        /// <param name="toBeSaved">The object to be merged.</param>
        /// <returns></returns>
        public virtual long SaveDeviceStateHistory(OpDeviceStateHistory toBeSaved, bool useDBCollector = false)
        {
            // Always returns 0 without storing anything.
            return 0;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [device type in group is full cache].
        /// </summary>
        /// <value>
        /// <c>true</c> if [device type in group is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool DeviceTypeInGroupIsFullCache { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [device type in group cache enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [device type in group cache enabled]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool DeviceTypeInGroupCacheEnabled { get; set; }
        /// <summary>
        /// Gets or sets the device type in group.
        /// </summary>
        /// <value>
        /// The device type in group.
        /// </value>
        public virtual List<OpDeviceTypeInGroup> DeviceTypeInGroup { get; set; }

        #endregion DeviceGeneral


        #region Distributor

        /// <summary>
        /// Gets or sets a value indicating whether [distributor is full cache].
        /// </summary>
        /// <value>
        /// <c>true</c> if [distributor is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool DistributorIsFullCache { get; set; }

        public virtual bool DistributorCacheEnabled { get; set; }

        public virtual List<OpDistributor> Distributor { get; set; }
        /// <summary>
        /// Gets a distributor from database.
        /// </summary>
        /// <param name="Id">The Id.</param>
        /// <returns></returns>
        public virtual OpDistributor GetDistributor(int Id)
        {
            return GetDistributor(Id, false);
        }
        #endregion Distributor
    }
}
