using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using SQLite;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.Data.DB;
using System.Data;
using LORROTEC.Suite.Services.Common.Utils;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
    {


        #region DATA_TYPE

        /// <summary>
        /// Returns null when the id has no row. That null is cached as well, see below.
        /// </summary>
        public virtual OpDataType GetDataType(long Id)
        {
            //1- FIRST we check if the required Datatype already exists in the dictionnary
            if (this.DataTypeDict.ContainsKey(Id))
            {
                //If the Datatype already exists into this dictionaty => retreive it from it
                return DataTypeDict[Id];
            }
            else
            {
                //2- Otherwise, in case the required Datatype dosen't exists in the dictionnary, 
                // we will create it using our "internal" method "GetDataType"

                List<OpDataType> dataTypes = GetDataType(new long[] { Id });
                // FirstOrDefault gives null when no row matched the id.
                OpDataType returnedDataType = dataTypes != null ? dataTypes.FirstOrDefault() : null;

                //3- Finally if the Datatype didn't exists we add it to the dictionnary

                if (!this.DataTypeDict.ContainsKey(Id))
                {
                    DataTypeDict.Add(Id, returnedDataType);
                }

                return returnedDataType;

            }

        }

        public virtual List<OpDataType> GetDataType(long[] Ids)
        {

            //1- FIRST we check in the dictionnary if the Datatypes for these Ids are already 
            //stored in the dictionnary

            //* We have to check that the dictionnary has already some Datatypes in it
            if (DataTypeDict != null &&
                DataTypeDict.Keys.Count > 0
                //then we have to check that the dictionnary contains all the identifiers
                && Ids.All(q => DataTypeDict.ContainsKey(q)))
            {
                //The following (LINQ) instruction will filter the dictionnary entries 
                //Keeping only the Datatypes which match the provided identifiers
                return DataTypeDict.Where(q => Ids.Contains(q.Key))
                                   .Select(q => q.Value)
                                   .ToList();
            }
            else
            {

                //2- Otherwise, in case the required Datatypes doesn't exists in the dictionnary, 
                // we will read them from SQLite
                MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

                // 1- Retreive table from SQLite
                var dataTypes = SQLiteClient.Database.Table<DATA_TYPE>();
                // Falls back to an empty list, so callers never receive null from this path.
                if (dataTypes == null)
                {
                    return new List<OpDataType>();
                }
                // Count() here runs its own query over the whole table, so the logged number is
                // the table size, not the number of rows matching Ids.
                MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, args: MobileLogger.Params(dataTypes.Count()));

                //3- Convert SQLite table to Object Table
                List<OpDataType> resultObjectDataType;
                // The filter goes into the SQLite query itself, so only matching rows are read.
                // Ids with no row are simply absent from the result and are not cached by this
                // overload.
                DB_DATA_TYPE[] SQLDataTypeArray = dataTypes.Where(q => Ids.Contains(q.ID_DATA_TYPE)).ToArray();
                resultObjectDataType = OpDataType.ConvertList(SQLDataTypeArray, this, true, false);

                //3- Finally if the Datatype didn't exist in the dictionnary 
                //   Or exists with an old revision then add/update it to the dictionnary
                foreach (var item in resultObjectDataType)
                {
                    if (DataTypeDict != null && DataTypeDict.ContainsKey(item.IdDataType))
                    {
                        // The indexer assignment overwrites an entry, so an id that was cached as
                        // null by the single-id overload gets its real object once a row exists.
                        DataTypeDict[item.IdDataType] = item;
                    }
                    else
                    {
                        DataTypeDict.Add(item.IdDataType, item);
                    }
                }


                return resultObjectDataType;
            }

        }

        public virtual List<OpDataType> GetDataType(long[] Ids, bool queryDatabase, bool loadNavigationProperties = true, bool mergeIntoCache = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Every option, including queryDatabase, is ignored: the cache is still consulted and
            // nothing forces a database read.
            return GetDataType(Ids);
        }

        public virtual void ClearDataTypeCache()
        {
            // A new instance is assigned instead of clearing the old one, so code still holding
            // the previous dictionary keeps its entries. The next lookup of any id reads SQLite
            // again.
            DataTypeDict = new Dictionary<long, OpDataType>();
        }

        #endregion DATA_TYPE



        #region DATA_TYPE_CLASS

        public virtual bool DataTypeClassIsFullCache { get; set; }
        //Flag for active / unactive the cache for the DataTypeClass
        public bool DataTypeClassCacheEnabled { get; set; }

        public virtual List<OpDataTypeClass> DataTypeClass { get; set; }

        /// <summary>
        /// Uses the cache when DataTypeClassCacheEnabled is set, and returns null when the id has
        /// no row.
        /// </summary>
        public virtual OpDataTypeClass GetDataTypeClass(int Id)
        {
            return GetDataTypeClass(Id, false);
        }

        public virtual List<OpDataTypeClass> GetDataTypeClass(int[] Ids)
        {
            return GetDataTypeClass(Ids, false, false, IsolationLevel.ReadUncommitted, 0);
        }

        public virtual OpDataTypeClass GetDataTypeClass(int Id, bool queryDatabase)
        {
            // FirstOrDefault gives null when the id has no row.
            return GetDataTypeClass(new int[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// With caching on and queryDatabase false, hits come first in the order of Ids, followed
        /// by rows loaded from the filter. Duplicate cached ids are returned once per occurrence.
        /// Ids with no row are not cached, so they are queried again on every call. Null or empty
        /// Ids give an empty list.
        /// </summary>
        public virtual List<OpDataTypeClass> GetDataTypeClass(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var tmpCachesTable = new List<OpDataTypeClass>();

            if (Ids != null && Ids.Length > 0)
            {
                // While DataTypeClassCacheEnabled is false, every lookup goes straight to the
                // filter and DataTypeClassDict is neither read nor filled.
                if (DataTypeClassCacheEnabled && !queryDatabase)
                {
                    // 1. Check in cache if not already load full cache - check in dictionnary
                    // Load missing object from database in a second step
                    var nonCachedIds = new List<int>();
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpDataTypeClass item = null;
                        if (DataTypeClassDict.TryGetValue(Ids[i], out item))
                        {
                            tmpCachesTable.Add(item);
                        }
                        else
                        {
                            nonCachedIds.Add(Ids[i]);
                        }
                    }

                    // 2. Fin Missing object from database - insert into the dictionnary
                    if (nonCachedIds.Count > 0)
                    {
                        // merge into cache
                        //1. Get all non cached Data type class from the Database
                        try
                        {
                            foreach (OpDataTypeClass item in GetDataTypeClassFilter(true, false, nonCachedIds.ToArray(), null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                            {
                                // The indexer is used instead of Add, so a row for an id that is
                                // already cached replaces it instead of throwing.
                                DataTypeClassDict[item.IdDataTypeClass] = item;

                                //Add item to the list
                                tmpCachesTable.Add(item);
      
                            }
                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetDataTypeClass", ex });
                            // A bare throw rethrows the original exception with its stack trace
                            // after logging, so callers still see the failure.
                            throw;
                        }
                    }

                }
                else
                {
                    // 2. Goze direct sur la base de données
                    try
                    {
                        // This path returns the filter result as is and does not merge it into
                        // DataTypeClassDict, even when caching is enabled.
                        return GetDataTypeClassFilter(true, false, Ids, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetDataTypeClass", ex });
                        throw;
                    }
                }
            }

            // Renvoi des résultats
            return tmpCachesTable;

        }

        #endregion DATA_TYPE_CLASS



        #region DATA_TYPE_FORMAT

        public virtual bool DataTypeFormatIsFullCache { get; set; }
        //Flag for active / unactive the cache for the DataTypeFormat
        public bool DataTypeFormatCacheEnabled { get; set; }

        public virtual List<OpDataTypeFormat> DataTypeFormat { get; set; }

        /// <summary>
        /// Uses the cache when DataTypeFormatCacheEnabled is set, and returns null when the id has
        /// no row.
        /// </summary>
        public virtual OpDataTypeFormat GetDataTypeFormat(int Id)
        {
            return GetDataTypeFormat(Id, false);
        }

        public virtual List<OpDataTypeFormat> GetDataTypeFormat(int[] Ids)
        {
            return GetDataTypeFormat(Ids, false, false, IsolationLevel.ReadUncommitted, 0);
        }

        public virtual OpDataTypeFormat GetDataTypeFormat(int Id, bool queryDatabase)
        {
            return GetDataTypeFormat(new int[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// Same rules as GetDataTypeClass: cached hits first in the order of Ids, then missing rows
        /// from the filter merged into DataTypeFormatDict. A direct query does not touch the cache.
        /// Null or empty Ids give an empty list.
        /// </summary>
        public virtual List<OpDataTypeFormat> GetDataTypeFormat(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var tmpCachesTable = new List<OpDataTypeFormat>();

            if (Ids != null && Ids.Length > 0)
            {
                if (DataTypeFormatCacheEnabled && !queryDatabase)
                {
                    // 1. Check in cache if not already load full cache - check in dictionnary
                    // Load missing object from database in a second step
                    var nonCachedIds = new List<int>();
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpDataTypeFormat item = null;
                        if (DataTypeFormatDict.TryGetValue(Ids[i], out item))
                        {
                            tmpCachesTable.Add(item);
                        }
                        else
                        {
                            nonCachedIds.Add(Ids[i]);
                        }
                    }

                    // 2. Fin Missing object from database - insert into the dictionnary
                    if (nonCachedIds.Count > 0)
                    {
                        // merge into cache
                        //1. Get all non cached Data type format from the Database
                        try
                        {
                            foreach (OpDataTypeFormat item in GetDataTypeFormatFilter(true, false, nonCachedIds.ToArray(), null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                            {
                                // Overwrites instead of Add, so a repeated id from the filter does
                                // not throw.
                                DataTypeFormatDict[item.IdDataTypeFormat] = item;

                                //Add item to the list
                                tmpCachesTable.Add(item);

                            }
                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetDataTypeFormat", ex });
                            throw;
                        }
                    }

                }
                else
                {
                    // 2. Goze direct sur la base de données
                    try
                    {
                        // The result is not merged into DataTypeFormatDict.
                        return GetDataTypeFormatFilter(true, false, Ids, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetDataTypeFormat", ex });
                        throw;
                    }
                }
            }

            // Renvoi des résultats
            return tmpCachesTable;

        }

        #endregion DATA_TYPE_FORMAT



        #region DATA_TYPE_GROUP

        public virtual bool DataTypeGroupIsFullCache { get; set; }
        //Flag for active / unactive the cache for the DataTypeGroup
        public bool DataTypeGroupCacheEnabled { get; set; }

        public virtual List<OpDataTypeGroup> DataTypeGroup { get; set; }

        public virtual List<OpDataTypeGroup> GetAllDataTypeGroup()
        {

            // This is logged on every call, including calls answered from the in-memory list.
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            // An empty list counts as not loaded, so if the table has no rows, every call reads
            // SQLite again.
            if (DataTypeGroup != null &&
                DataTypeGroup.Count > 0)
            {
                // The stored list itself is returned, so a caller that changes it changes what
                // later callers get.
                return DataTypeGroup;
            }

            // 1- Retreive tables from SQLite

            var dataTypeGroup = SQLiteClient.Database.Table<DATA_TYPE_GROUP>();
            if (dataTypeGroup == null)
            {
                return new List<OpDataTypeGroup>();
            }
            // Count() runs a separate COUNT query before the rows are read.
            MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, args: MobileLogger.Params(dataTypeGroup.Count()));

            //3- Convert SQLite table to Object Table
            List<OpDataTypeGroup> resultObject;
            DB_DATA_TYPE_GROUP[] SQLTableArray = dataTypeGroup.Select(q => q).ToArray();
            // Only the DataTypeGroup list is filled here. DataTypeGroupDict is left untouched, so
            // GetDataTypeGroup does not benefit from this load.
            DataTypeGroup = resultObject = OpDataTypeGroup.ConvertList(SQLTableArray, this);

            return DataTypeGroup;
        }

        /// <summary>
        /// Uses the cache when DataTypeGroupCacheEnabled is set, and returns null when the id has
        /// no row.
        /// </summary>
        public virtual OpDataTypeGroup GetDataTypeGroup(int Id)
        {
            return GetDataTypeGroup(Id, false);
        }

        public virtual List<OpDataTypeGroup> GetDataTypeGroup(int[] Ids)
        {
            return GetDataTypeGroup(Ids, false);
        }

        public virtual OpDataTypeGroup GetDataTypeGroup(int Id, bool queryDatabase)
        {
            return GetDataTypeGroup(new int[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// Same rules as GetDataTypeClass: with caching on and queryDatabase false, hits come
        /// first, then missing ids from the filter, merged into DataTypeGroupDict. Otherwise the
        /// filter result is returned uncached. Null or empty Ids give an empty list.
        /// </summary>
        public virtual List<OpDataTypeGroup> GetDataTypeGroup(int[] Ids, bool queryDatabase)
        {
            var tmpCachesTable = new List<OpDataTypeGroup>();

            if (Ids != null && Ids.Length > 0)
            {
                if (DataTypeGroupCacheEnabled && !queryDatabase)
                {
                    // 1. Check in cache if not already load full cache - check in dictionnary
                    // Load missing object from database in a second step
                    var nonCachedIds = new List<int>();
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpDataTypeGroup item = null;
                        if (DataTypeGroupDict.TryGetValue(Ids[i], out item))
                        {
                            tmpCachesTable.Add(item);
                        }
                        else
                        {
                            nonCachedIds.Add(Ids[i]);
                        }
                    }

                    // 2. Fin Missing object from database - insert into the dictionnary
                    if (nonCachedIds.Count > 0)
                    {
                        // merge into cache
                        //1. Get all non cached Data type group from the Database
                        try
                        {
                            foreach (OpDataTypeGroup item in GetDataTypeGroupFilter(true, true, false, nonCachedIds.ToArray(), null, null, null, null, null, null, true, IsolationLevel.ReadUncommitted, 0))
                            {
                                // Overwrites instead of Add, so a repeated id does not throw.
                                DataTypeGroupDict[item.IdDataTypeGroup] = item;

                                //Add item to the list
                                tmpCachesTable.Add(item);

                            }
                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetDataTypeGroup", ex });
                            throw;
                        }
                    }

                }
                else
                {
                    // 2. Goze direct sur la base de données
                    try
                    {
                        // The result is not merged into DataTypeGroupDict.
                        return GetDataTypeGroupFilter(true, true, false, Ids, null, null, null, null, null, null, true, IsolationLevel.ReadUncommitted, 0);
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetDataTypeGroup", ex });
                        throw;
                    }
                }
            }

            // Renvoi des résultats
            return tmpCachesTable;
        }

        #endregion DATA_TYPE_GROUP



        #region DATA_TYPE_GROUP_TYPE

        public virtual bool DataTypeGroupTypeIsFullCache { get; set; }
        //Flag for active / unactive the cache for the DataTypeGroupType
        public bool DataTypeGroupTypeCacheEnabled { get; set; }

        public virtual List<OpDataTypeGroupType> DataTypeGroupType { get; set; }

        /// <summary>
        /// Uses the cache when DataTypeGroupTypeCacheEnabled is set, and returns null when the id
        /// has no row.
        /// </summary>
        public virtual OpDataTypeGroupType GetDataTypeGroupType(int Id)
        {
            return GetDataTypeGroupType(Id, false);
        }

        public virtual List<OpDataTypeGroupType> GetDataTypeGroupType(int[] Ids)
        {
            return GetDataTypeGroupType(Ids, false);
        }

        public virtual OpDataTypeGroupType GetDataTypeGroupType(int Id, bool queryDatabase)
        {
            return GetDataTypeGroupType(new int[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// Same rules as GetDataTypeClass, with DataTypeGroupTypeDict as the cache. Ids with no row
        /// are not cached and are queried again on each call.
        /// </summary>
        public virtual List<OpDataTypeGroupType> GetDataTypeGroupType(int[] Ids, bool queryDatabase)
        {
            var tmpCachesTable = new List<OpDataTypeGroupType>();

            if (Ids != null && Ids.Length > 0)
            {
                if (DataTypeGroupTypeCacheEnabled && !queryDatabase)
                {
                    // 1. Check in cache if not already load full cache - check in dictionnary
                    // Load missing object from database in a second step
                    var nonCachedIds = new List<int>();
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpDataTypeGroupType item = null;
                        if (DataTypeGroupTypeDict.TryGetValue(Ids[i], out item))
                        {
                            tmpCachesTable.Add(item);
                        }
                        else
                        {
                            nonCachedIds.Add(Ids[i]);
                        }
                    }

                    // 2. Fin Missing object from database - insert into the dictionnary
                    if (nonCachedIds.Count > 0)
                    {
                        // merge into cache
                        //1. Get all non cached Data type group type from the Database
                        try
                        {
                            foreach (OpDataTypeGroupType item in GetDataTypeGroupTypeFilter(true, false, nonCachedIds.ToArray(), null, null, null, null, true, IsolationLevel.ReadUncommitted, 0))
                            {
                                // Overwrites instead of Add, so a repeated id does not throw.
                                DataTypeGroupTypeDict[item.IdDataTypeGroupType] = item;

                                //Add item to the list
                                tmpCachesTable.Add(item);

                            }
                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetDataTypeGroupType", ex });
                            throw;
                        }
                    }

                }
                else
                {
                    // 2. Goze direct sur la base de données
                    try
                    {
                        // The result is not merged into DataTypeGroupTypeDict.
                        return GetDataTypeGroupTypeFilter(true, false, Ids, null, null, null, null, true, IsolationLevel.ReadUncommitted, 0);
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetDataTypeGroupType", ex });
                        throw;
                    }
                }
            }

            // Renvoi des résultats
            return tmpCachesTable;
        }

        #endregion DATA_TYPE_GROUP_TYPE



        #region DATA_TRANSFER

        public virtual bool DataTransferIsFullCache { get; set; }
        //Flag for active / unactive the cache for the DataTransfer
        public bool DataTransferCacheEnabled { get; set; }

        public virtual List<OpDataTransfer> DataTransfer { get; set; }

        #endregion DATA_TRANSFER



        #region DAYLIGHT_SAVING_TIME

        public virtual bool DaylightSavingTimeIsFullCache { get; set; }
        //Flag for active / unactive the cache for the DaylightSavingTime
        public bool DaylightSavingTimeCacheEnabled { get; set; }

        public virtual List<OpDaylightSavingTime> DaylightSavingTime { get; set; }

        #endregion DAYLIGHT_SAVING_TIME



        #region DELIVERY

        public virtual bool DeliveryIsFullCache { get; set; }
        //Flag for active / unactive the cache for the Delivery
        public bool DeliveryCacheEnabled { get; set; }

        public virtual List<OpDelivery> Delivery { get; set; }

        #endregion DELIVERY



        #region DEPOSITORY_ELEMENT

        public virtual bool DepositoryElementIsFullCache { get; set; }
        //Flag for active / unactive the cache for the DepositoryElement
        public bool DepositoryElementCacheEnabled { get; set; }

        public virtual List<OpDepositoryElement> DepositoryElement { get; set; }

        #endregion

    }
}
