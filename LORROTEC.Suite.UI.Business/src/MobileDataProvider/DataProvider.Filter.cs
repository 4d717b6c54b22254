/*
 * Builds filtered queries against the local SQLite database for action and actor records and turns
 * the matching rows into business objects. Each filter method creates a SQLiteHelper over
 * SQLiteClient.Database, adds one condition for each filter argument supplied, then an optional
 * raw clause and row limit, and finally runs a select of all columns. A null array or a null or
 * empty string adds no condition for that column, so a call with no filters returns every row.
 * Actions are wrapped row by row, while actors are handed to OpActor.ConvertList together with
 * this provider.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
    {
        #region Public members
        public virtual List<OpWorkType> WorkType { get; set; }

        public bool WorkTypeClassCacheEnabled { get; set; }
        /// <summary>
        /// Get-only, so callers can change the list's contents but cannot replace the list itself.
        /// </summary>
        public List<OpWorkTypeClass> WorkTypeClass { get; }

        public virtual bool WorkOrderJalberioIsFullCache { get; set; }
        public bool WorkOrderJalberioCacheEnabled { get; set; }
        public virtual List<OpWorkOrderJalberio> WorkOrderJalberio { get; set; }

        public virtual List<OpSupplierData> SupplierData { get; }
        public virtual bool SupplierDataCacheEnabled { get; set; }
        #endregion

        #region GetFromFilter

        /// <summary>
        /// Filter by action proprieties
        /// </summary>
        public virtual List<OpAction> GetActionFilter(
          bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdAction = null, long[] SerialNbr = null, long[] IdMeter = null, long[] IdLocation = null, int[] IdActionType = null, int[] IdActionStatus = null, long[] IdActionData = null, long[] IdActionParent = null, long[] IdDataArch = null, int[] IdModule = null, int[] IdOperator = null, TypeDateTimeCode CreationDate = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A new helper is built on every call, so conditions from earlier calls never carry
            // over; every AddWhere below adds to this one helper before the command is generated.
            SQLiteHelper<ACTION> sQLiteHelper = new SQLiteHelper<ACTION>(SQLiteClient.Database);

            // An empty array is not null, so it still adds a condition, and no row's value can be
            // contained in it.
            if (IdAction != null)
                sQLiteHelper.AddWhere(q => IdAction.Contains(q.ID_ACTION));

            if (SerialNbr != null)
            {
                // The nullable column is compared through .Value, so the filter matches against
                // the stored serial number itself.
                sQLiteHelper.AddWhere(q => SerialNbr.Contains(q.SERIAL_NBR.Value));
            }

            if (IdMeter != null)
            {
                sQLiteHelper.AddWhere(q => IdMeter.Contains(q.ID_METER.Value));
            }

            if (IdLocation != null)
            {
                sQLiteHelper.AddWhere(q => IdLocation.Contains(q.ID_LOCATION.Value));
            }

            if (IdActionType != null)
            {
                sQLiteHelper.AddWhere(q => IdActionType.Contains(q.ID_ACTION_TYPE));
            }
            if (IdActionStatus != null)
            {
                sQLiteHelper.AddWhere(q => IdActionStatus.Contains(q.ID_ACTION_STATUS));
            }
            if (IdActionData != null)
            {
                sQLiteHelper.AddWhere(q => IdActionData.Contains(q.ID_ACTION_DATA));
            }
            if (IdActionParent != null)
            {
                sQLiteHelper.AddWhere(q => IdActionParent.Contains(q.ID_ACTION_PARENT.Value));
            }
            if (IdDataArch != null)
            {
                sQLiteHelper.AddWhere(q => IdDataArch.Contains(q.ID_DATA_ARCH.Value));
            }
            if (IdModule != null)
            {
                sQLiteHelper.AddWhere(q => IdModule.Contains(q.ID_MODULE.Value));
            }
            if (IdOperator != null)
            {
                sQLiteHelper.AddWhere(q => IdOperator.Contains(q.ID_OPERATOR.Value));
            }
            if (CreationDate != null)
            {
                // All three parts of the range, DateTime1, DateTime2 and Mode, go to
                // CompareTypeDateTimeCodeToDateTime together with the row's CREATION_DATE.
                sQLiteHelper.AddWhere(q => CompareTypeDateTimeCodeToDateTime(CreationDate.DateTime1, CreationDate.DateTime2, CreationDate.Mode, q.CREATION_DATE));
            }

            // The raw clause text is added as given; an empty string is skipped the same way as
            // null.
            if (!string.IsNullOrEmpty(customWhereClause))
            {
                sQLiteHelper.AddCustomWhere(customWhereClause);
            }
            if (topCount != null)
            {
                // The long is cast to int; in the default unchecked context a value above
                // int.MaxValue wraps, so 2147483648 becomes -2147483648.
                sQLiteHelper.AddTake((int)topCount.Value);
            }

            // The select uses "*", so every column of ACTION is read and mapped into the row
            // objects.
            List<ACTION> query_result = sQLiteHelper.GenerateCommand("*").ExecuteQuery<ACTION>();

            // Callers always get a list back, never null, even when the query returns nothing.
            if (query_result == null || query_result.Count == 0)
                return new List<OpAction>();

            List<OpAction> result = new List<OpAction>(query_result.Count);
            // Each row is wrapped with the OpAction constructor. Unlike GetActorFilter,
            // loadNavigationProperties and the transaction settings are not passed on here.
            query_result.ToList().ForEach(db_object => result.Add(new OpAction(db_object)));
            return result;
        }

        public virtual List<OpActor> GetActorFilter(
            bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdActor = null, string Name = null, string Surname = null, string City = null, string Address = null, string Postcode = null, string Email = null, string Mobile = null, string Phone = null, int[] IdLanguage = null, string Description = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // The log entry is written before the query is built, so it is recorded even when the
            // query later fails.
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            SQLiteHelper<ACTOR> sQLiteHelper = new SQLiteHelper<ACTOR>(SQLiteClient.Database);

            if (IdActor != null)
            {
                sQLiteHelper.AddWhere(q => IdActor.Contains(q.ID_ACTOR));
            }

            if (!string.IsNullOrEmpty(Name))
            {
                // Text filters go through Like rather than plain equality; each non-empty string
                // adds its own condition.
                sQLiteHelper.AddWhere(q => q.NAME.Like(Name));
            }
            if (!string.IsNullOrEmpty(Surname))
            {
                sQLiteHelper.AddWhere(q => q.SURNAME.Like(Surname));
            }
            if (!string.IsNullOrEmpty(City))
            {
                sQLiteHelper.AddWhere(q => q.CITY.Like(City));
            }
            if (!string.IsNullOrEmpty(Address))
            {
                sQLiteHelper.AddWhere(q => q.ADDRESS.Like(Address));
            }
            if (!string.IsNullOrEmpty(Postcode))
            {
                sQLiteHelper.AddWhere(q => q.POSTCODE.Like(Postcode));
            }
            if (!string.IsNullOrEmpty(Email))
            {
                sQLiteHelper.AddWhere(q => q.EMAIL.Like(Email));
            }
            if (!string.IsNullOrEmpty(Mobile))
            {
                sQLiteHelper.AddWhere(q => q.MOBILE.Like(Mobile));
            }
            if (!string.IsNullOrEmpty(Phone))
            {
                sQLiteHelper.AddWhere(q => q.PHONE.Like(Phone));
            }
            if (!string.IsNullOrEmpty(Description))
            {
                sQLiteHelper.AddWhere(q => q.DESCRIPTION.Like(Description));
            }
            if (IdLanguage != null)
            {
                // IdLanguage is checked after the text filters. ID_LANGUAGE is read directly,
                // without .Value.
                sQLiteHelper.AddWhere(q => IdLanguage.Contains(q.ID_LANGUAGE));
            }
            if (!string.IsNullOrEmpty(customWhereClause))
            {
                sQLiteHelper.AddCustomWhere(customWhereClause);
            }
            if (topCount != null)
            {
                sQLiteHelper.AddTake((int)topCount.Value);
            }

            // As in GetActionFilter, the command selects all columns and maps them to ACTOR rows.
            List<ACTOR> query_result = sQLiteHelper.GenerateCommand("*").ExecuteQuery<ACTOR>();

            if (query_result == null || query_result.Count == 0)
                return new List<OpActor>();

            var db_data = query_result.Select(q => q).ToArray();
            // ConvertList gets this provider together with loadNavigationProperties and the
            // transaction and timeout settings, so any loading of related data happens inside that
            // conversion.
            return OpActor.ConvertList(db_data, this, loadNavigationProperties, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
        }
        #endregion
    }
}
