using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    /// <summary>
    /// This class provides functionality for database Data Providing
    /// </summary>
    public partial class MobileDataProvider : Objects.Util.IMobileDataProvider, Objects.IDataProvider
    {
        #region Unit

        /// <summary>
        /// Load OpUnit entity with given key to cache.
        /// By default calls GetUnit(Id, false).
        /// </summary>
        /// <param name="Id">The key.</param>
        /// <returns>the entity with given key or null, if not found</returns>
        public virtual Objects.CORE.OpUnit GetUnit(int Id)
        {
            // Delegates with queryDatabase false, so the unit cache is tried first when it is
            // enabled. Returns null when the key is found neither in the cache nor in the
            // database.
            return GetUnit(Id, false);
        }

        /// <summary>
        /// Get all entities with given ids.
        /// By default calls GetUnit(Ids, false, false, IsolationLevel.ReadUncommitted, 0).
        /// </summary>
        /// <param name="Ids">The keys.</param>
        /// <returns>list containing entities with given keys</returns>
        public virtual List<Objects.CORE.OpUnit> GetUnit(int[] Ids)
        {
            // Uses the defaults of the full overload: cache first, no automatic transaction,
            // ReadUncommitted, and a command timeout of 0.
            return GetUnit(Ids, false, false, IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// Gets the unit with the given key.
        /// </summary>
        /// <param name="Id">The key.</param>
        /// <param name="queryDatabase">if set to <c>true</c> database is queried directly and not cache.</param>
        /// <returns>the entity with given key or null, if not found</returns>
        public virtual Objects.CORE.OpUnit GetUnit(Int32 Id, bool queryDatabase)
        {
            // Wraps the single key in an array so the cache and database logic lives in one place.
            // FirstOrDefault turns "not found" into null rather than an exception.
            return GetUnit(new Int32[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// Get all entities with given ids. queryDatabase and autotransaction create a new database contect if enabled and wheather
        /// it should be executed automatcally or in a outer scope.
        /// Commandimeout is only used, if the object needs to be loaded from database.
        /// </summary>
        /// <param name="Ids">The keys.</param>
        /// <returns>list containing entities with given keys</returns>
        public virtual List<Objects.CORE.OpUnit> GetUnit(Int32[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // The list is never null. A null or empty Ids array skips all lookups and returns this
            // empty list.
            List<Objects.CORE.OpUnit> result = new List<Objects.CORE.OpUnit>();

            if (Ids != null && Ids.Length != 0)
            {
                // With caching on and no forced refresh, a database round trip happens only for
                // keys the cache lacks.
                if (UnitCacheEnabled && !queryDatabase) // this is the main usage of this method, the database should not be touched
                {
                    List<int> missingIds = new List<int>(); // to store the ids which are not available in cache

                    // Cache hits are added in the order of Ids. Entities loaded for the missing
                    // keys are appended afterwards in the order the database returns them. The
                    // result can therefore differ from Ids in order; for Ids {5, 9, 7} with only 9
                    // cached, 9 comes first. Keys found nowhere are simply absent, so the result
                    // may be shorter than Ids.
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        Objects.CORE.OpUnit current; // try getting from cache

                        // A key listed twice is also returned twice if it is cached. If it is
                        // missing, it is passed twice to GetUnitFilter.
                        if (UnitDict.TryGetValue(Ids[i], out current)) // get from cache and add to list
                        {
                            result.Add(current);
                        }
                        else // if this ID is not in cache add it to ids which are not in cache yet
                        {
                            missingIds.Add(Ids[i]);
                        }
                    }

                    // When every key was a cache hit, the database is not touched at all.
                    if(missingIds.Count > 0) // if there are ids missing, get from database and cache them, then return remaining
                    {
                        try
                        {
                            // The missing keys are the only filter given. autoTransaction,
                            // transactionLevel and commandTimeout are passed through to this call.
                            List<Objects.CORE.OpUnit> fromDatabase = GetUnitFilter(true, false, missingIds.ToArray(), null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout); // read from database

                            foreach (Objects.CORE.OpUnit opUnit in fromDatabase)
                            {
                                // The indexer assignment overwrites any entry with the same IdUnit
                                // instead of throwing as Add would. Later calls for these keys are
                                // then served from the cache.
                                UnitDict[opUnit.IdUnit] = opUnit; // cache entity

                                result.Add(opUnit);
                            }
                        }
                        catch (Exception e)
                        {
                            // The log is written before the rethrow, so the failure is recorded
                            // even if a caller swallows it.
                            LORROTEC.Suite.UI.Mobile.Common.Logger.LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetUnit", e); // log and throw it to outer scope

                            // A bare throw keeps the original stack trace. Any entities already
                            // added to the cache in this loop stay cached.
                            throw;
                        }
                    }
                }
                else // this will happen rarely, the application want's a object refresh from the database, so get directly from database
                {
                    try
                    {
                        // This path bypasses the cache in both directions. Entities read here are
                        // not stored in UnitDict, and whatever order GetUnitFilter returns is
                        // handed back unchanged.
                        return GetUnitFilter(true, false, Ids, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout); // read from database
                    }
                    catch (Exception e)
                    {
                        LORROTEC.Suite.UI.Mobile.Common.Logger.LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetUnit", e); // log and throw it to outer scope

                        throw;
                    }
                }
            }

            return result;
        }

        #endregion // Unit

        #region View

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ViewIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool ViewCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpView> View
        {
            // Each read calls GetAllView, so every access runs a cache copy or a fresh query and
            // returns a new list.
            get { return GetAllView(); }
        }

        /// <summary>
        /// Gets all entities from cache if enabled - if not from database.
        /// </summary>
        /// <returns>Returns a list containing entities stored in database or cache.</returns>
        public virtual List<Objects.CORE.OpView> GetAllView()
        {
            try
            {
                // When caching is enabled, the result comes from ViewDict only. When it is
                // disabled, the active views for the logged-in operator in the Import module are
                // queried instead.
                if (ViewCacheEnabled)
                {
                    if (!ViewIsFullCache)// should never happen, as the cache runs in Full Cache Mode, if the Cache is used
                    {
                        List<Objects.CORE.OpView> allOpView = null;

                        if (allOpView != null)
                        {
                            ViewDict = allOpView.ToDictionary(o => o.IdView);
                            ViewIsFullCache = true;
                        }
                    }
                    // The values are copied into a new list, so callers can change the list
                    // without touching the cache. The order follows the dictionary and is not
                    // defined by IdView.
                    return new List<Objects.CORE.OpView>(ViewDict.Values);
                }
                else
                {

                    // GetActiveView yields key/value pairs; only the values are returned.
                    return LORROTEC.Suite.UI.Business.Components.CORE.ViewComponent.GetActiveView(this, LoggedOperator, LORROTEC.Suite.Common.Enums.Module.Import).Select(q => q.Value).ToList();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets entitiy by it's Id from cache or database depending on System/User Settings
        /// </summary>
        /// <param name="Id">The entity Id.</param>
        /// <returns></returns>
        public virtual Business.Objects.CORE.OpView GetView(Int32 Id)
        {
            // Delegates with queryDatabase false, so it resolves through the Ids overload with the
            // cache settings applied.
            return GetView(Id, false);
        }

        /// <summary>
        /// This overload reads straight from the local SQLite VIEW table and ignores
        /// ViewCacheEnabled and ViewDict.
        /// </summary>
        public List<Objects.CORE.OpView> GetView(Int32[] Ids)
        {
            
            List<Objects.CORE.OpView> result;
            try
            {
                LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger.Log(LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.DataProvider.GetMethod.GetDataFromSQLite);
                // Table<T>() only builds a query. The rows are read when Count() and ToArray() run
                // below.
                var query = SQLiteClient.Database.Table<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.VIEW>();

                // Returning an empty list here keeps the rule that this method never returns null.
                if (query == null)
                {
                    result = new List<Objects.CORE.OpView>();
                    return result;
                }
                // Count() runs its own query over the whole table, just for the log entry. It is
                // not limited to Ids.
                LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger.Log(LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.DataProvider.GetMethod.ResultCount, LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger.Params(query.Count()));
                // The filter is translated into SQL by SQLite-net. ToArray runs it, so only rows
                // whose ID_VIEW is in Ids are materialised.
                var entities = query.Where(q => Ids.Contains(q.ID_VIEW)).Select(q=>q).ToArray();
                // The flags and isolation level are the conversion defaults. The converted list
                // follows the order of the rows read, not the order of Ids.
                result =  Objects.CORE.OpView.ConvertList(entities, this, false, false, null, false, IsolationLevel.ReadUncommitted, 0);
            }
            catch (Exception)
            {
                // Any failure, in the query or in the conversion, is logged and turned into an
                // empty list instead of being thrown. Callers cannot tell an error from "no rows".
                LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger.Log(LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.DataProvider.GetMethod.Exception);
                result = new List<Objects.CORE.OpView>();
            }


           
            return result;
        }

        /// <summary>
        /// Gets the view
        /// </summary>
        /// <param name="Id">The entity Id.</param>
        /// <param name="queryDatabase">if set to <c>true</c> database is queried directly and not cache.</param>
        /// <returns></returns>
        public virtual Objects.CORE.OpView GetView(Int32 Id, bool queryDatabase)
        {
            // FirstOrDefault gives null when the view is not returned by the Ids overload.
            return GetView(new Int32[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// Gets entities by their Ids from database or cache.
        /// </summary>
        /// <param name="Ids">list of entity key Ids.</param>
        /// <param name="queryDatabase">if set to <c>true</c>[query database].</param>
        /// <param name="autoTransaction">if set to <c>true</c>[automatic transaction].</param>
        /// <param name="transactionLevel">The transaction level.</param>
        /// <param name="commandTimeout">The command timeout.</param>
        /// <returns>
        /// Returns the entites from cache.
        /// </returns>
        public virtual List<Objects.CORE.OpView> GetView(Int32[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // The list is never null. It stays empty for a null or empty Ids array.
            List<Objects.CORE.OpView> result = new List<Objects.CORE.OpView>();

            if (Ids != null && Ids.Length != 0)
            {
                // ViewDict is consulted first when caching is on and queryDatabase is false.
                // Otherwise the views are read straight from the local database.
                if (ViewCacheEnabled && !queryDatabase) // this is the main usage of this method, the database should not be touched
                {
                    List<int> missingIds = new List<int>(); // to store the ids which are not available in cache

                    for (int i = 0; i < Ids.Length; i++)
                    {
                        Objects.CORE.OpView current; // try getting from cache

                        // Hits keep the order of Ids, and a cached key listed twice appears twice.
                        if (ViewDict.TryGetValue(Ids[i], out current)) // get from cache and add to list
                        {
                            result.Add(current);
                        }
                        else // if this ID is not in cache add it to ids which are not in cache yet
                        {
                            // Keys not in the cache are collected here and read from the local
                            // database below.
                            missingIds.Add(Ids[i]);
                        }
                    }

                    if (missingIds.Count > 0) // if there are ids missing, get from database and cache them
                    {
                        foreach (Objects.CORE.OpView opView in GetView(missingIds.ToArray()))
                        {
                            ViewDict[opView.IdView] = opView; // cache entity
                            result.Add(opView);
                        }
                    }
                }
                else // the application wants a refresh or the cache is off, so read directly from database
                {
                    return GetView(Ids);
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the entity into database.
        /// </summary>
        /// <param name="toBeSaved">The OpView object containing user modifications.</param>
        /// <returns>
        /// Returns the current Id
        /// </returns>
        public virtual int SaveView(Objects.CORE.OpView toBeSaved)
        {
            try
            {
                // The return value is -1 on every path through this method.
                int pId = -1;
                
                if (ViewCacheEnabled)
                {
                    // Keyed by IdView, so saving again replaces the cached instance. With caching
                    // off, the entity is not kept anywhere by this method.
                    ViewDict[toBeSaved.IdView] = toBeSaved;// cache entity
                }
                return pId;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes a entity from database and cache
        /// </summary>
        /// <param name="toBeDeleted">the entity to delete.</param>
        public virtual void DeleteView(Objects.CORE.OpView toBeDeleted)
        {
            try
            {
                
                if (ViewCacheEnabled)
                {
                    // Removing a key that is not cached is a no-op, so deleting twice does not
                    // throw.
                    ViewDict.Remove(toBeDeleted.IdView);// remove cached entity
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Clears the cache and resets state to prevent Datamodel invalidaton.
        /// </summary>
        public virtual void ClearViewCache()
        {
            // The flag is reset together with the dictionary so that an empty cache is never
            // reported as complete.
            ViewDict.Clear();
            ViewIsFullCache = false;
        }

        #endregion // View

        #region ViewData

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ViewDataIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool ViewDataCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpViewData> ViewData { get; set; }

        #endregion // ViewData

        #region ViewColumn

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ViewColumnIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool ViewColumnCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpViewColumn> ViewColumn { get; set; }

        #endregion // ViewColumn

        #region ViewColumnData

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ViewColumnDataIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool ViewColumnDataCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpViewColumnData> ViewColumnData { get; set; }

        #endregion // ViewColumnData

        #region ViewColumnSource

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ViewColumnSourceIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool ViewColumnSourceCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpViewColumnSource> ViewColumnSource { get; set; }

        public virtual List<Objects.CORE.OpViewColumnSource> GetViewColumnSource(Int32[] Ids)
        {
            
            // Always a new empty list, whatever Ids holds, so callers may modify it freely.
            return new List<Objects.CORE.OpViewColumnSource>();
        }

        #endregion // ViewColumnSource

        #region ViewColumnType

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ViewColumnTypeIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool ViewColumnTypeCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpViewColumnType> ViewColumnType { get; set; }

        public virtual List<Objects.CORE.OpViewColumnType> GetViewColumnType(Int32[] Ids)
        {
            // Always a new empty list, whatever Ids holds.
            return new List<Objects.CORE.OpViewColumnType>();
        }

        #endregion // ViewColumnType

        #region WarrantyContract

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool WarrantyContractIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool WarrantyContractCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpWarrantyContract> WarrantyContract { get; set; }

        #endregion // WarrantyContract

        #region WmbusTransmissionType

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool WmbusTransmissionTypeIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool WmbusTransmissionTypeCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpWmbusTransmissionType> WmbusTransmissionType { get; set; }

        #endregion // WmbusTransmissionType

        #region Work

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool WorkIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool WorkCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpWork> Work { get; set; }

        #endregion // Work

        #region WorkHistory

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool WorkHistoryIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool WorkHistoryCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpWorkHistory> WorkHistory { get; set; }

        #endregion // WorkHistory

        #region WorkHistoryData

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public bool WorkHistoryDataIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool WorkHistoryDataCacheEnabled { get; set; }

        public List<Objects.CORE.OpWorkHistoryData> WorkHistoryData { get; set; }

        #endregion // WorkHistoryData

        #region WorkStatus

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool WorkStatusIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool WorkStatusCacheEnabled { get; set; }

        public virtual List<Objects.CORE.OpWorkStatus> WorkStatus { get; set; }

        #endregion // WorkStatus

        #region WorkType

        /// <summary>
        /// Gets a value indicating wheater the cache contains all entities and are the same as in the database.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is full cache]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool WorkTypeIsFullCache { get; set; }

        /// <summary>
        /// Sets the value indicating, that the cache should be used or the database, if missing.
        /// </summary>
        /// <value>
        /// <c>true</c> if use cache; otherwise, <c>false</c>.
        /// </value>
        public bool WorkTypeCacheEnabled { get; set; }

       
        #endregion // WorkType

    }
}
