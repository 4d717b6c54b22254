using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using SQLite;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Xamarin.Forms;
using LORROTEC.Suite.Common.Enums;
using System.Net.Sockets;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.UI.Business.Components;
using LORROTEC.Suite.UI.Mobile.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Components.Custom;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    #region LORROTECDataProvider

    public partial class MobileDataProvider : LORROTEC.Suite.UI.Business.Objects.Util.IMobileDataProvider, LORROTEC.Suite.UI.Business.Objects.IDataProvider
    {
        #region Mapping

        /// <summary>
        /// This function gets the mapping for a given Ids
        /// </summary>
        public virtual List<OpMapping> GetMapping(long[] Ids, bool queryDatabase,
            bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            //check if there are Ids then continue otherwise return an empty mapping
            List<OpMapping> ret = new List<OpMapping>();
            // A null or empty id array returns an empty list without touching the cache or the
            // database.
            if (Ids != null && Ids.Length > 0)
            {
                // Cache path: ids found in MappingDict come from memory, and only the misses are
                // queried in one batch. Setting queryDatabase, or disabling the cache, always goes
                // to the database and leaves the cache untouched.
                if (this.MappingCacheEnabled && !queryDatabase)
                {
                    //Start a new list to hold nonexisting Ids
                    List<long> findList = new List<long>();

                    // On the cache path, the result holds cached hits first and database hits
                    // after them, so its order can differ from the order of Ids. A duplicated id
                    // that is cached appears once per occurrence.
                    OpMapping ret1;

                    //loop on Ids, try to find it, if not add it to the new list 
                    for (int i = 0; i < Ids.Length; i++)
                        if (this.MappingDict.TryGetValue(Ids[i], out ret1))
                            ret.Add(ret1);
                        else
                            findList.Add(Ids[i]);

                    //check new list for any ids, if any then query DataBase
                    if (findList.Count > 0)
                    {
                        try
                        {
                            // Misses are written into MappingDict as they are read, so later calls
                            // find them in memory. Ids with no row are not cached and are queried
                            // again on every call.
                            foreach (var map in this.GetMappingFilter(true,
                                false, findList.ToArray(), null, null, null,
                                null, null, null, null, autoTransaction,
                                transactionLevel, commandTimeout))
                            {
                                // Indexer assignment instead of Add, so an id already present is
                                // overwritten rather than throwing on a duplicate key.
                                this.MappingDict[map.IdMapping] = map;
                                ret.Add(map);
                            }
                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                                "imrse_GetMapping", ex);
                            // The error is logged under the label shown and then rethrown
                            // unchanged, so callers still see the original exception.
                            throw;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // The list comes straight from GetMappingFilter, with no copy and no cache
                        // update.
                        return this.GetMappingFilter(true, false, Ids, null, null,
                        null, null, null, null, null, autoTransaction,
                        transactionLevel, commandTimeout);
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                            "imrse_GetMapping", ex);
                        throw;
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// this function save a given mapping
        /// </summary>
        /// <returns>Returns the saved record Id</returns>
        public virtual long SaveMapping(OpMapping toBeSaved)
        {
            try
            {
                MAPPING mappingSQLite = new MAPPING(new Data.DB.DB_MAPPING(toBeSaved));
                // Only an id of 0 is treated as "new". Any other id, negative or positive, is
                // written as given and replaces an existing row with the same key.
                if (mappingSQLite.ID_MAPPING == 0)
                {
                    try
                    {
                        // New mappings get ids below the current minimum, so ids created on the
                        // device are negative and never collide with positive ids. Example: if the
                        // lowest id is -4, the new record gets -5. If the lowest id is 3, it gets
                        // 2, so the result is negative only when the minimum is already at or
                        // below 0.
                        int minID = this.SQLiteClient.Database.CreateCommand("Select MIN(ID_MAPPING) FROM MAPPING").ExecuteScalar<int>();
                        mappingSQLite.ID_MAPPING = minID - 1;
                    }
                    catch (NullReferenceException)
                    {
                        // MIN over an empty table returns NULL, and reading it as an int fails
                        // with a NullReferenceException here. The first locally created mapping
                        // therefore gets -1.
                        mappingSQLite.ID_MAPPING = -1;
                    }
                }
                // InsertOrReplace overwrites a row with the same primary key instead of failing on
                // a duplicate. This makes saving an existing mapping and saving a new one the same
                // call.
                this.SQLiteClient.Database.InsertOrReplace(mappingSQLite);
                // The cache is keyed by toBeSaved.IdMapping, not by the id just assigned to
                // mappingSQLite. For a new record that key is the id toBeSaved carried in, which
                // can be 0, while the row is stored under the negative id.
                if (this.MappingCacheEnabled)
                {
                    //Update mapping in Mapping Dictionary
                    this.MappingDict[toBeSaved.IdMapping] = toBeSaved;
                }
                // Returns the id actually stored, which for a new record is the assigned negative
                // id and not the id of toBeSaved.
                return mappingSQLite.ID_MAPPING;
            }
            catch (Exception ex)
            {
                LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                    "imrse_SaveMapping", ex);
                throw;
            }
        }

        /// <summary>
        /// this function delete mapping
        /// </summary>
        public virtual void DeleteMapping(OpMapping toBeDeleted)
        {
            try
            {
                MAPPING mappingSQLite = new MAPPING(new Data.DB.DB_MAPPING(toBeDeleted));
                // Delete matches the row by primary key, so only the id of toBeDeleted matters
                // here.
                this.SQLiteClient.Database.Delete(mappingSQLite);
                // The cache entry is removed only after the database delete succeeds. If the
                // delete throws, the cache still holds the mapping.
                if (this.MappingCacheEnabled)
                    this.MappingDict.Remove(toBeDeleted.IdMapping);
            }
            catch (Exception ex)
            {
                LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                    "imrse_DelMapping", ex);
                throw;
            }
        }

        /// <summary>
        /// This method clears the mapping dictionary (cache)
        /// </summary>
        public virtual void ClearMappingCache()
        {

            #region Cache Data Updates

            // The null check allows clearing before the dictionary exists.
            if (this.MappingDict != null)
                this.MappingDict.Clear();

            // Resetting this flag marks the cache as incomplete, so it is no longer treated as
            // holding every mapping.
            this.MappingIsFullCache = false;

            #endregion
        }

        public virtual bool MessageIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool MessageCacheEnabled { get; set; }

        public virtual List<OpMessage> Message
        {
            get;
            set;
        }

        public virtual bool MessageDataIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool MessageDataCacheEnabled { get; set; }

        public virtual List<OpMessageData> MessageData
        {
            get;
            set;
        }

        public virtual bool MeterIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool MeterCacheEnabled { get; set; }

        public virtual List<OpMeter> Meter
        {
            get;
            set;
        }

        /// <summary>
        /// This function gets a record for a given Id from the Meter table
        /// queryDatabase caller should always use the other overloading, this param is for internal use only
        /// </summary>
        public virtual OpMeter GetMeter(long Id)
        {
            // Calls the overload with queryDatabase false, so the cache is used whenever it is
            // enabled.
            return this.GetMeter(Id, false);
        }

        /// <summary>
        /// This function gets Meter for a given Ids
        /// queryDatabase caller should always use the other overloading, this param is for internal use only
        /// </summary>
        public virtual List<OpMeter> GetMeter(long[] Ids)
        {
            return this.GetMeter(Ids, false);
        }

        /// <summary>
        /// This function gets a record for a given Id from the Meter table
        /// queryDatabase indicate whither to query database or not
        /// </summary>
        public virtual OpMeter GetMeter(long Id, bool queryDatabase)
        {
            // Returns null when no record exists for the id.
            return this.GetMeter(new long[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// this function save a given Meter and return a long Id for the saved record
        /// </summary>
        /// <returns>Returns the saved record Id</returns>
        public virtual long SaveMeter(OpMeter toBeSaved)
        {
            try
            {
                METER meterSQLite = new METER(new Data.DB.DB_METER(toBeSaved));
                if (toBeSaved.IdMeter == 0)
                {
                    // New meters take their id from MappingComponent for the Meter reference type,
                    // not from a MIN query on this table. Any id other than 0 is saved as given.
                    meterSQLite.ID_METER = (long)MappingComponent.GetMinIDByReferenceType(this, LORROTEC.Suite.Common.Enums.ReferenceType.Meter);
                }
                // InsertOrReplace overwrites any meter with the same primary key. The meter cache
                // is not updated here, although DeleteMeter removes entries from it.
                this.SQLiteClient.Database.InsertOrReplace(meterSQLite);

                // Returns the id the row was stored under, which for a new meter is the id
                // assigned above.
                return meterSQLite.ID_METER;
            }
            catch (Exception ex)
            {
                LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                    "SaveMeter", ex);
                throw;
            }
        }

        /// <summary>
        /// this function delete an Meter
        /// </summary>
        public virtual void DeleteMeter(OpMeter toBeDeleted)
        {
            try
            {
                METER meterSQLite = new METER(new Data.DB.DB_METER(toBeDeleted));
                this.SQLiteClient.Database.Delete(meterSQLite);

                // The entry is removed only after the row delete succeeds.
                if (this.MeterCacheEnabled)
                    this.MeterDict.Remove(toBeDeleted.IdMeter);

            }
            catch (Exception ex)
            {
                LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                    "DeleteMeter", ex);
                throw;
            }
        }

        public virtual bool MeterTypeIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool MeterTypeCacheEnabled { get; set; }

        public virtual List<OpMeterType> MeterType
        {
            get;
            set;
        }

        /// <summary>
        /// This function gets a record for a given Id from the MeterType table
        /// queryDatabase caller should always use the other overloading, this param is for internal use only
        /// </summary>
        public virtual OpMeterType GetMeterType(int Id)
        {
            return this.GetMeterType(Id, false);
        }

        /// <summary>
        /// This function gets MeterType for a given Ids
        /// queryDatabase caller should always use the other overloading, this param is for internal use only
        /// </summary>
        public virtual List<OpMeterType> GetMeterType(int[] Ids)
        {
            return this.GetMeterType(Ids, false);
        }

        /// <summary>
        /// This function gets a record for a given Id from the MeterType table
        /// queryDatabase indicate whither to query database or not
        /// </summary>
        public virtual OpMeterType GetMeterType(int Id, bool queryDatabase)
        {
            // Returns null when the id is not found.
            return this.GetMeterType(new int[] { Id }, queryDatabase).FirstOrDefault();
        }

        public virtual List<OpMeterType> GetMeterType(int[] Ids, bool queryDatabase,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            //check if there are Ids then continue otherwise return an empty mapping
            List<OpMeterType> ret = new List<OpMeterType>();
            if (Ids != null && Ids.Length > 0)
            {
                // Same pattern as GetMapping. Cached hits are returned first, then misses are
                // fetched in one batch and added to MeterTypeDict.
                if (this.MeterTypeCacheEnabled && !queryDatabase)
                {
                    //Start a new list to hold nonexisting Ids
                    List<int> findList = new List<int>();

                    OpMeterType ret1;

                    //loop on Ids, try to find it, if not add it to the new list 
                    for (int i = 0; i < Ids.Length; i++)
                        if (this.MeterTypeDict.TryGetValue(Ids[i], out ret1))
                            ret.Add(ret1);
                        else
                            findList.Add(Ids[i]);

                    //check new list for any ids, if any then query DataBase
                    if (findList.Count > 0)
                    {
                        try
                        {
                            foreach (var retFromDB in this.GetMeterTypeFilter(true,
                                false, findList.ToArray(), null, null, null,
                                null, null, autoTransaction, transactionLevel,
                                commandTimeout))
                            {
                                // Indexer assignment, so a repeated id overwrites instead of
                                // throwing.
                                this.MeterTypeDict[retFromDB.IdMeterType] = retFromDB;
                                ret.Add(retFromDB);
                            }
                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                                "imrse_GetMeterType", ex);
                            throw;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Ids.ToArray() copies the array before passing it on. The mapping and
                        // class variants pass the caller's array directly.
                        return this.GetMeterTypeFilter(true, false, Ids.ToArray(), null, null,
                            null, null, null, autoTransaction, transactionLevel,
                            commandTimeout);
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                            "imrse_GetMeterType", ex);
                        throw;
                    }
                }
            }

            return ret;
        }

        public virtual bool MeterTypeClassIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool MeterTypeClassCacheEnabled { get; set; }

        public virtual List<OpMeterTypeClass> MeterTypeClass
        {
            get;
            set;
        }

        /// <summary>
        /// This function gets a record for a given Id from the MeterTypeClass table
        /// queryDatabase caller should always use the other overloading, this param is for internal use only
        /// </summary>
        public virtual OpMeterTypeClass GetMeterTypeClass(int Id)
        {
            return this.GetMeterTypeClass(Id, false);
        }

        /// <summary>
        /// This function gets MeterTypeClass for a given Ids
        /// queryDatabase caller should always use the other overloading, this param is for internal use only
        /// </summary>
        public virtual List<OpMeterTypeClass> GetMeterTypeClass(int[] Ids)
        {
            return this.GetMeterTypeClass(Ids, false);
        }

        /// <summary>
        /// This function gets a record for a given Id from the MeterTypeClass table
        /// queryDatabase indicate whither to query database or not
        /// </summary>
        public virtual OpMeterTypeClass GetMeterTypeClass(int Id, bool queryDatabase)
        {
            // Returns null when the id is not found.
            return this.GetMeterTypeClass(new int[] { Id }, queryDatabase).FirstOrDefault();
        }


        /// <summary>
        /// This function gets a record for a given Id from the MeterTypeClass table
        /// queryDatabase indicate whither to query database or not
        /// </summary>
        public virtual List<OpMeterTypeClass> GetMeterTypeClass(int[] Ids, bool queryDatabase,
            bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            //check if there are Ids then continue otherwise return an empty mapping
            List<OpMeterTypeClass> ret = new List<OpMeterTypeClass>();
            // A null or empty id array returns an empty list.
            if (Ids != null && Ids.Length > 0)
            {
                // Same cache pattern as GetMeterType. Note that autoTransaction defaults to true
                // here, while the other lookups default to false.
                if (this.MeterTypeClassCacheEnabled && !queryDatabase)
                {
                    //Start a new list to hold nonexisting Ids
                    List<int> findList = new List<int>();

                    OpMeterTypeClass ret1;

                    //loop on Ids, try to find it, if not add it to the new list 
                    for (int i = 0; i < Ids.Length; i++)
                        if (this.MeterTypeClassDict.TryGetValue(Ids[i], out ret1))
                            ret.Add(ret1);
                        else
                            findList.Add(Ids[i]);

                    //check new list for any ids, if any then query DataBase
                    if (findList.Count > 0)
                    {
                        try
                        {
                            foreach (var retFromDB in this.GetMeterTypeClassFilter(true,
                                false, findList.ToArray(), null, null,
                                null, null, autoTransaction, transactionLevel,
                                commandTimeout))
                            {
                                // Misses found in the database are stored in MeterTypeClassDict
                                // for later calls.
                                this.MeterTypeClassDict[retFromDB.IdMeterTypeClass] = retFromDB;
                                ret.Add(retFromDB);
                            }
                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                                "imrse_GetMeterTypeClass", ex);
                            throw;
                        }
                    }
                }
                else
                {
                    try
                    {
                        return this.GetMeterTypeClassFilter(true, false, Ids, null,
                            null, null, null, autoTransaction, transactionLevel,
                            commandTimeout);
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure,
                            "imrse_GetMeterTypeClass", ex);
                        throw;
                    }
                }
            }

            return ret;
        }

        public bool MeterTypeClassDataIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool MeterTypeClassDataCacheEnabled { get; set; }

        #region MeterTypeClassData

        public List<OpMeterTypeClassData> MeterTypeClassData
        {
            get;
            set;
        }

        #endregion MeterTypeClassData

        public virtual bool MeterTypeDataIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool MeterTypeDataCacheEnabled { get; set; }

        public virtual List<OpMeterTypeData> MeterTypeData
        {
            get;
            set;
        }

        public virtual bool MeterTypeGroupIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool MeterTypeGroupCacheEnabled { get; set; }

        public virtual List<OpMeterTypeGroup> MeterTypeGroup
        {
            get;
            set;
        }

        public virtual bool MobileNetworkCodeIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool MobileNetworkCodeCacheEnabled { get; set; }

        public virtual List<OpMobileNetworkCode> MobileNetworkCode
        {
            get;
            set;
        }

        public virtual bool ModuleIsFullCache
        {
            get;
            set;
        }

        /// <summary>
        /// Get caching status
        /// </summary>
        public bool ModuleCacheEnabled { get; set; }

        public virtual List<OpModule> Module
        {
            get;
            set;
        }

        /// <summary>
        /// This function gets a record for a given Id from the Module table
        /// </summary>
        public virtual OpModule GetModule(int Id)
        {
            // Returns null when no module matches the id.
            return GetModule(new int[] { Id }).FirstOrDefault();
        }

        /// <summary>
        /// This function gets Module for a given Ids
        /// </summary>
        public virtual List<OpModule> GetModule(int[] Ids)
        {
            try
            {
                // Modules are always read from SQLite. ModuleCacheEnabled and Module are not
                // consulted.
                MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
                var Module = this.SQLiteClient.Database.Table<MODULE>();
                if (Module==null)
                {
                    return new List<OpModule>();
                }
                // Count() runs a separate query over the whole table, so the logged number is the
                // table size, not the number of matches.
                MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, MobileLogger.Params(Module.Count()));
                // The id filter is applied to the table query. An Ids array that is null, or
                // contains no stored ids, ends up as an empty list through the catch below or
                // through the filter.
                return OpModule.ConvertList(Module.Where(q => Ids.Contains(q.ID_MODULE)).Select(q => q).ToArray(), this);
            }
            catch
            {
                // Every failure is logged and turned into an empty list, so callers cannot tell an
                // error apart from "no modules".
                MobileLogger.Log(EventID.DataProvider.GetMethod.Exception);
                return new List<OpModule>();
            }
        }

        #endregion Mapping
    }

    #endregion LORROTECDataProvider
}
