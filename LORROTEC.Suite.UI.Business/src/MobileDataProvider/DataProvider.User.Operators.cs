/*
 * Reads operators from the local SQLite database by building a filtered query and converting the
 * rows into business objects, and forwards logged-operator lookup, operator settings and password
 * changes to DBCollectorClient. The other members are plain auto-properties holding cached lists
 * and cache flags for roles, role groups, route definitions, work data, areas and schedules. No
 * shown method reads or fills them.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Utils;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : UI.Business.Objects.Util.IMobileDataProvider, IDataProvider
    {
        #region OPERATOR
        /// <summary>
        /// Each filter argument that is non-null (or a non-empty string) adds one condition to the
        /// query, and one left null adds none. With no filters at all, every OPERATOR row is read.
        /// </summary>
        public virtual List<OpOperator> GetOperatorFilter(
           bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false
           , int[] IdOperator = null
           , int[] IdActor = null
           , int[] IdDistributor = null
           , long[] SerialNbr = null
           , string Login = null
           , string Password = null
           , bool? IsBlocked = null
           , string Description = null
           , long? topCount = null
           , string customWhereClause = null
           , List<long> customDataTypes = null
           , bool autoTransaction = true
           , IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted
           , int commandTimeout = 0
           )
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            SQLiteHelper<OPERATOR> where = new SQLiteHelper<OPERATOR>(SQLiteClient.Database);

            if (IdOperator != null) { where.AddWhere<OPERATOR>(q => IdOperator.Contains(q.ID_OPERATOR)); }
            if (IdActor != null) { where.AddWhere<OPERATOR>(q => IdActor.Contains(q.ID_ACTOR)); }
            if (IdDistributor != null) { where.AddWhere<OPERATOR>(q => IdDistributor.Contains(q.ID_DISTRIBUTOR)); }
            // Rows are matched on the value inside the nullable SERIAL_NBR column.
            if (SerialNbr != null) { where.AddWhere<OPERATOR>(q => SerialNbr.Contains(q.SERIAL_NBR.Value)); }
            // Login, Password and Description are matched with Like, using the caller's string
            // exactly as passed.
            if (!string.IsNullOrEmpty(Login)) { where.AddWhere<OPERATOR>(q => q.LOGIN.Like(Login)); }
            if (!string.IsNullOrEmpty(Password)) { where.AddWhere<OPERATOR>(q => q.PASSWORD.Like(Password)); }
            if (IsBlocked != null) { where.AddWhere<OPERATOR>(q => q.IS_BLOCKED == IsBlocked.Value); }
            if (!string.IsNullOrEmpty(Description)) { where.AddWhere<OPERATOR>(q => q.DESCRIPTION.Like(Description)); }
            // The custom clause is added as raw text alongside the typed conditions.
            if (!string.IsNullOrEmpty(customWhereClause)) { where.AddCustomWhere(customWhereClause); }
            // topCount is narrowed to int and applied as a row limit. For example, 50 limits the
            // result to at most 50 operators.
            if (topCount != null) { where.AddTake((int)topCount.Value); }

            // A null or empty result returns a new empty list rather than null, so callers can
            // always iterate the result.
            List<OPERATOR> lst = where.GenerateCommand("*").ExecuteQuery<OPERATOR>();
            if (lst == null || lst.Count == 0) return new List<OpOperator>();

            // The OPERATOR rows are handed on as a DB_OPERATOR array, the type that ConvertList
            // takes.
            DB_OPERATOR[] toBeConverted = lst.Select(q => q).ToArray();
            // Passing this provider lets the conversion load navigation properties and custom data
            // through the same provider, using the given transaction and timeout settings.
            return OpOperator.ConvertList(db_objects: toBeConverted,
                dataProvider: this,
                autoTransaction: autoTransaction,
                transactionLevel: transactionLevel,
                commandTimeout: commandTimeout,
                loadNavigationProperties: loadNavigationProperties, loadCustomData: loadCustomData, customDataTypes: customDataTypes);
        }

        /// <summary>
        /// The logged operator comes from the collector service, not from SQLite. Any exception is
        /// passed on to the caller.
        /// </summary>
        public virtual OpOperator GetLoggedOperator()
        {
            try
            {
                return DBCollectorClient.OpxGetLoggedOperator();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only the collector path exists, so passing false for useDBCollector always throws
        /// NotSupportedException.
        /// </summary>
        public virtual object[] GetOperatorSettings(int idOperator, long[] idDataType, bool useDBCollector = true)
        {
            if (useDBCollector)
            {
                return DBCollectorClient.OpxGetOperatorSettings(idOperator, idDataType);
            }
            else throw new NotSupportedException();
        }

        /// <summary>
        /// As with reading settings, saving works only through the collector, and useDBCollector
        /// set to false throws NotSupportedException.
        /// </summary>
        public virtual void SaveOperatorSettings(int idOperator, List<OpOperatorData> settings, bool useDBCollector = true)
        {
            if (useDBCollector)
            {
                DBCollectorClient.OpxSaveOperatorSettings(idOperator, settings);
            }
            else throw new NotSupportedException();
        }

        /// <summary>
        /// This overload takes only a login and calls the collector's reset operation, tagged with
        /// the MOBILE_DEVICE module.
        /// </summary>
        public virtual void ChangeOperatorPassword(string login)
        {
            try
            {
                DBCollectorClient.OpxResetOperatorPassword(login, LORROTEC.Suite.Common.Enums.Module.MOBILE_DEVICE, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// All four arguments go to the collector unchanged, and idOperator may be null.
        /// </summary>
        public virtual void ChangeOperatorPassword(int? idOperator, string guid, string newPassword, string oldPassword)
        {
            try
            {
                DBCollectorClient.OpxChangeOperatorPassword(idOperator, guid, newPassword, oldPassword);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion OPERATOR

        #region OPERATORROLE
        /// <summary>
        /// The role cache flags and list are plain settable state with no loading logic here.
        /// </summary>
        public virtual bool OperatorRoleIsFullCache { get; set; }

        public virtual bool OperatorRoleCacheEnabled { get; set; }

        public virtual List<OpOperatorRole> OperatorRole { get; set; }
        #endregion OPERATORROLE

        #region ROLEGROUP
        public virtual bool RoleGroupIsFullCache { get; set; }

        public virtual bool RoleGroupCacheEnabled { get; set; }

        public virtual List<OpRoleGroup> RoleGroup { get; set; }
        #endregion ROLEGROUP

        #region ROUTEDEF
        public virtual List<OpRouteDefLocationData> RouteDefLocationData { get; set; }
        #endregion ROUTEDEF

        #region WORKDATA

        public virtual bool WorkDataIsFullCache { get; set; }

        public virtual bool WorkDataCacheEnabled { get; set; }

        public virtual List<OpWorkData> WorkData { get; set; }
        #endregion WORKDATA

        #region CUSTOM.AREA
        /// <summary>
        /// AreaCount is set independently and is not computed from the Area list.
        /// </summary>
        public virtual int AreaCount { get; set; }
        public virtual List<OpArea> Area { get; set; }
        #endregion custom.area

        #region SCHEDULEACTION
        public virtual bool ScheduleActionIsFullCache { get; set; }

        /// <summary>
        /// Unlike its neighbours, this property is not virtual, so subclasses cannot override it.
        /// </summary>
        public bool ScheduleActionCacheEnabled { get; set; }

        public virtual List<OpScheduleAction> ScheduleAction { get; set; }
        #endregion SCHEDULEACTION

        #region SCHEDULEWORK
        /// <summary>
        /// These schedule-work members are also not virtual, and there is no cache-enabled flag for
        /// them.
        /// </summary>
        public bool ScheduleWorkIsFullCache { get; set; }

        public List<OpScheduleWork> ScheduleWork { get; set; }
        #endregion SCHEDULEWORK
    }
}
