/*
 * Reads task data, task statuses, task types, units and views from the local SQLite database and
 * turns the rows into business objects. Most filter methods build a query through SQLiteHelper,
 * adding one condition per non-null argument, plus an optional custom clause and row limit. They
 * then pass the rows, with this provider, to the matching ConvertList. A null filter argument adds
 * no condition, while an empty array matches no rows. Task data switches to a batch query when any
 * id list exceeds MaxItemsPerSqlTableType, and views are filtered in memory after the whole table
 * is loaded. Every method returns an empty list rather than null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Mobile.Common.Logger;


namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider
    {
		/// <summary>
		/// Returns TASK_DATA rows that match every supplied filter, converted to OpTaskData;
		/// mergeIntoCache, autoTransaction, transactionLevel and commandTimeout play no part in the
		/// query or the conversion here.
		/// </summary>
		public virtual List<OpTaskData> GetTaskDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false,
            long[] IdTaskData = null,int[] IdTask = null,long[] IdDataType = null,int[] IndexNbr = null
			, long? topCount = null, string customWhereClause = null
			, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0
		)
		{
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            List<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_DATA> result = null;

            // If any single array is longer than MaxItemsPerSqlTableType, the whole call takes the
            // batch path, shorter lists included; for example, a long IdTask together with a
            // two-element IdDataType still sends both through AddArgs.
            if ((IdTaskData != null && IdTaskData.Length > MaxItemsPerSqlTableType) ||
                (IdTask != null && IdTask.Length > MaxItemsPerSqlTableType) ||
                (IdDataType != null && IdDataType.Length > MaxItemsPerSqlTableType) ||
                (IndexNbr != null && IndexNbr.Length > MaxItemsPerSqlTableType)
                )
            {
                // The first eight bytes of a fresh Guid give a random 64-bit key that tags this
                // call's argument rows, and the same key is later passed to ExecuteQuery.
                var batchID = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);

                // Each list is registered under the batch with its own ordinal from 1 to 4 and its
                // column name; int arrays are widened to long first, and a null array is passed on
                // as null.
                SQLiteHelper.AddArgs(this.SQLiteClient, batchID, 1, "ID_TASK_DATA", IdTaskData?.ToList());
                SQLiteHelper.AddArgs(this.SQLiteClient, batchID, 2, "ID_TASK", IdTask?.Select(q => (long)q)?.ToList());
                SQLiteHelper.AddArgs(this.SQLiteClient, batchID, 3, "ID_DATA_TYPE", IdDataType?.ToList());
                SQLiteHelper.AddArgs(this.SQLiteClient, batchID, 4, "INDEX_NBR", IndexNbr?.Select(q => (long)q)?.ToList());

                // On this path the custom clause and topCount go straight to the batch query
                // instead of to a helper.
                result = SQLiteHelper.ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_DATA>(this.SQLiteClient, batchID, customWhereClause, topCount);
            }
            else
            {
                // When no list is oversized, the expression-based helper is used, and each
                // AddWhere below adds one more condition to the same command.
                SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_DATA> helper = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_DATA>(this.SQLiteClient.Database);

                if (IdTaskData != null) { helper.AddWhere(q => IdTaskData.Contains(q.ID_TASK_DATA) ); }
				if (IdTask != null) { helper.AddWhere(q => IdTask.Contains(q.ID_TASK) ); }
				if (IdDataType != null) { helper.AddWhere(q => IdDataType.Contains(q.ID_DATA_TYPE) ); }
				if (IndexNbr != null) { helper.AddWhere(q => IndexNbr.Contains(q.INDEX_NBR) ); }

                // A null or empty clause is skipped; otherwise the string is handed over
                // unchanged.
                if (!string.IsNullOrEmpty(customWhereClause)) { helper.AddCustomWhere(customWhereClause); }
				// topCount is narrowed from long to int, so only values within int range keep
				// their meaning.
				if (topCount != null) { helper.AddTake((int)topCount.Value); }

				result = helper.GenerateCommand().ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_DATA>();
            }

            // Callers always get a list back, never null.
            if (result == null || result.Count == 0)
                return new List<OpTaskData>();

            // The projection is an identity copy of the rows into an array, which is the form
            // ConvertList takes.
            var resultDB = (from q in result
                            select (q)
                           ).ToArray();

                // Only loadNavigationProperties is passed on to the conversion; this method's
                // transaction arguments are not.
                return LORROTEC.Suite.UI.Business.Objects.CORE.OpTaskData.ConvertList(resultDB, this, loadNavigationProperties);
            }


        /// <summary> 
        /// Returns a list of existing TaskStatuss from the database with additional filter parameters
        /// </summary>
        public virtual List<OpTaskStatus> GetTaskStatusFilter (bool loadNavigationProperties = true, bool mergeIntoCache = false, 
            int[] IdTaskStatus = null, long[] IdDescr = null, string Description = null, bool? IsFinished = null

            , long? topCount = null, string customWhereClause = null
            , bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0
		)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_STATUS> helper = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_STATUS>(this.SQLiteClient.Database);

            if (IdTaskStatus != null) { helper.AddWhere(q => IdTaskStatus.Contains(q.ID_TASK_STATUS) ); }
			if (IdDescr != null) { helper.AddWhere(q => IdDescr.Contains(q.ID_DESCR) ); }
			// Description is matched with Like rather than equality, so the caller's text acts as
			// a pattern; null or empty text adds no condition.
			if (!string.IsNullOrEmpty(Description)) { helper.AddWhere(q => q.DESCRIPTION.Like(Description) ); }
			// IsFinished filters only when it has a value, and then matches true or false exactly.
			if (IsFinished != null) { helper.AddWhere(q => q.IS_FINISHED == IsFinished.Value ); }

            if (!string.IsNullOrEmpty(customWhereClause)) { helper.AddCustomWhere(customWhereClause); }
			if (topCount != null) { helper.AddTake((int)topCount.Value); }

			List<Services.Common.Utils.SQLiteDB.TASK_STATUS> result = helper.GenerateCommand().ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_STATUS>();
            
            if (result == null || result.Count == 0)
                return new List<OpTaskStatus>();

            var resultDB = (from q in result
                            select (q)
                           ).ToArray();

            // Unlike the task data and task type readers, this reader forwards the caller's
            // transaction settings to ConvertList.
            return OpTaskStatus.ConvertList(resultDB, this, loadNavigationProperties, autoTransaction, transactionLevel, commandTimeout);
        }


        /// <summary> 
        /// Returns a list of existing TaskTypes from the database with additional filter parameters
        /// </summary>
        public virtual List<OpTaskType> GetTaskTypeFilter (bool loadNavigationProperties = true, bool mergeIntoCache = false, 
            int[] IdTaskType = null, int[] IdTaskTypeGroup = null, string Name = null, string Descr = null, bool? Remote = null, int[] DurationEstimate = null, int[] IdOperatorCreator = null, TypeDateTimeCode CreationDate = null, bool? Authorized = null, bool? LorrotecOperator = null

            , long? topCount = null, string customWhereClause = null
            , bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0
		)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_TYPE> helper = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_TYPE>(this.SQLiteClient.Database);

            if (IdTaskType != null) { helper.AddWhere(q => IdTaskType.Contains(q.ID_TASK_TYPE) ); }
			if (IdTaskTypeGroup != null) { helper.AddWhere(q => IdTaskTypeGroup.Contains(q.ID_TASK_TYPE_GROUP) ); }
			if (!string.IsNullOrEmpty(Name)) { helper.AddWhere(q => q.NAME.Like(Name) ); }
			if (!string.IsNullOrEmpty(Descr)) { helper.AddWhere(q => q.DESCR.Like(Descr) ); }
			if (Remote != null) { helper.AddWhere(q => q.REMOTE == Remote.Value ); }
			// DurationEstimate is compared against the underlying value of a nullable column.
			if (DurationEstimate != null) { helper.AddWhere(q => DurationEstimate.Contains(q.DURATION_ESTIMATE.Value) ); }
			if (IdOperatorCreator != null) { helper.AddWhere(q => IdOperatorCreator.Contains(q.ID_OPERATOR_CREATOR) ); }
			// CreationDate passes its two bounds and its mode to
			// CompareTypeDateTimeCodeToDateTime, and that method decides how the range applies to
			// CREATION_DATE.
			if (CreationDate != null) { helper.AddWhere(q => CompareTypeDateTimeCodeToDateTime(CreationDate.DateTime1, CreationDate.DateTime2, CreationDate.Mode, q.CREATION_DATE)); }
			if (Authorized != null) { helper.AddWhere(q => q.AUTHORIZED == Authorized.Value ); }
			if (LorrotecOperator != null) { helper.AddWhere(q => q.LORROTEC_OPERATOR == LorrotecOperator.Value ); }

            if (!string.IsNullOrEmpty(customWhereClause)) { helper.AddCustomWhere(customWhereClause); }
			if (topCount != null) { helper.AddTake((int)topCount.Value); }

			List<Services.Common.Utils.SQLiteDB.TASK_TYPE> result = helper.GenerateCommand().ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.TASK_TYPE>();

            if (result == null || result.Count == 0)
                return new List<OpTaskType>();

            var resultDB = (from q in result
                            select (q)
                           ).ToArray();

            // Conversion receives fixed transaction arguments (false, ReadUncommitted, 0) plus a
            // trailing true, whatever values this method was given.
            return OpTaskType.ConvertList(resultDB, this, loadNavigationProperties, false, System.Data.IsolationLevel.ReadUncommitted, 0, true);
        }


        /// <summary> 
        /// Returns a list of existing UniqueTypes from the database with additional filter parameters
        /// </summary>
        public virtual List<OpUniqueType> GetUniqueTypeFilter (bool loadNavigationProperties = true, bool mergeIntoCache = false, 
            int[] IdUniqueType = null, long[] IdDescr = null, string ProcName = null

            , long? topCount = null, string customWhereClause = null
            , bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0
		)
        {

            return new List<OpUniqueType>() { };
        }


        /// <summary> 
        /// Returns a list of existing Units from the database with additional filter parameters
        /// </summary>
        public virtual List<OpUnit> GetUnitFilter (bool loadNavigationProperties = true, bool mergeIntoCache = false, 
            int[] IdUnit = null, int[] IdUnitBase = null, double[] Scale = null, double[] Bias = null, string Name = null, long[] IdDescr = null

            , long? topCount = null, string customWhereClause = null
            , bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0
		)
        {
            SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.UNIT> helper = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.UNIT>(this.SQLiteClient.Database);

            if (IdUnit != null) { helper.AddWhere(q => IdUnit.Contains(q.ID_UNIT) ); }
			if (IdUnitBase != null) { helper.AddWhere(q => IdUnitBase.Contains(q.ID_UNIT_BASE) ); }
			// Scale and Bias are doubles matched by exact equality, so a value that differs only
			// by rounding will not match.
			if (Scale != null) { helper.AddWhere(q => Scale.Contains(q.SCALE) ); }
			if (Bias != null) { helper.AddWhere(q => Bias.Contains(q.BIAS) ); }
			if (!string.IsNullOrEmpty(Name)) { helper.AddWhere(q => q.NAME.Like(Name) ); }
			// IdDescr is compared against the underlying value of a nullable column.
			if (IdDescr != null) { helper.AddWhere(q => IdDescr.Contains(q.ID_DESCR.Value) ); }

            if (!string.IsNullOrEmpty(customWhereClause)) { helper.AddCustomWhere(customWhereClause); }
			if (topCount != null) { helper.AddTake((int)topCount.Value); }

			List<Services.Common.Utils.SQLiteDB.UNIT> result = helper.GenerateCommand().ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.UNIT>();

            if (result == null || result.Count == 0)
                return new List<OpUnit>();

            var resultDB = (from q in result
                            select (q)
                           ).ToArray();

            // Only the rows and this provider are passed, so every other conversion setting falls
            // to ConvertList's own defaults.
            return OpUnit.ConvertList(resultDB, this);
        }

        #region Special Filtered Read Methods
        /// <summary> 
        /// Returns a list of existing Views from the database with additional filter parameters
        /// </summary>
        public List<OpView> GetViewFilter(
            bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false,
            int[] IdView = null, string Name = null, int[] IdReferenceType = null
            , long? topCount = null, string customWhereClause = null
            , List<long> customDataTypes = null
            , bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0
            )
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            // The whole VIEW table is read with no filter in the query; the arguments are checked
            // later, against the converted objects.
            var fromSQL = this.SQLiteClient.Database.Table<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.VIEW>();

            // Count() runs on the table query before the rows are copied, so an empty table
            // returns early and nothing is converted.
            if (fromSQL == null || fromSQL.Count() == 0)
                return new List<OpView>() { };


            var resultDB = (from q in fromSQL
                            select (q)
                           ).ToArray();

            // Conversion gets fixed arguments instead of the caller's loadNavigationProperties,
            // loadCustomData, customDataTypes and transaction settings.
            var result = OpView.ConvertList(resultDB, this, false, false, null, false, System.Data.IsolationLevel.ReadUncommitted, 0);

            // Filtering happens in memory: a null array or an empty Name makes that test pass, and
            // Name must equal q.Name exactly with an ordinal comparison rather than Like. For
            // example, IdView {3, 5} with Name null keeps views 3 and 5 of any reference type.
            // topCount and customWhereClause are not applied.
            result = result.Where(q => 
                ((IdView != null ? IdView.Contains(q.IdView) : true) && 
                    (IdReferenceType != null ? IdReferenceType.Contains(q.IdReferenceType) : true) && 
                    (string.IsNullOrEmpty(Name) ? true: Name.Equals(q.Name)))
                    ).ToList();

            if (result == null || result.Count() == 0)
                return new List<OpView>() { };

            // The count is logged only when at least one view is left after filtering.
            MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, MobileLogger.Params(result.Count()));

            return result;
        }
        #endregion
    }
}
