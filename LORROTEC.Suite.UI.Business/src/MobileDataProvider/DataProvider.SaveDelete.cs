using System;
using System.Collections.Generic;
using System.Linq;

using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using SQLiteDB = LORROTEC.Suite.Services.Common.Utils.SQLiteDB;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    /// <summary>
    /// Saving and deleting used through IDataProvider. Rows of tables kept in the local database
    /// are written there; the other objects are kept in the per-id dictionaries of this class.
    /// New objects (id 0) get negative ids, as in SaveTaskData, so that they never collide with
    /// ids given out by the server.
    /// </summary>
    public partial class MobileDataProvider : IDataProvider
    {
        #region Id helpers
        /// <summary>
        /// The next local id below every id of the column: -1 when the table holds no negative id.
        /// </summary>
        private long NextLocalId(string table, string column)
        {
            long min = SQLiteClient.Database.ExecuteScalar<long>("SELECT IFNULL(MIN(" + column + "), 0) FROM " + table);
            return min >= 0 ? -1 : min - 1;
        }

        /// <summary>
        /// The next local id below every key of a cache dictionary: -1 when it holds no negative key.
        /// </summary>
        private static long NextLocalId(IEnumerable<long> keys)
        {
            long min = keys.DefaultIfEmpty(0).Min();
            return min >= 0 ? -1 : min - 1;
        }

        private static string ToSQLiteValue(object value) => value == null ? null : value.ToString();

        /// <summary>
        /// Keeps the object in its per-id dictionary; a new one (id 0) gets a local id. Returns the id.
        /// </summary>
        private static long KeepInDict<T>(Dictionary<long, T> dict, T toBeSaved, long id, Action<long> setId)
        {
            if (id == 0)
                setId(id = NextLocalId(dict.Keys));
            dict[id] = toBeSaved;
            return id;
        }

        /// <summary>
        /// Keeps an object that has no id of its own by reference in its list. Returns its position.
        /// </summary>
        private static long KeepInList<T>(List<T> list, T toBeSaved)
        {
            if (!list.Contains(toBeSaved))
                list.Add(toBeSaved);
            return list.IndexOf(toBeSaved);
        }
        #endregion

        #region Local database
        /// <summary>
        /// Deletes the location row from the local database and drops it from LocationDict.
        /// </summary>
        public virtual void DeleteLocation(OpLocation toBeDeleted)
        {
            SQLiteClient.Database.Delete<SQLiteDB.LOCATION>(toBeDeleted.ID_LOCATION);
            LocationDict.Remove(toBeDeleted.ID_LOCATION);
        }

        public virtual void DeleteDataFormatGroupDetails(OpDataFormatGroupDetails toBeDeleted)
        {
            SQLiteClient.Database.Execute("DELETE FROM DATA_FORMAT_GROUP_DETAILS WHERE ID_DATA_FORMAT_GROUP = ? AND ID_DATA_TYPE = ?", toBeDeleted.ID_DATA_FORMAT_GROUP, toBeDeleted.ID_DATA_TYPE);
        }

        /// <summary>
        /// Deletes the group row; the data types assigned to it are removed with DeleteDataTypeInGroup.
        /// </summary>
        public virtual void DeleteDataTypeGroup(OpDataTypeGroup toBeDeleted)
        {
            SQLiteClient.Database.Execute("DELETE FROM DATA_TYPE_GROUP WHERE ID_DATA_TYPE_GROUP = ?", toBeDeleted.ID_DATA_TYPE_GROUP);
        }

        public virtual void DeleteDataTypeInGroup(OpDataTypeInGroup toBeDeleted)
        {
            SQLiteClient.Database.Execute("DELETE FROM DATA_TYPE_IN_GROUP WHERE ID_DATA_TYPE_GROUP = ? AND ID_DATA_TYPE = ?", toBeDeleted.ID_DATA_TYPE_GROUP, toBeDeleted.ID_DATA_TYPE);
        }

        /// <summary>
        /// Writes the description in its language, replacing the stored text of the same id and
        /// language. A new description (id 0) gets a local id. Returns the id.
        /// </summary>
        public virtual long SaveDescr(OpDescr toBeSaved)
        {
            if (toBeSaved.ID_DESCR == 0)
                toBeSaved.ID_DESCR = NextLocalId("DESCR", "ID_DESCR");
            SQLiteClient.Database.Execute("DELETE FROM DESCR WHERE ID_DESCR = ? AND ID_LANGUAGE = ?", toBeSaved.ID_DESCR, toBeSaved.ID_LANGUAGE);
            SQLiteClient.Database.Insert(new SQLiteDB.DESCR
            {
                ID_DESCR = toBeSaved.ID_DESCR,
                ID_LANGUAGE = toBeSaved.ID_LANGUAGE,
                DESCRIPTION = toBeSaved.DESCRIPTION,
                EXTENDED_DESCRIPTION = toBeSaved.EXTENDED_DESCRIPTION,
                ID_SERVER = toBeSaved.ID_SERVER
            });
            return toBeSaved.ID_DESCR;
        }

        public virtual void DeleteDescr(OpDescr toBeDeleted)
        {
            SQLiteClient.Database.Execute("DELETE FROM DESCR WHERE ID_DESCR = ? AND ID_LANGUAGE = ?", toBeDeleted.ID_DESCR, toBeDeleted.ID_LANGUAGE);
        }

        /// <summary>
        /// Inserts or replaces the distributor data row. Returns its id.
        /// </summary>
        public virtual long SaveDistributorData(OpDistributorData toBeSaved)
        {
            if (toBeSaved.ID_DISTRIBUTOR_DATA == 0)
                toBeSaved.ID_DISTRIBUTOR_DATA = NextLocalId("DISTRIBUTOR_DATA", "ID_DISTRIBUTOR_DATA");
            SQLiteClient.Database.InsertOrReplace(new SQLiteDB.DISTRIBUTOR_DATA
            {
                ID_DISTRIBUTOR_DATA = toBeSaved.ID_DISTRIBUTOR_DATA,
                ID_DISTRIBUTOR = toBeSaved.ID_DISTRIBUTOR,
                ID_DATA_TYPE = toBeSaved.ID_DATA_TYPE,
                INDEX_NBR = toBeSaved.INDEX_NBR,
                VALUE = ToSQLiteValue(toBeSaved.VALUE)
            });
            return toBeSaved.ID_DISTRIBUTOR_DATA;
        }

        public virtual void DeleteDistributorData(OpDistributorData toBeDeleted)
        {
            SQLiteClient.Database.Delete<SQLiteDB.DISTRIBUTOR_DATA>(toBeDeleted.ID_DISTRIBUTOR_DATA);
        }

        /// <summary>
        /// Inserts or replaces the module data row. Returns its id.
        /// </summary>
        public virtual long SaveModuleData(OpModuleData toBeSaved)
        {
            if (toBeSaved.ID_MODULE_DATA == 0)
                toBeSaved.ID_MODULE_DATA = NextLocalId("MODULE_DATA", "ID_MODULE_DATA");
            SQLiteClient.Database.InsertOrReplace(new SQLiteDB.MODULE_DATA
            {
                ID_MODULE_DATA = toBeSaved.ID_MODULE_DATA,
                ID_MODULE = toBeSaved.ID_MODULE,
                ID_DATA_TYPE = toBeSaved.ID_DATA_TYPE,
                INDEX_NBR = toBeSaved.INDEX_NBR,
                VALUE = ToSQLiteValue(toBeSaved.VALUE)
            });
            return toBeSaved.ID_MODULE_DATA;
        }

        /// <summary>
        /// Inserts or replaces the profile data row. Returns its id.
        /// </summary>
        public virtual long SaveProfileData(OpProfileData toBeSaved)
        {
            if (toBeSaved.ID_PROFILE_DATA == 0)
                toBeSaved.ID_PROFILE_DATA = NextLocalId("PROFILE_DATA", "ID_PROFILE_DATA");
            SQLiteClient.Database.InsertOrReplace(new SQLiteDB.PROFILE_DATA
            {
                ID_PROFILE_DATA = toBeSaved.ID_PROFILE_DATA,
                ID_PROFILE = toBeSaved.ID_PROFILE,
                ID_DATA_TYPE = toBeSaved.ID_DATA_TYPE,
                INDEX_NBR = toBeSaved.INDEX_NBR,
                VALUE = ToSQLiteValue(toBeSaved.VALUE),
                ID_SERVER = toBeSaved.ID_SERVER
            });
            return toBeSaved.ID_PROFILE_DATA;
        }

        /// <summary>
        /// Writes the operator setting to the local database and, with useDBCollector, also sends
        /// it to the server as an operator setting. Returns its id.
        /// </summary>
        public virtual long SaveOperatorData(OpOperatorData toBeSaved, bool useDBCollector = false)
        {
            if (useDBCollector)
                DBCollectorClient.OpxSaveOperatorSettings(toBeSaved.ID_OPERATOR, new List<OpOperatorData> { toBeSaved });
            if (toBeSaved.ID_OPERATOR_DATA == 0)
                toBeSaved.ID_OPERATOR_DATA = NextLocalId("OPERATOR_DATA", "ID_OPERATOR_DATA");
            SQLiteClient.Database.Execute("DELETE FROM OPERATOR_DATA WHERE ID_OPERATOR_DATA = ?", toBeSaved.ID_OPERATOR_DATA);
            SQLiteClient.Database.Insert(new SQLiteDB.OPERATOR_DATA(toBeSaved));
            return toBeSaved.ID_OPERATOR_DATA;
        }

        /// <summary>
        /// Deletes the operator setting from the local database. The server has no call to delete a
        /// single setting, so useDBCollector is not used.
        /// </summary>
        public virtual void DeleteOperatorData(OpOperatorData toBeDeleted, bool useDBCollector = false)
        {
            SQLiteClient.Database.Execute("DELETE FROM OPERATOR_DATA WHERE ID_OPERATOR_DATA = ?", toBeDeleted.ID_OPERATOR_DATA);
        }
        #endregion

        #region Per-id dictionaries
        public virtual void DeleteDataFormatGroup(OpDataFormatGroup toBeDeleted) => DataFormatGroupDict.Remove(toBeDeleted.ID_DATA_FORMAT_GROUP);

        public virtual long SaveConsumerData(OpConsumerData toBeSaved) => KeepInDict(ConsumerDataDict, toBeSaved, toBeSaved.ID_CONSUMER_DATA, id => toBeSaved.ID_CONSUMER_DATA = id);

        public virtual void DeleteConsumerData(OpConsumerData toBeDeleted) => ConsumerDataDict.Remove(toBeDeleted.ID_CONSUMER_DATA);

        public virtual long SaveConsumerTypeData(OpConsumerTypeData toBeSaved) => KeepInDict(ConsumerTypeDataDict, toBeSaved, toBeSaved.ID_CONSUMER_TYPE_DATA, id => toBeSaved.ID_CONSUMER_TYPE_DATA = id);

        public virtual long SaveIssueData(OpIssueData toBeSaved) => KeepInDict(IssueDataDict, toBeSaved, toBeSaved.ID_ISSUE_DATA, id => toBeSaved.ID_ISSUE_DATA = id);

        public virtual void DeleteIssueData(OpIssueData toBeDeleted) => IssueDataDict.Remove(toBeDeleted.ID_ISSUE_DATA);

        public virtual long SavePackageData(OpPackageData toBeSaved) => KeepInDict(PackageDataDict, toBeSaved, toBeSaved.ID_PACKAGE_DATA, id => toBeSaved.ID_PACKAGE_DATA = id);

        public virtual void DeletePackageData(OpPackageData toBeDeleted) => PackageDataDict.Remove(toBeDeleted.ID_PACKAGE_DATA);

        /// <summary>
        /// Report data carries no id of its own, so it is kept by reference in the ReportData list.
        /// The server has no call for it, so useDBCollector is not used. Returns the position of
        /// the item in the list.
        /// </summary>
        public virtual long SaveReportData(OpReportData toBeSaved, bool useDBCollector = false) => KeepInList(ReportData ??= new List<OpReportData>(), toBeSaved);

        public virtual void DeleteReportData(OpReportData toBeDeleted, bool useDBCollector = false) => ReportData?.Remove(toBeDeleted);

        /// <summary>
        /// Route data carries no id of its own, so it is kept by reference in the RouteData list.
        /// Returns the position of the item in the list.
        /// </summary>
        public virtual long SaveRouteData(OpRouteData toBeSaved) => KeepInList(RouteData ??= new List<OpRouteData>(), toBeSaved);

        public virtual void DeleteRouteData(OpRouteData toBeDeleted) => RouteData?.Remove(toBeDeleted);

        /// <summary>
        /// Route point data carries no id of its own, so it is kept by reference in the
        /// RoutePointData list. Returns the position of the item in the list.
        /// </summary>
        public virtual long SaveRoutePointData(OpRoutePointData toBeSaved) => KeepInList(RoutePointData ??= new List<OpRoutePointData>(), toBeSaved);

        public virtual long SaveSessionData(OpSessionData toBeSaved) => KeepInDict(SessionDataDict, toBeSaved, toBeSaved.ID_SESSION_DATA, id => toBeSaved.ID_SESSION_DATA = id);

        public virtual void DeleteSessionData(OpSessionData toBeDeleted) => SessionDataDict.Remove(toBeDeleted.ID_SESSION_DATA);

        public virtual long SaveSystemData(OpSystemData toBeSaved) => KeepInDict(SystemDataDict, toBeSaved, toBeSaved.ID_SYSTEM_DATA, id => toBeSaved.ID_SYSTEM_DATA = id);

        public virtual long SaveTariffData(OpTariffData toBeSaved) => KeepInDict(TariffDataDict, toBeSaved, toBeSaved.ID_TARIFF_DATA, id => toBeSaved.ID_TARIFF_DATA = id);
        #endregion
    }
}
