/*
 * Reads operator data, profiles and profile data from the local SQLite database and returns them
 * as CORE business objects. The operator-data and profile methods fetch the whole table, convert
 * every row, then filter the converted list in memory. The profile-data method instead adds each
 * supplied filter to an SQLiteHelper query, so only matching rows are fetched. Each method logs
 * that it reads from SQLite, and an empty table or empty match gives a new empty list rather than
 * null.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Core = LORROTEC.Suite.UI.Business.Objects;
using CORE = LORROTEC.Suite.UI.Business.Objects.CORE;
using Utils = LORROTEC.Suite.UI.Business.Objects.Util;
using SQLite;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using System.Data;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : Core.Util.IMobileDataProvider, Core.IDataProvider
    {

        #region OperatorData
        public virtual List<CORE.OpOperatorData> GetOperatorDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdOperatorData = null, int[] IdOperator = null, long[] IdDataType = null, int[] IndexNbr = null, int[] IdDistributor = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {

            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            // Table<T>() only builds a deferred query; the Count() below runs a separate count
            // query before the rows are read.
            TableQuery<OPERATOR_DATA> queryResult = SQLiteClient.Database.Table<OPERATOR_DATA>();
            if (queryResult == null || queryResult.Count() == 0)
                return new List<CORE.OpOperatorData>();

            List<CORE.OpOperatorData> resList;
            // Materializes every OPERATOR_DATA row, since the filters below run on the converted
            // objects rather than in SQL.
            DB_OPERATOR_DATA[] myResult = (from q in queryResult select q).ToArray();
            resList = CORE.OpOperatorData.ConvertList(myResult, this);

            // A null array skips its filter, but an empty array matches nothing, because Contains
            // on it is always false. For example, IdOperator {3, 7} keeps only objects whose
            // IdOperator is 3 or 7.
            resList = (from q in resList
                       where ((IdOperatorData == null) || IdOperatorData.Contains(q.IdOperatorData))
                         && ((IdOperator == null) || IdOperator.Contains(q.IdOperator))
                         && ((IdDataType == null) || IdDataType.Contains(q.IdDataType))
                         && ((IndexNbr == null) || IndexNbr.Contains(q.Index))
                       select q).ToList();
            if (resList == null || resList.Count() == 0)
                return new List<CORE.OpOperatorData>();
            // The result count is logged only when at least one object survives the filters.
            MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, MobileLogger.Params(resList.Count()));


            return resList;
        }


        #endregion OperatorData

        #region Profile
        public virtual List<CORE.OpProfile> GetProfileFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdProfile = null, string Name = null, long[] IdDescr = null, int[] IdModule = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false)
        {

            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            TableQuery<PROFILE> queryResult = SQLiteClient.Database.Table<PROFILE>();
            if (queryResult == null || queryResult.Count() == 0)
                return new List<CORE.OpProfile>();

            List<CORE.OpProfile> resList;
            DB_PROFILE[] myResult = (from q in queryResult select q).ToArray();
            // Conversion is asked not to load navigation properties for the profiles it builds.
            resList = CORE.OpProfile.ConvertList(myResult, dataProvider: this, loadNavigationProperties: false);


            // Only IdProfile narrows the result here; a null IdProfile returns every converted
            // profile.
            resList = (from q in resList
                       where ((IdProfile == null) || IdProfile.Contains(q.IdProfile))
                       select q).ToList();
            if (resList == null || resList.Count() == 0)
                return new List<CORE.OpProfile>();
            MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, MobileLogger.Params(resList.Count()));

            return resList;

        }
        #endregion Profile

        #region ProfileData
        public virtual List<CORE.OpProfileData> GetProfileDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdProfileData = null, int[] IdProfile = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false)
        {

            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            // The helper collects the conditions below and later turns them into one command, so
            // filtering happens in the database.
            SQLiteHelper<PROFILE_DATA> dbQuery = new SQLiteHelper<PROFILE_DATA>(SQLiteClient.Database);

            // Each lambda captures its array, so the array's contents at the time GenerateCommand
            // runs decide the match.
            if (IdProfileData != null)
                dbQuery.AddWhere(q => IdProfileData.Contains(q.ID_PROFILE_DATA));
            if (IdProfile != null)
                dbQuery.AddWhere(q => IdProfile.Contains(q.ID_PROFILE));
            if (IdDataType != null)
                dbQuery.AddWhere(q => IdDataType.Contains(q.ID_DATA_TYPE));
            if (IndexNbr != null)
                dbQuery.AddWhere(q => IndexNbr.Contains(q.INDEX_NBR));
            // Null or empty customWhereClause text adds nothing.
            if (!string.IsNullOrEmpty(customWhereClause))
                dbQuery.AddCustomWhere(customWhereClause);

            // topCount is narrowed to int before being passed as the row limit.
            if (topCount != null)
                dbQuery.AddTake((int)topCount);

            // Selects all columns, so every PROFILE_DATA field is filled from the result set.
            List<PROFILE_DATA> queryResult = dbQuery.GenerateCommand("*")
                .ExecuteQuery<PROFILE_DATA>();

            if (queryResult == null || queryResult.Count == 0)
                return new List<CORE.OpProfileData>();

            // The fetched rows are passed to ConvertList as a DB_PROFILE_DATA array; no further
            // filtering happens after the query.
            DB_PROFILE_DATA[] myResult = queryResult.Select(q => q).ToArray();
            return CORE.OpProfileData.ConvertList(myResult, this);

        }
        #endregion ProfileData
    }
}
