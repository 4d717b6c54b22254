/*
 * Reads data-format-group details, data types and data-type classes from the local SQLite database
 * and turns the rows into business objects. Each method builds a SQLiteHelper over one table and
 * adds one where condition for each filter argument that is not null. It then adds an optional raw
 * where clause and an optional row limit, generates the command and runs the query. A null or
 * empty result becomes a new empty list. Otherwise the rows are cast to their DB_ types and
 * passed, with this provider, to the matching ConvertList.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common;
using LORROTEC.Suite.Services.Common.Utils;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using OpDataType = LORROTEC.Suite.UI.Business.Objects.CORE.OpDataType;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider
    {

        /// <summary>
        /// Returns format-group detail rows matching every supplied filter. Passing no filters
        /// reads the whole table.
        /// </summary>
        public virtual List<OpDataFormatGroupDetails> GetDataFormatGroupDetailsFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int32[] IdDataFormatGroup = null, Int64[] IdDataType = null, Int32[] IdDataTypeFormatIn = null, Int32[] IdDataTypeFormatOut = null, Int32[] IdUnitIn = null, Int32[] IdUnitOut = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // This is the only one of the three methods that logs before it queries.
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            #region SQLite

            List<DATA_FORMAT_GROUP_DETAILS> objects = null;
            // The helper is created fresh on each call, so no filter carries over between calls.
            SQLiteHelper<DATA_FORMAT_GROUP_DETAILS> sqliteHelper = new SQLiteHelper<DATA_FORMAT_GROUP_DETAILS>(this.SQLiteClient.Database);

            // A null array adds no condition for that column. Each non-null array restricts the
            // column to the ids it holds.
            if (IdDataFormatGroup != null)
                sqliteHelper.AddWhere(q => IdDataFormatGroup.Contains(q.ID_DATA_FORMAT_GROUP));
            if (IdDataType != null)
                sqliteHelper.AddWhere(q => IdDataType.Contains(q.ID_DATA_TYPE));
            // The casts turn the row's format and unit columns into int so they can be compared
            // with the int arrays.
            if (IdDataTypeFormatIn != null)
                sqliteHelper.AddWhere(q => IdDataTypeFormatIn.Contains((int)q.ID_DATA_TYPE_FORMAT_IN));
            if (IdDataTypeFormatOut != null)
                sqliteHelper.AddWhere(q => IdDataTypeFormatOut.Contains((int)q.ID_DATA_TYPE_FORMAT_OUT));
            if (IdUnitIn != null)
                sqliteHelper.AddWhere(q => IdUnitIn.Contains((int)q.ID_UNIT_IN));
            if (IdUnitOut != null)
                sqliteHelper.AddWhere(q => IdUnitOut.Contains((int)q.ID_UNIT_OUT));
            // The raw clause is added as given, next to the typed conditions, for filters the
            // parameters cannot express.
            if (!string.IsNullOrEmpty(customWhereClause))
                sqliteHelper.AddCustomWhere(customWhereClause);
            // The explicit long-to-int cast is unchecked. A topCount of 3000000000 wraps to
            // -1294967296 before it reaches AddTake.
            if (topCount != null)
                sqliteHelper.AddTake((int)topCount);

            // All conditions must be added before GenerateCommand, which builds the command from
            // the helper's state.
            objects = sqliteHelper
                .GenerateCommand()
                .ExecuteQuery<DATA_FORMAT_GROUP_DETAILS>();

            // Callers always get a list, never null, even when nothing matches.
            if (objects == null || objects.Count == 0)
                return new List<OpDataFormatGroupDetails>();

            // ConvertList works on DB_ rows, so each table row is cast and the results are
            // gathered into an array.
            DB_DATA_FORMAT_GROUP_DETAILS[] _objects = objects.Select(q => (DB_DATA_FORMAT_GROUP_DETAILS)q).ToArray();

            // loadNavigationProperties is passed through here, and ConvertList receives this
            // provider.
            return OpDataFormatGroupDetails.ConvertList(_objects, this, loadNavigationProperties);

            #endregion
        }

        /// <summary>
        /// Builds the same kind of query over DATA_TYPE, with extra text, id and boolean-flag
        /// filters.
        /// </summary>
        public virtual List<OpDataType> GetDataTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int64[] IdDataType = null, String Name = null, Int64[] IdDescr = null, Int32[] IdDataTypeClass = null, Int32[] IdReferenceType = null, Int32[] IdDataTypeFormat = null, Boolean? IsArchiveOnly = null, Boolean? IsRemoteRead = null, Boolean? IsRemoteWrite = null, Boolean? IsEditable = null, Int32[] IdUnit = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            #region SQLite

            List<DATA_TYPE> objects = null;
            SQLiteHelper<DATA_TYPE> sqliteHelper = new SQLiteHelper<DATA_TYPE>(this.SQLiteClient.Database);

            if (IdDataType != null)
                sqliteHelper.AddWhere(q => IdDataType.Contains(q.ID_DATA_TYPE));
            // Name goes to Like exactly as given. A null or empty Name adds no name condition.
            if (!string.IsNullOrEmpty(Name))
                sqliteHelper.AddWhere(q => q.NAME.Like(Name));
            // The row's description id is cast to Int64 to match the long array.
            if (IdDescr != null)
                sqliteHelper.AddWhere(q => IdDescr.Contains((Int64)q.ID_DESCR));
            if (IdDataTypeClass != null)
                sqliteHelper.AddWhere(q => IdDataTypeClass.Contains(q.ID_DATA_TYPE_CLASS));
            if (IdReferenceType != null)
                sqliteHelper.AddWhere(q => IdReferenceType.Contains((int)q.ID_REFERENCE_TYPE));
            if (IdDataTypeFormat != null)
                sqliteHelper.AddWhere(q => IdDataTypeFormat.Contains((int)q.ID_DATA_TYPE_FORMAT));
            // Each flag left null matches either value. When a flag is set, the column must equal it.
            if (IsArchiveOnly != null)
                sqliteHelper.AddWhere(q => q.IS_ARCHIVE_ONLY == IsArchiveOnly.Value);
            if (IsRemoteRead != null)
                sqliteHelper.AddWhere(q => q.IS_REMOTE_READ == IsRemoteRead.Value);
            if (IsRemoteWrite != null)
                sqliteHelper.AddWhere(q => q.IS_REMOTE_WRITE == IsRemoteWrite.Value);
            if (IsEditable != null)
                sqliteHelper.AddWhere(q => q.IS_EDITABLE == IsEditable.Value);
            // The unit column is compared directly, with no cast, unlike the format-group unit
            // columns above.
            if (IdUnit != null)
                sqliteHelper.AddWhere(q => IdUnit.Contains(q.ID_UNIT));
            if (!string.IsNullOrEmpty(customWhereClause))
                sqliteHelper.AddCustomWhere(customWhereClause);
            if (topCount != null)
                sqliteHelper.AddTake((int)topCount);

            objects = sqliteHelper
                .GenerateCommand()
                .ExecuteQuery<DATA_TYPE>();

            if (objects == null || objects.Count == 0)
                return new List<OpDataType>();

            DB_DATA_TYPE[] _objects = objects.Select(q => (DB_DATA_TYPE)q).ToArray();

            // Unlike the other two methods, this call passes only the rows and the provider to
            // ConvertList.
            return OpDataType.ConvertList(_objects, this);

            #endregion

        }

        /// <summary>
        /// Returns data-type classes, filtered by class id, description id and name. It follows the
        /// same build, run and convert steps as the methods above.
        /// </summary>
        public virtual List<OpDataTypeClass> GetDataTypeClassFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int32[] IdDataTypeClass = null, String Name = null, Int64[] IdDescr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            #region SQLite

            List<DATA_TYPE_CLASS> objects = null;
            SQLiteHelper<DATA_TYPE_CLASS> sqliteHelper = new SQLiteHelper<DATA_TYPE_CLASS>(this.SQLiteClient.Database);

            // Condition order here has no effect on which rows match, since a row must satisfy
            // every condition added.
            if (IdDescr != null)
                sqliteHelper.AddWhere(q => IdDescr.Contains((Int64)q.ID_DESCR));
            if (IdDataTypeClass != null)
                sqliteHelper.AddWhere(q => IdDataTypeClass.Contains(q.ID_DATA_TYPE_CLASS));
            if (!string.IsNullOrEmpty(Name))
                sqliteHelper.AddWhere(q => q.NAME.Like(Name));
            if (!string.IsNullOrEmpty(customWhereClause))
                sqliteHelper.AddCustomWhere(customWhereClause);
            if (topCount != null)
                sqliteHelper.AddTake((int)topCount);

            objects = sqliteHelper
                .GenerateCommand()
                .ExecuteQuery<DATA_TYPE_CLASS>();

            if (objects == null || objects.Count == 0)
                return new List<OpDataTypeClass>();

            DB_DATA_TYPE_CLASS[] _objects = objects.Select(q => (DB_DATA_TYPE_CLASS)q).ToArray();

            // The rows become OpDataTypeClass objects, again through ConvertList with this
            // provider.
            return OpDataTypeClass.ConvertList(_objects, this);

            #endregion
        }
    }
}
