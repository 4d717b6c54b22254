/*
 * Reads devices and locations from the local SQLite database by optional filter arrays and turns
 * the rows into OpDevice and OpLocation objects. Each query takes one of two paths. When a filter
 * array is longer than MaxItemsPerSqlTableType, every filter is stored through
 * SQLiteHelper.AddArgs under a random session id, and the query runs against that session.
 * Otherwise a typed SQLiteHelper builds the conditions from lambda predicates. A null or empty
 * result becomes an empty list, and the location overload without a page number forwards page 1 to
 * the paged one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Business.Objects.Util;

using LORROTEC.Suite.UI.Mobile.Common.Logger;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    /// <summary>
    /// User-extensible partial class of the DataProvider. May contain User-defined methods and overrides.
    /// </summary>
    public partial class MobileDataProvider : IDataProvider, IMobileDataProvider
    {
        /// <summary>
        /// A null filter array adds no condition, and each non-null array limits its column to the
        /// listed values. The rows are then converted with the loading flags and transaction
        /// settings passed through.
        /// </summary>
        public virtual List<OpDevice> GetDeviceFilter(
         bool loadNavigationProperties = true,
         bool loadCustomData = true,
         bool mergeIntoCache = false,
         long[] SerialNbr = null,
         int[] IdDeviceType = null,
         long[] SerialNbrPattern = null,
         long[] IdDescrPattern = null,
         int[] IdDeviceOrderNumber = null,
         int[] IdDistributor = null,
         int[] IdDeviceStateType = null,
         long? topCount = null,
         string customWhereClause = null,
         List<long> customDataTypes = null,
         bool autoTransaction = true,
         IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
         int commandTimeout = 0)
        {
		    // Logs that the data comes from SQLite before either query path runs.
		    MobileLogger.Log(LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.DataProvider.GetMethod.GetDataFromSQLite, null);
            // Each branch below assigns this, and either query may return null, which is handled
            // after the branches.
            List<DEVICE> values = null;
            // A single oversized array sends every filter down the session path, short ones
            // included. For example, an IdDeviceType of limit+1 items routes a three-item
            // SerialNbr through AddArgs as well. A null SerialNbr or IdDistributor also picks this
            // path when the provider's DeviceFilter or DistributorFilter is longer than the limit.
            if (SerialNbr?.Length > MaxItemsPerSqlTableType || (SerialNbr == null && this.DeviceFilter.Length > MaxItemsPerSqlTableType)
                || IdDeviceType?.Length > MaxItemsPerSqlTableType
                || SerialNbrPattern?.Length > MaxItemsPerSqlTableType
                || IdDescrPattern?.Length > MaxItemsPerSqlTableType
                || IdDeviceOrderNumber?.Length > MaxItemsPerSqlTableType
                || IdDistributor?.Length > MaxItemsPerSqlTableType || (IdDistributor == null && this.DistributorFilter.Length > MaxItemsPerSqlTableType)
                || IdDeviceStateType?.Length > MaxItemsPerSqlTableType
            )
            {
                // Takes the first 8 bytes of a new Guid as an Int64, so separate calls are
                // unlikely to share argument sets. The value may be negative.
                long sessionId = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);

                // Slots 1 to 7 each pair with a column name and keep the order of the method's
                // parameters. Null arrays are passed as null lists. The int arrays below are
                // widened to long so that all arguments share one element type.
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 1, "SERIAL_NBR", SerialNbr?.ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 2, "ID_DEVICE_TYPE", IdDeviceType?.Select(x => (long)x).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 3, "SERIAL_NBR_PATTERN", SerialNbrPattern?.ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 4, "ID_DESCR_PATTERN", IdDescrPattern?.ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 5, "ID_DEVICE_ORDER_NUMBER", IdDeviceOrderNumber?.Select(x => (long)x).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 6, "ID_DISTRIBUTOR", IdDistributor?.Select(x => (long)x).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 7, "ID_DEVICE_STATE_TYPE", IdDeviceStateType?.Select(x => (long)x).ToList());
                // Only the session id, customWhereClause and topCount reach the query. The filter
                // values come from the arguments stored above.
                values = SQLiteHelper.ExecuteQuery<DEVICE>(this.SQLiteClient, sessionId, customWhereClause, topCount);
            }
            else
            {
                // The typed helper runs on the client's database connection, and the AddWhere
                // calls below are collected before the command is generated.
                var helper = new SQLiteHelper<DEVICE>(this.SQLiteClient.Database);

                if (SerialNbr != null) helper.AddWhere(q => SerialNbr.Contains(q.SERIAL_NBR));
                if (IdDeviceType != null) helper.AddWhere(q => IdDeviceType.Contains(q.ID_DEVICE_TYPE));
                // The pattern column is nullable, so the predicate compares its Value against the
                // array.
                if (SerialNbrPattern != null) helper.AddWhere(q => SerialNbrPattern.Contains(q.SERIAL_NBR_PATTERN.Value));
                if (IdDescrPattern != null) helper.AddWhere(q => IdDescrPattern.Contains(q.ID_DESCR_PATTERN.Value));
                if (IdDeviceOrderNumber != null) helper.AddWhere(q => IdDeviceOrderNumber.Contains(q.ID_DEVICE_ORDER_NUMBER));
                if (IdDistributor != null) helper.AddWhere(q => IdDistributor.Contains(q.ID_DISTRIBUTOR));
                if (IdDeviceStateType != null) helper.AddWhere(q => IdDeviceStateType.Contains(q.ID_DEVICE_STATE_TYPE));
                // An empty clause is treated like a null one and adds nothing.
                if (!string.IsNullOrEmpty(customWhereClause)) helper.AddCustomWhere(customWhereClause);
                // A present topCount is cast to int before it limits the rows.
                if (topCount != null) helper.AddTake((int)topCount);

                // Selects all columns, so each DEVICE row is filled completely.
                values = helper.GenerateCommand("*").ExecuteQuery<DEVICE>();
            }

            // Returns a fresh empty list, never null, so callers can enumerate the result
            // directly.
            if (values == null || values.Count == 0) return new List<OpDevice>();

            // Copies the rows into an array, the form ConvertList takes.
            var items = values.Select(x => x).ToArray();
            // Passes this provider so that ConvertList can load navigation properties and custom
            // data through it when the flags ask for them.
            return OpDevice.ConvertList(items, this, loadNavigationProperties, loadCustomData, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
        }

        public virtual List<OpLocation> GetLocationFilter(
         bool loadNavigationProperties = true,
         bool loadCustomData = true,
         bool mergeIntoCache = false,
         long[] IdLocation = null,
         int[] IdLocationType = null,
         long[] IdLocationPattern = null,
         long[] IdDescrPattern = null,
         int[] IdDistributor = null,
         int[] IdConsumer = null,
         int[] IdLocationStateType = null,
         bool? InKpi = null,
         bool? AllowGrouping = null,
         long? topCount = null,
         string customWhereClause = null,
         List<long> customDataTypes = null,
         bool autoTransaction = true,
         IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
         int commandTimeout = 0, bool useDBCollector = false
            )
        {
            // Inserts pageNbr 1 between AllowGrouping and topCount. Every other argument keeps its
            // position.
            return GetLocationFilter(loadNavigationProperties, loadCustomData, mergeIntoCache, IdLocation, IdLocationType, IdLocationPattern, IdDescrPattern, IdDistributor, IdConsumer, IdLocationStateType, InKpi,
                AllowGrouping, 1, topCount, customWhereClause, customDataTypes, autoTransaction, transactionLevel, commandTimeout, useDBCollector);
        }

        /// <summary>
        /// InKpi and AllowGrouping are nullable. Null leaves that column unfiltered, and a value
        /// keeps only rows whose flag equals it.
        /// </summary>
        public virtual List<OpLocation> GetLocationFilter(
            bool loadNavigationProperties = true,
            bool loadCustomData = true,
            bool mergeIntoCache = false,
            long[] IdLocation = null,
            int[] IdLocationType = null,
            long[] IdLocationPattern = null,
            long[] IdDescrPattern = null,
            int[] IdDistributor = null,
            int[] IdConsumer = null,
            int[] IdLocationStateType = null,
            bool? InKpi = null,
            bool? AllowGrouping = null,
            int pageNbr = 1,
            long? topCount = null,
            string customWhereClause = null,
            List<long> customDataTypes = null,
            bool autoTransaction = true,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0, bool useDBCollector = false)
        {
            MobileLogger.Log(LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.DataProvider.GetMethod.GetDataFromSQLite, null);
            List<LOCATION> values = null;
            // Unlike the device query, only the arrays passed in decide the path. No
            // provider-level filter is checked.
            if (IdLocation?.Length > MaxItemsPerSqlTableType
                || IdLocationType?.Length > MaxItemsPerSqlTableType
                || IdLocationPattern?.Length > MaxItemsPerSqlTableType
                || IdDescrPattern?.Length > MaxItemsPerSqlTableType
                || IdDistributor?.Length > MaxItemsPerSqlTableType
                || IdConsumer?.Length > MaxItemsPerSqlTableType
                || IdLocationStateType?.Length > MaxItemsPerSqlTableType
            )
            {
                // Same session id scheme as the device query. The stored arguments apply only to
                // this call's query.
                long sessionId = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);

                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 1, "ID_LOCATION", IdLocation?.ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 2, "ID_LOCATION_TYPE", IdLocationType?.Select(x => (long)x).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 3, "ID_LOCATION_PATTERN", IdLocationPattern?.ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 4, "ID_DESCR_PATTERN", IdDescrPattern?.ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 5, "ID_DISTRIBUTOR", IdDistributor?.Select(x => (long)x).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 6, "ID_CONSUMER", IdConsumer?.Select(x => (long)x).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, sessionId, 7, "ID_LOCATION_STATE_TYPE", IdLocationStateType?.Select(x => (long)x).ToList());
                // Only customWhereClause and topCount are passed alongside the session key. The
                // InKpi and AllowGrouping flags are applied to the returned rows, and topCount
                // is then taken after them.
                values = SQLiteHelper.ExecuteQuery<LOCATION>(this.SQLiteClient, sessionId, customWhereClause, InKpi == null && AllowGrouping == null ? topCount : null);
                // Example: InKpi true with topCount 10. The session query returns every match with
                // no limit, rows with IN_KPI false are dropped here, and the first 10 that remain
                // are kept. With topCount null, Take(int.MaxValue) keeps them all.
                if (values != null && (InKpi != null || AllowGrouping != null))
                    values = values.Where(q => (InKpi == null || q.IN_KPI == InKpi.Value) && (AllowGrouping == null || q.ALLOW_GROUPING == AllowGrouping.Value)).Take(topCount.HasValue ? (int)topCount.Value : int.MaxValue).ToList();
            }
            else
            {
                // On this path the flags and topCount go into the SQL itself, so no filtering
                // happens after the query.
                var helper = new SQLiteHelper<LOCATION>(this.SQLiteClient.Database);

                if (IdLocation != null) helper.AddWhere(q => IdLocation.Contains(q.ID_LOCATION));
                if (IdLocationType != null) helper.AddWhere(q => IdLocationType.Contains(q.ID_LOCATION_TYPE));
                if (IdLocationPattern != null) helper.AddWhere(q => IdLocationPattern.Contains(q.ID_LOCATION_PATTERN.Value));
                if (IdDescrPattern != null) helper.AddWhere(q => IdDescrPattern.Contains(q.ID_DESCR_PATTERN.Value));
                if (IdDistributor != null) helper.AddWhere(q => IdDistributor.Contains(q.ID_DISTRIBUTOR));
                // ID_CONSUMER is nullable and is compared through its Value.
                if (IdConsumer != null) helper.AddWhere(q => IdConsumer.Contains(q.ID_CONSUMER.Value));
                if (IdLocationStateType != null) helper.AddWhere(q => IdLocationStateType.Contains(q.ID_LOCATION_STATE_TYPE));

                // The flag conditions sit beside the array conditions in the same command, so
                // topCount applies after them.
                if (InKpi != null) helper.AddWhere(q => q.IN_KPI == InKpi.Value);
                if (AllowGrouping != null) helper.AddWhere(q => q.ALLOW_GROUPING == AllowGrouping.Value);
                if (!string.IsNullOrEmpty(customWhereClause)) helper.AddCustomWhere(customWhereClause);
                if (topCount != null) helper.AddTake((int)topCount);

                // The command built from the collected conditions, custom clause and take runs
                // here with all columns selected.
                values = helper.GenerateCommand("*").ExecuteQuery<LOCATION>();
            }

            // Empty or null results give an empty list, as in the device query.
            if (values == null || values.Count == 0) return new List<OpLocation>();

            var items = values.Select(x => x).ToArray();
            // Converts with the same flags and transaction settings as the device query. pageNbr
            // is not passed on.
            return OpLocation.ConvertList(items, this, loadNavigationProperties, loadCustomData, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
        }
    }
}
