/*
 * Serves protocol, reference type and route lookups for the mobile data provider and holds the
 * per-entity cache settings and lists. The GetReferenceType and GetRoute overloads all pass
 * through their array forms. When the entity's cache is enabled and queryDatabase is false, those
 * forms take ids from a dictionary and fetch only the misses through the entity's filter method,
 * storing what comes back. Otherwise every id goes to the filter method directly. Failures are
 * logged under a stored procedure name and rethrown. Each entity also has three auto-properties: a
 * full-cache flag, a cache switch and a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common;
using LORROTEC.Suite.UI.Mobile.Common;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;


namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        /// <summary>
        /// Ignores every argument and returns a new empty list on each call, without touching a
        /// cache or the database.
        /// </summary>
        public virtual List<OpProtocol> GetProtocol(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
           return new List<OpProtocol>();
        }

        /// <summary>
        /// GetReferenceType and GetRoute read only ReferenceTypeCacheEnabled and RouteCacheEnabled;
        /// these protocol driver properties are only get and set here.
        /// </summary>
        public virtual bool ProtocolDriverIsFullCache { get; set; }
        public bool ProtocolDriverCacheEnabled { get; set; }
        public virtual List<OpProtocolDriver> ProtocolDriver { get; set; }

        public virtual bool ReferenceTypeIsFullCache { get; set; }
        public bool ReferenceTypeCacheEnabled { get; set; }
        public virtual List<OpReferenceType> ReferenceType { get; set; }

        /// <summary>
        /// Passes queryDatabase as false, so the cache is checked first when
        /// ReferenceTypeCacheEnabled is set.
        /// </summary>
        public virtual OpReferenceType GetReferenceType(int Id)
        {
            return GetReferenceType(Id, false);
        }

        public virtual List<OpReferenceType> GetReferenceType(int[] Ids)
        {
            return GetReferenceType(Ids, false);
        }

        public virtual OpReferenceType GetReferenceType(int Id, bool queryDatabase)
        {
            // Wraps the id in a one-element array; FirstOrDefault yields null when neither the
            // cache nor the filter returns a match.
            return GetReferenceType(new int[] { Id }, queryDatabase).FirstOrDefault();
        }

        public virtual List<OpReferenceType> GetReferenceType(int[] Ids, bool queryDatabase,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            List<OpReferenceType> result = new List<OpReferenceType>();
            // A null or empty array returns an empty list before the cache or the database is
            // touched.
            if (Ids == null || Ids.Length == 0) return result; // Exit Point

            // The cache path runs only when caching is on and the caller has not asked for a
            // database read.
            if (ReferenceTypeCacheEnabled && queryDatabase == false)
            {
                // Collects misses in input order, so the result lists cache hits first, then
                // fetched rows. For example, Ids {1,2,3} with only 2 cached gives [2] followed by
                // the filter's rows for 1 and 3. A duplicate missing id is passed to the filter
                // twice.
                List<int> notFoundKeys = new List<int>();
                // Find from cache
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpReferenceType obj;
                    if (ReferenceTypeDict.TryGetValue(Ids[i], out obj))
                    {
                        result.Add(obj);
                    }
                    else
                    {
                        notFoundKeys.Add(Ids[i]);
                    }
                }

                // if some keys haven't been found in cache, try to query db
                if (notFoundKeys.Count > 0)
                {
                    try
                    {
                        // Get list
                        List<OpReferenceType> l = GetReferenceTypeFilter(true, false, notFoundKeys.ToArray(), null, null, null, null, autoTransaction, transactionLevel, commandTimeout);

                        foreach (var opReferenceType in l)
                        {
                            // The indexer assignment overwrites an existing key instead of
                            // throwing, so a duplicate row from the filter replaces the earlier
                            // entry. The row is still added to the result each time.
                            ReferenceTypeDict[opReferenceType.IdReferenceType] = opReferenceType;
                            result.Add(opReferenceType);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs and rethrows the original exception, so any hits already gathered
                        // are discarded and the caller gets no partial list.
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetReferenceType", ex);
                        throw;
                    }
                }
            }
            else
            {
                try
                {
                    // If Caching is disabled in params
                    return GetReferenceTypeFilter(true, false, Ids, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                catch (Exception ex)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetReferenceType", ex);
                    throw;
                }
            }

            // Reached only from the cache path; the other branch returns or throws earlier.
            return result;
        }

        public virtual bool RoleIsFullCache { get; set; }
        public bool RoleCacheEnabled { get; set; }
        public virtual List<OpRole> Role { get; set; }

        public virtual bool RoleActivityIsFullCache { get; set; }
        public bool RoleActivityCacheEnabled { get; set; }
        public virtual List<OpRoleActivity> RoleActivity { get; set; }

        public virtual bool RouteIsFullCache { get; set; }
        public bool RouteCacheEnabled { get; set; }
        public virtual List<OpRoute> Route { get; set; }

        /// <summary>
        /// Route ids are long, unlike the int ids used for reference types.
        /// </summary>
        public virtual OpRoute GetRoute(long Id)
        {
            return GetRoute(Id, false);
        }

        public virtual List<OpRoute> GetRoute(long[] Ids)
        {
            return GetRoute(Ids, false);
        }

        public virtual OpRoute GetRoute(long Id, bool queryDatabase)
        {
            return GetRoute(new long[] { Id }, queryDatabase).FirstOrDefault();
        }

        public virtual List<OpRoute> GetRoute(long[] Ids, bool queryDatabase,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            List<OpRoute> result = new List<OpRoute>();
            // A null or empty array returns an empty list, the same as in GetReferenceType.
            if (Ids == null || Ids.Length == 0) return result; // Exit Point

            // Works like the reference type lookup: hits come from RouteDict and misses are
            // fetched.
            if (RouteCacheEnabled && queryDatabase == false)
            {
                List<long> notFoundKeys = new List<long>();
                // Find from cache
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpRoute obj;
                    if (RouteDict.TryGetValue(Ids[i], out obj))
                    {
                        result.Add(obj);
                    }
                    else
                    {
                        notFoundKeys.Add(Ids[i]);
                    }
                }

                // if some keys haven't been found in cache, try to query db
                if (notFoundKeys.Count > 0)
                {
                    // Only the missing ids are sent to GetRouteFilter; every other filter argument
                    // is null.
                    try
                    {
                        // Get list
                        List<OpRoute> l = GetRouteFilter(true, false, notFoundKeys.ToArray(), null, null, null, null,
                        null, null, null, null, null, null, null, null, null, null, null, null,
                        null, autoTransaction, transactionLevel, commandTimeout);

                        foreach (var opRoute in l)
                        {
                            // Caches each fetched route by IdRoute, so the next lookup for that id
                            // is served from RouteDict.
                            RouteDict[opRoute.IdRoute] = opRoute;
                            result.Add(opRoute);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The log entry names the stored procedure; the bare throw keeps the
                        // original stack trace.
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetRoute", ex);
                        throw;
                    }
                }
            }
            else
            {
                // Used when caching is off or queryDatabase is true; result is replaced by the
                // filter's list for all requested ids.
                try
                {
                    // Get list
                    result = GetRouteFilter(true, false, Ids, null, null, null, null,
                        null, null, null, null, null, null, null, null, null, null, null, null,
                        null, autoTransaction, transactionLevel, commandTimeout);

                    // If RouteCacheEnabled and is not empty, save all to cache
                    if (RouteCacheEnabled)
                        if (result != null)
                            result.ForEach(c =>
                            {
                                // Writes the fresh rows back even on a forced database read,
                                // overwriting older cached copies. A forced read therefore
                                // refreshes RouteDict, which the reference type branch does not
                                // do.
                                RouteDict[c.IdRoute] = c;
                            });
                }
                catch (Exception ex)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetRoute", ex);
                    throw;
                }
            }

            // May be the filter's own list, so any null it returns reaches the caller; the
            // single-id overload would then throw on FirstOrDefault.
            return result;
        }

        /// <summary>
        /// These remaining route-related groups follow the same three-property pattern. No method
        /// in the code shown reads them.
        /// </summary>
        public virtual bool RouteDataIsFullCache { get; set; }
        public bool RouteDataCacheEnabled { get; set; }
        public virtual List<OpRouteData> RouteData { get; set; }

        public virtual bool RouteDefIsFullCache { get; set; }
        public bool RouteDefCacheEnabled { get; set; }
        public virtual List<OpRouteDef> RouteDef { get; set; }

        public virtual bool RouteDefDataIsFullCache { get; set; }
        public bool RouteDefDataCacheEnabled { get; set; }
        public virtual List<OpRouteDefData> RouteDefData { get; set; }

        public virtual bool RouteDefHistoryIsFullCache { get; set; }
        public bool RouteDefHistoryCacheEnabled { get; set; }
        public virtual List<OpRouteDefHistory> RouteDefHistory { get; set; }

        public virtual bool RouteDefLocationIsFullCache { get; set; }
        public bool RouteDefLocationCacheEnabled { get; set; }
        public virtual List<OpRouteDefLocation> RouteDefLocation { get; set; }

        public virtual bool RouteDeviceIsFullCache { get; set; }
        public bool RouteDeviceCacheEnabled { get; set; }
        public virtual List<OpRouteDevice> RouteDevice { get; set; }

        public virtual bool RouteElementStatusIsFullCache { get; set; }
        public bool RouteElementStatusCacheEnabled { get; set; }
        public virtual List<OpRouteElementStatus> RouteElementStatus { get; set; }

        public virtual bool RoutePointIsFullCache { get; set; }
        public bool RoutePointCacheEnabled { get; set; }
        public virtual List<OpRoutePoint> RoutePoint { get; set; }

        public virtual bool RoutePointDataIsFullCache { get; set; }
        public bool RoutePointDataCacheEnabled { get; set; }
        public virtual List<OpRoutePointData> RoutePointData { get; set; }

        public virtual bool RouteStatusIsFullCache { get; set; }
        public bool RouteStatusCacheEnabled { get; set; }
        public virtual List<OpRouteStatus> RouteStatus { get; set; }
    }
}
