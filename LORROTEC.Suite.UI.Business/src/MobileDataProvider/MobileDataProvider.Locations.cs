using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.Common;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.UI.Mobile.Common;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    /// <summary>
    /// Mobile DLSC Data Provider
    /// </summary>
    public partial class MobileDataProvider : IMobileDataProvider
    {
        #region LOCATION

        /// <summary>
        /// A collection of OpLocation objects - Entire Table
        /// </summary>
        public virtual bool LocationIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocation objects - Entire Table
        /// </summary>
        public virtual bool LocationCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocation objects - Entire Table
        /// </summary>
        public virtual List<OpLocation> Location { get; set; }

        /// <summary>
        /// Gets the object from the repository associated with the Id specified
        /// </summary>
        /// <param name="Id"></param>
        public virtual OpLocation GetLocation(long Id)
        {
            // The cached path is used by default. Null is returned when no location matches Id.
            return GetLocation(Id, false);
        }

        /// <summary>
        /// Returns all OpLocation objects specified by the array of Ids
        /// </summary>
        /// <param name="Ids"></param>
        public virtual List<OpLocation> GetLocation(long[] Ids)
        {
            return
                GetLocation(Ids, false, true, true, false, IsolationLevel.ReadUncommitted, 0, true, false);
        }

        /// <summary>
        /// Gets the object from the repository associated with the Id specified
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="queryDatabase"></param>
        public virtual OpLocation GetLocation(long Id, bool queryDatabase)
        {
            // FirstOrDefault gives null when nothing matches the single Id.
            return
                GetLocation(new[] { Id }, queryDatabase, true, true, false, IsolationLevel.ReadUncommitted, 0, true, false).FirstOrDefault();
        }
        #endregion

        #region LOCATION CONSUMER HISTORY

        /// <summary>
        /// A collection of OpLocationConsumerHistory objects - Entire Table
        /// </summary>
        public virtual bool LocationConsumerHistoryIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationConsumerHistory objects - Entire Table
        /// </summary>
        public bool LocationConsumerHistoryCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationConsumerHistory objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationConsumerHistory> LocationConsumerHistory { get; set; }
        #endregion

        #region LOCATION DETAILS

        /// <summary>
        /// A collection of OpLocationDetails objects - Entire Table
        /// </summary>
        public virtual bool LocationDetailsIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationDetails objects - Entire Table
        /// </summary>
        public bool LocationDetailsCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationDetails objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationDetails> LocationDetails { get; set; }
        #endregion

        #region LOCATION EQUIPMENT

        /// <summary>
        /// A collection of OpLocationEquipment objects - Entire Table
        /// </summary>
        public virtual bool LocationEquipmentIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationEquipment objects - Entire Table
        /// </summary>
        public bool LocationEquipmentCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationEquipment objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationEquipment> LocationEquipment { get; set; }

        /// <summary>
        /// Gets the object from the repository associated with the Id specified
        /// </summary>
        /// <param name="Id"></param>
        public virtual OpLocationEquipment GetLocationEquipment(long Id)
        {
            return GetLocationEquipment(Id, false);
        }

        /// <summary>
        /// Returns all OpLocationEquipment objects specified by the array of Ids
        /// </summary>
        /// <param name="Ids"></param>
        public virtual List<OpLocationEquipment> GetLocationEquipment(long[] Ids)
        {
            try
            {
                // Each Id is queried in turn and the results are joined in the order of Ids. A null
                // array throws before the call is made.
                return Ids.SelectMany(id => DBCollectorClient.OpxGetLocationEquipment(id, true) ?? new List<OpLocationEquipment>()).ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  Gets the object from the repository associated with the Id specified, overload with option to specify get full Db or local cache.
        /// </summary>
        /// <param name="Id"></param>
        public virtual OpLocationEquipment GetLocationEquipment(long Id, bool queryDatabase)
        {
            // Only the local path (queryDatabase false) does a lookup. With queryDatabase true the
            // method always returns null without reading anything.
            if (queryDatabase == false)
            {
                var objResult = GetLocationEquipmentFilter(false, false, false, new[] { Id },
                    null, null, null, null, null, null, null,
                    true, IsolationLevel.ReadUncommitted, 0, false);

                // An empty or null filter result gives null, never an empty object.
                if (objResult != null && objResult.Count > 0)
                {
                    return objResult.FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }
            // This is reached only when queryDatabase is true, so that case always gives null.
            return null;
        }

        /// <summary>
        /// Deletes the specified object within the repository
        /// </summary>
        /// <param name="toBeDeleted"></param>
        public virtual void DeleteLocationEquipment(OpLocationEquipment toBeDeleted)
        {
            // SQLite-net deletes by primary key, so only IdLocationEquipment counts and the rest
            // of the object is ignored. A null toBeDeleted throws before the database is touched.
            this.SQLiteClient.Database.Delete<LOCATION_EQUIPMENT>(toBeDeleted.IdLocationEquipment);
        }
        #endregion

        #region LOCATION HIERARCHY

        /// <summary>
        /// A collection of OpLocationHierarchy objects - Entire Table
        /// </summary>
        public virtual bool LocationHierarchyIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationHierarchy objects - Entire Table
        /// </summary>
        public bool LocationHierarchyCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationHierarchy objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationHierarchy> LocationHierarchy { get; set; }
        #endregion

        #region LOCATION SEAL

        /// <summary>
        /// A collection of OpLocationSeal objects - Entire Table
        /// </summary>
        public virtual bool LocationSealIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationSeal objects - Entire Table
        /// </summary>
        public bool LocationSealCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationSeal objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationSeal> LocationSeal { get; set; }
        #endregion      

        #region LOCATION STATE HISTORY
        /// <summary>
        /// A collection of OpLocationStateHistory objects - Entire Table
        /// </summary>
        public virtual bool LocationStateHistoryIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationStateHistory objects - Entire Table
        /// </summary>
        public bool LocationStateHistoryCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationStateHistory objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationStateHistory> LocationStateHistory { get; set; }
        #endregion

        #region LOCATION STATE TYPE

        /// <summary>
        /// A collection of OpLocationStateType objects - Entire Table
        /// </summary>
        public virtual bool LocationStateTypeIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationStateType objects - Entire Table
        /// </summary>
        public bool LocationStateTypeCacheEnabled { get; set; }
        
        /// <summary>
        /// A collection of OpLocationStateType objects - Entire Table
        /// </summary>
        public virtual List<OpLocationStateType> LocationStateType { get; set; }

        /// <summary>
        /// Gets the object from the repository associated with the Id specified
        /// </summary>
        /// <param name="Id"></param>
        public virtual OpLocationStateType GetLocationStateType(int Id)
        {
            // Defaults to the cache-aware path, and that path reads the cache only when
            // LocationStateTypeCacheEnabled is set.
            return GetLocationStateType(Id, queryDatabase: false);
        }

        /// <summary>
        /// Returns all OpLocationStateType objects specified by the array of Ids
        /// </summary>
        /// <param name="Ids"></param>
        public virtual List<OpLocationStateType> GetLocationStateType(int[] Ids)
        {
            return GetLocationStateType(Ids: Ids, queryDatabase: false, autoTransaction: false, transactionLevel: IsolationLevel.ReadUncommitted, commandTimeout: 0);
        }

        /// <summary>
        ///  Gets the object from the repository associated with the Id specified, overload with option to specify get full Db or local cache.
        /// </summary>
        /// <param name="Id"></param>
        public virtual OpLocationStateType GetLocationStateType(int Id, bool queryDatabase)
        {
            // FirstOrDefault gives null when Id is not found in the cache or the store.
            return GetLocationStateType(new[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// Returns all OpLocationStateType objects specified by the array of Ids - Overload with option to specify get full Db or local cache.
        /// </summary>
        /// <param name="Ids"></param>
        public virtual List<OpLocationStateType> GetLocationStateType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
           
            // A null or empty Ids array returns this empty list rather than null, so callers can
            // use the result without a null check.
            var foundInCache = new List<OpLocationStateType>();

            if (Ids != null && Ids.Length > 0)
            {
                // If local cache enabled - read from cache
                if (LocationStateTypeCacheEnabled && queryDatabase == false)
                {

                    List<int> missingIds = new List<int>();

                    // Check cache for cached items, track non cached items
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpLocationStateType result;

                        // Each Id is looked up on its own, so if Ids has duplicates, the same
                        // cached object is added more than once. For example, Ids {3, 3} with 3
                        // cached gives two entries.
                        if (LocationStateTypeDict.TryGetValue(Ids[i], out result))
                        {
                            foundInCache.Add(result);
                        }
                        else
                        {
                            // Track missing Ids
                            missingIds.Add(Ids[i]);
                        }
                    }

                    // Found in cache, get rest of the objects from Db
                    if (missingIds.Count > 0)
                    {
                        try
                        {
                            // Missing Ids are fetched in a single call rather than one call per
                            // Id. The results are added after all cache hits, so the output order
                            // is not the order of Ids. For example, Ids {5, 2} with only 2 cached
                            // returns {2, 5}.
                            foreach (var item in GetLocationStateTypeFilter(true, false,
                                                                    missingIds.ToArray(),
                                                                    null, null, null, null, null,
                                                                    autoTransaction, transactionLevel, commandTimeout))
                            {
                                // The indexer assignment overwrites an existing key instead of
                                // throwing, as Add would. This keeps a repeated Id in missingIds,
                                // or an entry that was cached at the same time, from failing the
                                // fetch.
                                LocationStateTypeDict[item.IdLocationStateType] = item;
                                foundInCache.Add(item);
                            }

                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetLocationStateType", ex);
                            // The plain throw rethrows after logging and keeps the original stack
                            // trace.
                            throw;
                        }
                    }

                    // Ids not found in the store are left out, so the list can be shorter than Ids
                    // and never holds null placeholders.
                    return foundInCache;
                }
                else
                {
                    try
                    {
                        // This path neither reads nor fills LocationStateTypeDict. Results fetched
                        // with queryDatabase true, or with the cache off, are never cached.
                        // The list from the filter call is returned as is, with no copy and no
                        // reordering.
                        return GetLocationStateTypeFilter(true, false,
                                                           Ids, null, null, null, null, null,
                                                           autoTransaction, transactionLevel, commandTimeout);
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetLocationStateType", ex);
                        throw;
                    }
                }
            }

            return foundInCache;
        }
        #endregion

        #region LOCATION SUPPLIER

        /// <summary>
        /// A collection of OpLocationSupplier objects - Entire Table
        /// </summary>
        public virtual bool LocationSupplierIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationSupplier objects - Entire Table
        /// </summary>
        public bool LocationSupplierCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationSupplier objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationSupplier> LocationSupplier { get; set; }
        #endregion

        #region LOCATION TARIFF

        /// <summary>
        /// A collection of OpLocationTariff objects - Entire Table
        /// </summary>
        public virtual bool LocationTariffIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationTariff objects - Entire Table
        /// </summary>
        public bool LocationTariffCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationTariff objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationTariff> LocationTariff { get; set; }
        #endregion

        #region LOCATION TYPE

        /// <summary>
        /// A collection of OpLocationType objects - Entire Table
        /// </summary>
        public virtual bool LocationTypeIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationType objects - Entire Table
        /// </summary>
        public bool LocationTypeCacheEnabled { get; set; }
        
        /// <summary>
        /// A collection of OpLocationType objects - Entire Table
        /// </summary>
        public virtual List<OpLocationType> LocationType { get; set; }

        /// <summary>
        /// Gets the object from the repository associated with the Id specified
        /// </summary>
        /// <param name="Id"></param>
        public virtual OpLocationType GetLocationType(int Id)
        {
            return GetLocationType(Id, false);
        }

        /// <summary>
        /// Returns all OpLocationType objects specified by the array of Ids
        /// </summary>
        /// <param name="Ids"></param>
        public virtual List<OpLocationType> GetLocationType(int[] Ids)
        {
            return GetLocationType(Ids, false);
        }

        /// <summary>
        ///  Gets the object from the repository associated with the Id specified, overload with option to specify get full Db or local cache.
        /// </summary>
        /// <param name="Id"></param>
        public virtual OpLocationType GetLocationType(int Id, bool queryDatabase)
        {
            // FirstOrDefault gives null when Id is not found in the cache or the store.
            return GetLocationType(new int[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// Returns all OpLocationType objects specified by the array of Ids - Overload with option to specify get full Db or local cache.
        /// </summary>
        /// <param name="Ids"></param>
        public virtual List<OpLocationType> GetLocationType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {

            // A null or empty Ids array returns this empty list rather than null.
            var foundInCache = new List<OpLocationType>();

            if (Ids != null && Ids.Length > 0)
            {
                // If local cache enabled - read from cache
                if (LocationTypeCacheEnabled && queryDatabase == false)
                {

                    List<int> missingIds = new List<int>();

                    // Check cache for cached items, track non cached items
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpLocationType result;

                        // Duplicate Ids give duplicate entries in the result, one for each
                        // occurrence.
                        if (LocationTypeDict.TryGetValue(Ids[i], out result))
                        {
                            foundInCache.Add(result);
                        }
                        else
                        {
                            // Track missing Ids
                            missingIds.Add(Ids[i]);
                        }
                    }

                    // Found in cache, get rest of the objects from Db
                    if (missingIds.Count > 0)
                    {
                        try
                        {
                            // queryDatabase is always false inside this branch, so it is passed on
                            // here as false.
                            foreach (var item in GetLocationTypeFilter(queryDatabase, false,
                                                                missingIds.ToArray(),
                                                                null, null, null, null,
                                                                autoTransaction, transactionLevel, commandTimeout))
                            {
                                // The indexer overwrites rather than throws, so a repeated Id that
                                // comes back from the fetch does not break filling the cache.
                                LocationTypeDict[item.IdLocationType] = item;
                                foundInCache.Add(item);
                            }

                        }
                        catch (Exception ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetLocationType", ex);
                            throw;
                        }
                    }

                    // Cache hits come first and fetched items follow, so the order does not follow
                    // Ids. Ids with no row are left out.
                    return foundInCache;
                }
                else
                {
                    try
                    {
                        // With the cache off or queryDatabase true, LocationTypeDict is bypassed
                        // and is not filled by this call.
                        return GetLocationTypeFilter(queryDatabase, false,
                                                   Ids, null, null, null, null,
                                                   autoTransaction, transactionLevel, commandTimeout);
                    }
                    catch (Exception ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetLocationType", ex);
                        throw;
                    }
                }
            }

            return foundInCache;
        }
        #endregion

        #region LOCATION ENTRANCE

        /// <summary>
        /// A collection of OpLocationEntrance objects - Entire Table
        /// </summary>

        public virtual bool LocationEntranceIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationEntrance objects - Entire Table
        /// </summary>
        public bool LocationEntranceCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationEntrance objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationEntrance> LocationEntrance { get; set; }
        #endregion

        #region LOCATION ENTRANCE FLOOR

        /// <summary>
        /// A collection of OpLocationEntranceFloor objects - Entire Table
        /// </summary>
        public virtual bool LocationEntranceFloorIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpLocationEntranceFloor objects - Entire Table
        /// </summary>
        public bool LocationEntranceFloorCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpLocationEntranceFloor objects - Filtered Table
        /// </summary>
        public virtual List<OpLocationEntranceFloor> LocationEntranceFloor { get; set; }
        #endregion

        #region MAPPING

        /// <summary>
        /// A collection of OpMapping objects - Entire Table
        /// </summary>
        public virtual bool MappingIsFullCache { get; set; }

        /// <summary>
        /// A collection of OpMapping objects - Entire Table
        /// </summary>
        public bool MappingCacheEnabled { get; set; }

        /// <summary>
        /// A collection of OpMapping objects - Entire Table
        /// </summary>
        public virtual List<OpMapping> Mapping { get; set; }

        /// <summary>
        /// Gets the object from the repository associated with the Id specified
        /// </summary>
        /// <param name="Id"></param>
        public virtual OpMapping GetMapping(long Id)
        {
            return GetMapping(Id, false);
        }

        /// <summary>
        /// Returns all OpMapping objects specified by the array of Ids
        /// </summary>
        /// <param name="Ids"></param>
        public virtual List<OpMapping> GetMapping(long[] Ids)
        {
            return GetMapping(Ids, false, false, IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        ///  Gets the object from the repository associated with the Id specified, overload with option to specify get full Db or local cache.
        /// </summary>
        /// <param name="Id"></param>
        public virtual OpMapping GetMapping(long Id, bool queryDatabase)
        {
            // FirstOrDefault gives null when no mapping matches Id.
            return GetMapping(new[] { Id }, queryDatabase, false, IsolationLevel.ReadUncommitted, 0).FirstOrDefault();
        }
        #endregion
    }
}
