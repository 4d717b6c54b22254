/*
 * Filter queries over lookup and reference tables in the local SQLite database: location state
 * types, location types, meter types, meter type classes, module data and mappings. Most methods
 * follow one pattern. They start a SQLiteHelper query, add a where condition for each filter
 * argument that was supplied, then add an optional raw custom where clause and an optional row
 * limit. They run the query and convert the rows to business objects through each type's
 * ConvertList, passing this provider along. Module data differs: the whole table is read and
 * converted first, then filtered in memory. A query that yields no rows produces a freshly created
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Components;
using LORROTEC.Suite.Services.Common.Utils;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        #region Filters

        /// <summary>
        /// A null array or empty string leaves that column unrestricted, so calling with no filter
        /// arguments reads every row of the table. Name and Description go through the Like helper
        /// rather than equality.
        /// </summary>
        public virtual List<OpLocationStateType> GetLocationStateTypeFilter(Boolean loadNavigationProperties = true, Boolean mergeIntoCache = false, Int32[] IdLocationStateType = null, String Name = null, Int64[] IdDescr = null, String Description = null, Int64? topCount = null, String customWhereClause = null,
            Boolean autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            // The helper collects conditions as they are added and only becomes a command at
            // GenerateCommand, so every filter must be added before that call.
            var dbQuery = new SQLiteHelper<LOCATION_STATE_TYPE>(SQLiteClient.Database);

            if (IdLocationStateType != null)
            {
                dbQuery.AddWhere(q => IdLocationStateType.Contains(q.ID_LOCATION_STATE_TYPE));
            }

            if (!String.IsNullOrEmpty(Name))
            {
                dbQuery.AddWhere(q => q.NAME.Like(Name));
            }

            if (IdDescr != null)
            {
                dbQuery.AddWhere(q => IdDescr.Contains(q.ID_DESCR.Value));
            }

            if (!String.IsNullOrEmpty(Description))
            {
                dbQuery.AddWhere(q => q.DESCRIPTION.Like(Description));
            }


            // The custom clause is added as given, after the typed conditions, and is not built
            // from expressions like the others.
            if (!String.IsNullOrEmpty(customWhereClause))
                dbQuery.AddCustomWhere(customWhereClause);

            // The Int64 count is narrowed to Int32 before being handed to AddTake.
            if (topCount != null)
                dbQuery.AddTake((Int32)topCount);

            List<LOCATION_STATE_TYPE> result = dbQuery.GenerateCommand().ExecuteQuery<LOCATION_STATE_TYPE>();

            // The null-or-empty check means this path hands back an empty list instead of null or
            // calling ConvertList with no rows.
            if (result == null || result.Count == 0)
            {
                return new List<OpLocationStateType>();
            }

           // ConvertList takes an array, so the query result list is copied into one.
           var input =  result.Select(q => q).ToArray<LOCATION_STATE_TYPE>();

            // The caller's navigation-loading and transaction settings are forwarded, so related
            // data loading follows those arguments.
            return OpLocationStateType.ConvertList(input,
                this, loadNavigationProperties, autoTransaction, transactionLevel, commandTimeout);


        }

        /// <summary>
        /// Same query pattern as the location state type filter, without a description text filter.
        /// </summary>
        public virtual List<OpLocationType> GetLocationTypeFilter(Boolean loadNavigationProperties = true, Boolean mergeIntoCache = false, Int32[] IdLocationType = null, String Name = null, Int64[] IdDescr = null,
            Int64? topCount = null, String customWhereClause = null, Boolean autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            var dbQuery = new SQLiteHelper<LOCATION_TYPE>(SQLiteClient.Database);

            if (IdLocationType != null)
            {
                dbQuery.AddWhere(q => IdLocationType.Contains(q.ID_LOCATION_TYPE));
            }

            if (!String.IsNullOrEmpty(Name))
            {
                dbQuery.AddWhere(q => q.NAME.Like(Name));
            }

            if (IdDescr != null)
            {
                dbQuery.AddWhere(q => IdDescr.Contains(q.ID_DESCR.Value));
            }


            if (!String.IsNullOrEmpty(customWhereClause))
                dbQuery.AddCustomWhere(customWhereClause);

            if (topCount != null)
                dbQuery.AddTake((Int32)topCount);

            List<LOCATION_TYPE> result = dbQuery.GenerateCommand().ExecuteQuery<LOCATION_TYPE>();

            if (result == null || result.Count == 0)
            {
                return new List<OpLocationType>();
            }

            var input = result.Select(q => q).ToArray<LOCATION_TYPE>();

            return OpLocationType.ConvertList(input,
                this, loadNavigationProperties, autoTransaction, transactionLevel, commandTimeout);

        }

        /// <summary>
        /// Adds a meter type class filter to the usual id, name and description id conditions.
        /// </summary>
        public virtual List<OpMeterType> GetMeterTypeFilter(Boolean loadNavigationProperties = true, Boolean mergeIntoCache = false, Int32[] IdMeterType = null, String Name = null, Int64[] IdDescr = null, Int32[] IdMeterTypeClass = null,
            Int64? topCount = null, String customWhereClause = null, Boolean autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            var dbQuery = new SQLiteHelper<METER_TYPE>(SQLiteClient.Database);

            if (IdMeterType != null)
            {
                dbQuery.AddWhere(q => IdMeterType.Contains(q.ID_METER_TYPE));
            }

            if(!String.IsNullOrEmpty(Name))
            {
                // Unlike the location filters, the name here must match exactly rather than
                // through Like.
                dbQuery.AddWhere(q => Name == q.NAME);
            }

            if (IdDescr != null)
            {
                dbQuery.AddWhere(q => IdDescr.Contains(q.ID_DESCR.Value));
            }

            if (IdMeterTypeClass != null)
            {
                dbQuery.AddWhere(q => IdMeterTypeClass.Contains(q.ID_METER_TYPE_CLASS));
            }

            if (!String.IsNullOrEmpty(customWhereClause))
                dbQuery.AddCustomWhere(customWhereClause);

            if (topCount != null)
                dbQuery.AddTake((Int32)topCount);

            List<METER_TYPE> result = dbQuery.GenerateCommand().ExecuteQuery<METER_TYPE>();

            if (result == null || result.Count == 0)
            {
                return new List<OpMeterType>();
            }

            var input = result.Select(q => q).ToArray<METER_TYPE>();

            return OpMeterType.ConvertList(input,
                this, loadNavigationProperties, autoTransaction, transactionLevel, commandTimeout);

        }

        public virtual List<OpMeterTypeClass> GetMeterTypeClassFilter(Boolean loadNavigationProperties = true, Boolean mergeIntoCache = false, Int32[] IdMeterTypeClass = null, String Name = null,
            Int64[] IdDescr = null, Int64? topCount = null, String customWhereClause = null,
            Boolean autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            // Always returns an empty list, whatever arguments are given.
            return new List<OpMeterTypeClass>();
        }

        public virtual List<OpModuleData> GetModuleDataFilter(Boolean loadNavigationProperties = true, Boolean mergeIntoCache = false, Int64[] IdModuleData = null, Int32[] IdModule = null, Int64[] IdDataType = null, Int64? topCount = null,
            String customWhereClause = null, Boolean autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
           
            // Takes the whole MODULE_DATA table with no conditions, so all filtering below happens
            // after conversion.
            var dbQuery = SQLiteClient.Database.Table<MODULE_DATA>();
            // Count() queries the table once before rows are read; an empty table returns early
            // without conversion.
            if (dbQuery == null || dbQuery.Count() == 0)
            {
                return new List<OpModuleData>();
            }

            var input = dbQuery.Select(q => q).ToArray<MODULE_DATA>();
            // Fixed flags are passed in place of the caller's loadNavigationProperties and
            // transaction arguments.
            var result = OpModuleData.ConvertList(input,this, false,true, false);

            // Each null array lets every row through for that field. For example, IdModule = {3}
            // with the other arrays null keeps only objects whose IdModule is 3.
            result = result.Where(q => (IdModuleData != null ? IdModuleData.Contains(q.IdModuleData) : true)  && 
                            (IdModule != null? IdModule.Contains(q.IdModule): true) &&
                            (IdDataType != null? IdDataType.Contains(q.IdDataType): true )).ToList();

            // The Where/ToList result is never null, so in practice this checks for an empty list
            // after filtering.
            if (result == null || result.Count() == 0)
            {
                return new List<OpModuleData>();
            }

            // The count is logged only when at least one row survives the filter.
            MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, MobileLogger.Params(result.Count()));

            return result;

        }

        /// <summary>
        /// Builds the mapping query in SQL like the lookup filters, with an extra timestamp
        /// condition. Its autoTransaction default is false, unlike the other methods here.
        /// </summary>
        public virtual List<OpMapping> GetMappingFilter(Boolean loadNavigationProperties = true, Boolean mergeIntoCache = false, Int64[] IdMapping = null, Int32[] IdReferenceType = null, Int64[] IdSource = null,
           Int64[] IdDestination = null, Int32[] IdLorrotecServer = null, TypeDateTimeCode Timestamp = null, Int64? topCount = null, String customWhereClause = null,
           Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            var dbQuery = new SQLiteHelper<MAPPING>(SQLiteClient.Database);

            if (IdMapping != null)
            {
                dbQuery.AddWhere(q => IdMapping.Contains(q.ID_MAPPING));
            }

            if (IdReferenceType != null)
            {
                dbQuery.AddWhere(q => IdReferenceType.Contains(q.ID_REFERENCE_TYPE));
            }

            if (IdSource != null)
            {
                dbQuery.AddWhere(q => IdSource.Contains(q.ID_SOURCE));
            }

            if (IdDestination != null)
            {
                dbQuery.AddWhere(q => IdDestination.Contains(q.ID_DESTINATION));
            }

            if (IdLorrotecServer != null)
            {
                dbQuery.AddWhere(q => IdLorrotecServer.Contains(q.ID_LORROTEC_SERVER));
            }

            if (Timestamp != null)
            {
                // The timestamp condition passes both bounds and the mode from Timestamp, plus
                // each row's TIMESTAMP, to CompareTypeDateTimeCodeToDateTime, which decides how
                // the range is applied.
                dbQuery.AddWhere(q => CompareTypeDateTimeCodeToDateTime(Timestamp.DateTime1, Timestamp.DateTime2, Timestamp.Mode, q.TIMESTAMP));
            }

            if (!String.IsNullOrEmpty(customWhereClause))
                dbQuery.AddCustomWhere(customWhereClause);

            if (topCount != null)
                dbQuery.AddTake((Int32)topCount);

            List<MAPPING> result = dbQuery.GenerateCommand().ExecuteQuery<MAPPING>();

            if (result == null || result.Count == 0)
            {
                return new List<OpMapping>();
            }

            var input = result.Select(q => q).ToArray<MAPPING>();

            // Only the rows and this provider are passed on; the navigation and transaction
            // arguments do not reach the conversion.
            return OpMapping.ConvertList(input,
                this);

        }
        #endregion Filters
    }
}
