using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    /// <summary>
    /// Overloads that take the argument lists the callers use (other argument names, fewer or
    /// more flags) and hand over to the provider's own methods.
    /// </summary>
    public partial class MobileDataProvider : IDataProvider
    {
        #region Overloads with the argument lists of the IDataProvider callers
        /// <summary>
        /// Action types read through the DB collector (see the DB_ACTION_TYPE[] overload) and
        /// wrapped as business objects; with mergeIntoCache they are also stored in ActionTypeDict.
        /// Action types have no navigation properties to load.
        /// </summary>
        public virtual List<OpActionType> GetActionTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdActionType = null, int[] IdActionTypeClass = null, string Name = null, string PluginName = null, long[] IdDescr = null, bool? IsActionDataFixed = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var result = GetActionTypeFilter(IdActionType, IdActionTypeClass, Name, PluginName, IdDescr, IsActionDataFixed, topCount, customWhereClause, autoTransaction, transactionLevel, commandTimeout);
            var ret = result == null ? new List<OpActionType>() : result.Select(q => new OpActionType(q)).ToList();
            if (mergeIntoCache)
                ret.ForEach(q => ActionTypeDict[q.ID_ACTION_TYPE] = q);
            return ret;
        }

        /// <summary>
        /// Data rows of the given devices and data types. Data rows have no module of their own, so
        /// loadmodule adds nothing to what loadnavigationproperies loads.
        /// </summary>
        public virtual List<OpData> GetDataFilter(bool loadmodule, bool loadnavigationproperies, long[] serialnbr, long[] iddatatype)
            => GetDataFilter(loadNavigationProperties: loadnavigationproperies, SerialNbr: serialnbr, IdDataType: iddatatype);

        public virtual OpDeviceTypeClass GetDeviceTypeClass(int Id) => GetDeviceTypeClass(new[] { Id }, false).FirstOrDefault();

        public virtual List<OpDeviceTypeClass> GetDeviceTypeClass(int[] Ids) => GetDeviceTypeClass(Ids, false);

        /// <summary>
        /// Modules are always read from the local MODULE table (see GetModule(int[])), so
        /// queryDatabase and the transaction arguments change nothing.
        /// </summary>
        public virtual List<OpModule> GetModule(int[] Ids, bool queryDatabase, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout)
            => GetModule(Ids);

        /// <summary>
        /// The module data filter with the argument names of OpModule. MODULE_DATA has no validity
        /// dates or state, so selectValidFrom_dt, selectValidTo_dt and selectState_dt select nothing
        /// further, and selectModule adds nothing to selectModuleNavigation.
        /// </summary>
        public virtual List<OpModuleData> GetModuleDataFilter(bool selectModule, bool selectModuleNavigation, long[] selectModuleData, int[] selectModuleIds, long[] selectDataTypeIds, TypeDateTimeCode selectValidFrom_dt, TypeDateTimeCode selectValidTo_dt, int[] selectState_dt, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout)
            => GetModuleDataFilter(loadNavigationProperties: selectModuleNavigation, mergeIntoCache: false, IdModuleData: selectModuleData, IdModule: selectModuleIds, IdDataType: selectDataTypeIds, IndexNbr: null,
                autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);

        /// <summary>
        /// The operator data filter with the argument names of OpOperator.
        /// </summary>
        public virtual List<OpOperatorData> GetOperatorDataFilter(bool loadNavigationProperties, bool mergeIntoCache, int[] idOperator, long[] idType, int[] iddistributor, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout)
            => GetOperatorDataFilter(loadNavigationProperties: loadNavigationProperties, mergeIntoCache: mergeIntoCache, IdOperator: idOperator, IdDataType: idType, IdDistributor: iddistributor,
                autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);

        /// <summary>
        /// Profiles are always read from the local PROFILE table, so queryDatabase changes nothing.
        /// </summary>
        public virtual List<OpProfile> GetProfile(int[] Ids, bool queryDatabase) => GetProfile(Ids);

        public virtual OpProtocol GetProtocol(int Id) => GetProtocol(new[] { Id }, false).FirstOrDefault();

        public virtual List<OpProtocol> GetProtocol(int[] Ids) => GetProtocol(Ids, false);

        /// <summary>
        /// Consumers come with their data in either case, so loadCustomData = false only tells that
        /// the caller does not read it.
        /// </summary>
        public virtual List<OpConsumer> GetConsumer(int[] Ids, bool queryDatabase, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout, bool onlyDataFromCache, bool loadCustomData)
            => GetConsumer(Ids, queryDatabase, autoTransaction, transactionLevel, commandTimeout, onlyDataFromCache);

        /// <summary>
        /// Distributors come with their data in either case, so loadCustomData = false only tells
        /// that the caller does not read it.
        /// </summary>
        public virtual List<OpDistributor> GetDistributor(int[] Ids, bool queryDatabase, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout, bool loadCustomData)
            => GetDistributor(Ids, queryDatabase, autoTransaction, transactionLevel, commandTimeout);

        /// <summary>
        /// full and loadReferencesData ask for the navigation properties as well. The locations are
        /// stored in one language only, so filterOpLanguage selects nothing further.
        /// </summary>
        public virtual List<OpLocation> GetLocation(long[] Ids, bool queryDatabase, bool loadNavigationProperties, bool loadCustomData, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout, bool mergeIntoCache, bool onlyDataFromCache, bool full, bool loadReferencesData, bool filterOpLanguage)
            => GetLocation(Ids, queryDatabase, loadNavigationProperties || full || loadReferencesData, loadCustomData || full, autoTransaction, transactionLevel, commandTimeout, mergeIntoCache, onlyDataFromCache);

        /// <summary>
        /// The servers are always read with their navigation properties (see the overload without
        /// loadNavigationProperties).
        /// </summary>
        public virtual List<OpLorrotecServer> GetLorrotecServer(int[] Ids, bool queryDatabase, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout, bool loadNavigationProperties)
            => GetLorrotecServer(Ids, queryDatabase, autoTransaction, transactionLevel, commandTimeout);

        /// <summary>
        /// The operators' persons and concessions are not held on the device, so loadPersons and
        /// loadSomeConcessions select nothing further.
        /// </summary>
        public virtual List<OpOperator> GetOperator(int[] Ids, bool queryDatabase, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout, bool loadNavigationProperties, bool loadCustomData, bool loadPersons, bool loadSomeConcessions)
            => GetOperator(Ids, queryDatabase, autoTransaction, transactionLevel, commandTimeout, loadNavigationProperties, loadCustomData);

        /// <summary>
        /// With includeParent, the parent groups of the groups found are added as well, up to the
        /// top of each hierarchy.
        /// </summary>
        public virtual List<OpDataTypeGroup> GetDataTypeGroupFilter(bool loadNavigationProperties, bool loadCustomData, bool mergeIntoCache, int[] IdDataTypeGroup, int[] IdDataTypeGroupType, int[] IdReferenceType, string Name, int[] IdParentGroup, long? topCount, string customWhereClause, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout, bool includeParent)
        {
            var result = GetDataTypeGroupFilter(loadNavigationProperties, loadCustomData, mergeIntoCache, IdDataTypeGroup, IdDataTypeGroupType, IdReferenceType, Name, IdParentGroup, topCount, customWhereClause, autoTransaction, transactionLevel, commandTimeout);
            if (!includeParent)
                return result;
            var known = new HashSet<int>(result.Select(q => q.ID_DATA_TYPE_GROUP));
            var missing = result.Where(q => q.ID_PARENT_GROUP.HasValue && !known.Contains(q.ID_PARENT_GROUP.Value)).Select(q => q.ID_PARENT_GROUP.Value).Distinct().ToArray();
            while (missing.Length > 0)
            {
                var parents = GetDataTypeGroupFilter(loadNavigationProperties, loadCustomData, mergeIntoCache, IdDataTypeGroup: missing, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                foreach (var parent in parents)
                    known.Add(parent.ID_DATA_TYPE_GROUP);
                result.AddRange(parents);
                missing = parents.Where(q => q.ID_PARENT_GROUP.HasValue && !known.Contains(q.ID_PARENT_GROUP.Value)).Select(q => q.ID_PARENT_GROUP.Value).Distinct().ToArray();
            }
            return result;
        }

        /// <summary>
        /// With useDBCollector the issue is saved on the server (see SaveIssue(OpIssue)); otherwise
        /// it is kept in IssueDict, a new issue getting a local negative id. Returns the issue id.
        /// </summary>
        public virtual int SaveIssue(OpIssue toBeSaved, bool useDBCollector)
        {
            if (useDBCollector)
                return SaveIssue(toBeSaved);
            if (toBeSaved.IdIssue == 0)
                toBeSaved.IdIssue = (int)NextLocalId(IssueDict.Keys.Select(q => (long)q));
            IssueDict[toBeSaved.IdIssue] = toBeSaved;
            return toBeSaved.IdIssue;
        }
        #endregion

        #region Filters with the argument lists of the provider's own lookups
        /// <summary>
        /// The details of the given data format groups.
        /// </summary>
        public virtual List<OpDataFormatGroupDetails> GetDataFormatGroupDetailsFilter(bool loadNavigationProperties, int[] Ids)
            => GetDataFormatGroupDetailsFilter(loadNavigationProperties: loadNavigationProperties, mergeIntoCache: false, IdDataFormatGroup: Ids);

        /// <summary>
        /// TASK_GROUP is not held in the local database; like GetDataTypeGroupTypeFilter this
        /// returns an empty list and the arguments are not read.
        /// </summary>
        public virtual List<OpTaskGroup> GetTaskGroupFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdTaskGroup = null, int[] IdParentGroup = null, string Name = null, long[] IdDescr = null, int[] IdDistributor = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => new List<OpTaskGroup>();

        /// <summary>
        /// Stored procedure imrse_GetLorrotecServer: the servers with the given ids (all when id is
        /// null), with their data when retrieveData is set. The servers hold no binary columns,
        /// so retrieveBinary selects nothing further.
        /// </summary>
        private List<OpLorrotecServer> imrse_GetLorrotecServer(int[] id, bool retrieveData, bool retrieveBinary, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout, bool loadNavigationProperties)
            => GetLorrotecServerFilter(loadNavigationProperties: loadNavigationProperties, IdLorrotecServer: id, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout, loadCustomData: retrieveData);

        private List<OpLorrotecServer> GetLorrotecServerFilter(bool retrieveData, bool retrieveBinary, int[] id, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout, bool loadNavigationProperties)
            => imrse_GetLorrotecServer(id, retrieveData, retrieveBinary, autoTransaction, transactionLevel, commandTimeout, loadNavigationProperties);

        /// <summary>
        /// Stored procedure imrse_GetIssue: the issues with the given ids (all when id is null).
        /// Issue data is read with them when retrieveData is set; issues hold no binary columns.
        /// </summary>
        private List<OpIssue> imrse_GetIssue(int[] id, bool retrieveData, bool retrieveBinary, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout)
        {
            var issues = GetIssueFilter(loadNavigationProperties: true, IdIssue: id, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
            if (retrieveData && issues.Count > 0)
            {
                var data = GetIssueDataFilter(IdIssue: issues.Select(q => q.IdIssue).ToArray(), IdDataType: IIssueDataTypes?.ToArray());
                foreach (var issue in issues)
                    foreach (var item in data.Where(q => q.ID_ISSUE == issue.IdIssue))
                        issue.DataList.Add(item);
            }
            return issues;
        }

        private List<OpIssue> GetIssueFilter(int[] id, bool retrieveData, bool retrieveBinary, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout)
            => imrse_GetIssue(id, retrieveData, retrieveBinary, autoTransaction, transactionLevel, commandTimeout);

        /// <summary>
        /// Stored procedure imrse_GetLanguage: the languages with the given ids (all when id is
        /// null); languages hold no data or binary columns of their own.
        /// </summary>
        private List<OpLanguage> imrse_GetLanguage(int[] id, bool retrieveData, bool retrieveBinary, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout)
            => GetLanguageFilter(IdLanguage: id, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);

        private List<OpLanguage> GetLanguageFilter(bool retrieveData, bool retrieveBinary, int[] id, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout)
            => imrse_GetLanguage(id, retrieveData, retrieveBinary, autoTransaction, transactionLevel, commandTimeout);
        #endregion

        #region Filters with the argument lists of the mobile views
        /// <summary>
        /// The data types with the given ids.
        /// </summary>
        public virtual List<OpDataType> GetDataTypeFilter(long[] IdDataTypes) => GetDataTypeFilter(IdDataType: IdDataTypes);

        /// <summary>
        /// Task data with the argument names of the photo view: IdTaskTypes holds the task ids,
        /// IdTaskDataTypes the data types, IdGroup (or IdIndex) the index numbers and Value a SQL
        /// condition on the row. The local TASK_DATA table keeps one version of each row and no
        /// latch or site, so ActiveVersion, SetLatch and IdSites select nothing further.
        /// </summary>
        public virtual List<OpTaskData> GetTaskDataFilter(bool ActiveVersion, bool SetLatch, long[] IdSites, int[] IdTaskTypes, long[] IdTaskDataTypes, int[] IdGroup, int[] IdIndex, string Value)
            => GetTaskDataFilter(IdTask: IdTaskTypes, IdDataType: IdTaskDataTypes, IndexNbr: IdGroup ?? IdIndex, customWhereClause: Value);

        /// <summary>
        /// Task data with the argument names of the meter detection view: idParentDataType holds
        /// the index numbers of the group and value a SQL condition on the row; fillDataType loads
        /// the data type of each row.
        /// </summary>
        public virtual List<OpTaskData> GetTaskDataFilter(bool fillDataType, int[] idTask, long[] idDataType = null, string value = null, int[] idParentDataType = null)
            => GetTaskDataFilter(loadNavigationProperties: fillDataType, IdTask: idTask, IdDataType: idDataType, IndexNbr: idParentDataType, customWhereClause: value);

        /// <summary>
        /// Tasks with the argument names of the location selection view. The task types and the
        /// statuses (idTaskStatusArray together with idTaskStatusExceptionArray) select the tasks,
        /// limit caps their number and whereStringForLocationData is a SQL condition on the task
        /// row; returnLinkedTable loads the linked objects (location, type, status). The local TASK
        /// table has no agent, owner, supplier, terminal, customer, planning, tag, completion or
        /// contact columns, so those arguments select nothing further, and includeEmptyIdTaskType
        /// has no effect because every task has a type.
        /// </summary>
        public virtual List<OpTask> GetTaskFilter(bool returnLinkedTable, bool includeEmptyIdTaskType, int[] idTaskTypeArray, int[] idTaskStatusArray, int[] idAgentArray, int[] idOwnerArray, int[] idSupplierArray, int[] idTerminalArray, int[] idCustomerArray, int[] idTaskStatusExceptionArray, TypeDateTimeCode planningDate, bool? isAllDayPlanning, bool? isPlanningDateOfTask, TypeDateTimeCode planningDateRange, string smartTag, TypeDateTimeCode dateOfCompletion, long[] idLocationDHBArray, long[] idLocationHRCArray, string text, int[] idLocationTypeArray, long[] IdLocationContactArray, string ownerName, long? limit, string whereStringForLocationData)
        {
            int[] statuses = idTaskStatusArray;
            if (idTaskStatusArray != null && idTaskStatusExceptionArray != null)
                statuses = idTaskStatusArray.Union(idTaskStatusExceptionArray).ToArray();
            return GetTaskFilter(loadNavigationProperties: returnLinkedTable, IdTaskType: idTaskTypeArray, IdTaskStatus: statuses, topCount: limit, customWhereClause: whereStringForLocationData);
        }

        /// <summary>
        /// Location equipment with the argument names of the location selection view: idEquipment
        /// holds meter ids, idDeviceList serial numbers, start and end the time ranges and limit the
        /// row count; reload bypasses nothing more because the rows always come from the local
        /// table, and the rows keep the table order, so orderBy and limitOnPreSelect change nothing.
        /// </summary>
        public virtual List<OpLocationEquipment> GetLocationEquipmentFilter(bool loadNavigationProperties, bool loadCustomData, bool reload, long[] idLocationEquipment, long[] idLocation, long[] idEquipment, long[] idDeviceList, TypeDateTimeCode start, TypeDateTimeCode end, long? limit, string orderBy, bool limitOnPreSelect)
            => GetLocationEquipmentFilter(loadNavigationProperties: loadNavigationProperties, loadCustomData: loadCustomData, IdLocationEquipment: idLocationEquipment, IdLocation: idLocation, IdMeter: idEquipment, SerialNbr: idDeviceList, StartTime: start, EndTime: end, topCount: limit);
        #endregion
    }
}
