using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using CORE = LORROTEC.Suite.UI.Business.Objects.CORE;
using DAQ = LORROTEC.Suite.UI.Business.Objects.DAQ;
using DW = LORROTEC.Suite.UI.Business.Objects.DW;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    /// <summary>
    /// Filters used through IDataProvider over tables that are not held in the local database.
    /// They select from the per-id dictionaries of this class.
    /// </summary>
    public partial class MobileDataProvider : IDataProvider
    {
        /// <summary>
        /// Keeps the items that meet every condition, in their stored order, and at most topCount of
        /// them when topCount is given.
        /// </summary>
        private static List<T> FilterCachedItems<T>(IEnumerable<T> items, long? topCount, params Func<T, bool>[] conditions)
        {
            if (items == null)
                return new List<T>();
            var query = items.Where(q => conditions.All(c => c(q)));
            if (topCount.HasValue)
                query = query.Take((int)topCount.Value);
            return query.ToList();
        }

        /// <summary>
        /// A null filter lets every value through; otherwise the value must be in the filter.
        /// </summary>
        private static bool MatchesFilter<T>(T[] filter, T value) => filter == null || filter.Contains(value);

        /// <summary>
        /// As above for a nullable column: with a filter given, a null value never matches.
        /// </summary>
        private static bool MatchesFilter<T>(T[] filter, T? value) where T : struct => filter == null || (value.HasValue && filter.Contains(value.Value));

        /// <summary>
        /// A null filter lets every value through; a null value never matches a given filter.
        /// </summary>
        private static bool MatchesFilter(TypeDateTimeCode filter, DateTime? value)
            => filter == null || (value.HasValue && CompareTypeDateTimeCodeToDateTime(filter.DateTime1, filter.DateTime2, filter.Mode, value.Value));

        /// <summary>
        /// The CONSUMER data is not held in the local database; rows come from ConsumerDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpConsumerData> GetConsumerDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdConsumerData = null, int[] IdConsumer = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(ConsumerDataDict.Values, topCount,
                q => MatchesFilter(IdConsumerData, q.ID_CONSUMER_DATA),
                q => MatchesFilter(IdConsumer, q.ID_CONSUMER),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The CONSUMER_TYPE data is not held in the local database; rows come from ConsumerTypeDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpConsumerTypeData> GetConsumerTypeDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdConsumerTypeData = null, int[] IdConsumerType = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(ConsumerTypeDataDict.Values, topCount,
                q => MatchesFilter(IdConsumerTypeData, q.ID_CONSUMER_TYPE_DATA),
                q => MatchesFilter(IdConsumerType, q.ID_CONSUMER_TYPE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The CONTRACT data is not held in the local database; rows come from ContractDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpContractData> GetContractDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdContractData = null, int[] IdContract = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(ContractDataDict.Values, topCount,
                q => MatchesFilter(IdContractData, q.ID_CONTRACT_DATA),
                q => MatchesFilter(IdContract, q.ID_CONTRACT),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The DEPOSITORY_ELEMENT data is not held in the local database; rows come from DepositoryElementDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpDepositoryElementData> GetDepositoryElementDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDepositoryElementData = null, int[] IdDepositoryElement = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(DepositoryElementDataDict.Values, topCount,
                q => MatchesFilter(IdDepositoryElementData, q.ID_DEPOSITORY_ELEMENT_DATA),
                q => MatchesFilter(IdDepositoryElement, q.ID_DEPOSITORY_ELEMENT),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The DIAGNOSTIC_ACTION data is not held in the local database; rows come from DiagnosticActionDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpDiagnosticActionData> GetDiagnosticActionDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDiagnosticActionData = null, int[] IdDiagnosticAction = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(DiagnosticActionDataDict.Values, topCount,
                q => MatchesFilter(IdDiagnosticActionData, q.ID_DIAGNOSTIC_ACTION_DATA),
                q => MatchesFilter(IdDiagnosticAction, q.ID_DIAGNOSTIC_ACTION),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The FAULT_CODE data is not held in the local database; rows come from FaultCodeDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpFaultCodeData> GetFaultCodeDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdFaultCodeData = null, int[] IdFaultCode = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(FaultCodeDataDict.Values, topCount,
                q => MatchesFilter(IdFaultCodeData, q.ID_FAULT_CODE_DATA),
                q => MatchesFilter(IdFaultCode, q.ID_FAULT_CODE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The ISSUE data is not held in the local database; rows come from IssueDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpIssueData> GetIssueDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdIssueData = null, int[] IdIssue = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(IssueDataDict.Values, topCount,
                q => MatchesFilter(IdIssueData, q.ID_ISSUE_DATA),
                q => MatchesFilter(IdIssue, q.ID_ISSUE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The LANGUAGE data is not held in the local database; rows come from LanguageDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpLanguageData> GetLanguageDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdLanguageData = null, int[] IdLanguage = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(LanguageDataDict.Values, topCount,
                q => MatchesFilter(IdLanguageData, q.ID_LANGUAGE_DATA),
                q => MatchesFilter(IdLanguage, q.ID_LANGUAGE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The LORROTEC_SERVER data is not held in the local database; rows come from LorrotecServerDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpLorrotecServerData> GetLorrotecServerDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdLorrotecServerData = null, int[] IdLorrotecServer = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(LorrotecServerDataDict.Values, topCount,
                q => MatchesFilter(IdLorrotecServerData, q.ID_LORROTEC_SERVER_DATA),
                q => MatchesFilter(IdLorrotecServer, q.ID_LORROTEC_SERVER),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The MESSAGE data is not held in the local database; rows come from MessageDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpMessageData> GetMessageDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdMessageData = null, long[] IdMessage = null, int[] IndexNbr = null, long[] IdDataType = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(MessageDataDict.Values, topCount,
                q => MatchesFilter(IdMessageData, q.ID_MESSAGE_DATA),
                q => MatchesFilter(IdMessage, q.ID_MESSAGE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The METER_TYPE data is not held in the local database; rows come from MeterTypeDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpMeterTypeData> GetMeterTypeDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdMeterTypeData = null, int[] IdMeterType = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(MeterTypeDataDict.Values, topCount,
                q => MatchesFilter(IdMeterTypeData, q.ID_METER_TYPE_DATA),
                q => MatchesFilter(IdMeterType, q.ID_METER_TYPE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The PACKAGE data is not held in the local database; rows come from PackageDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpPackageData> GetPackageDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdPackageData = null, int[] IdPackage = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(PackageDataDict.Values, topCount,
                q => MatchesFilter(IdPackageData, q.ID_PACKAGE_DATA),
                q => MatchesFilter(IdPackage, q.ID_PACKAGE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The SERVICE data is not held in the local database; rows come from ServiceDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpServiceData> GetServiceDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdServiceData = null, int[] IdService = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(ServiceDataDict.Values, topCount,
                q => MatchesFilter(IdServiceData, q.ID_SERVICE_DATA),
                q => MatchesFilter(IdService, q.ID_SERVICE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The SIM_CARD data is not held in the local database; rows come from SimCardDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpSimCardData> GetSimCardDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdSimCardData = null, int[] IdSimCard = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(SimCardDataDict.Values, topCount,
                q => MatchesFilter(IdSimCardData, q.ID_SIM_CARD_DATA),
                q => MatchesFilter(IdSimCard, q.ID_SIM_CARD),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The TARIFF data is not held in the local database; rows come from TariffDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpTariffData> GetTariffDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdTariffData = null, int[] IdTariff = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(TariffDataDict.Values, topCount,
                q => MatchesFilter(IdTariffData, q.ID_TARIFF_DATA),
                q => MatchesFilter(IdTariff, q.ID_TARIFF),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The VIEW data is not held in the local database; rows come from ViewDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpViewData> GetViewDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdViewData = null, int[] IdView = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(ViewDataDict.Values, topCount,
                q => MatchesFilter(IdViewData, q.ID_VIEW_DATA),
                q => MatchesFilter(IdView, q.ID_VIEW),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The CONFIGURATION_PROFILE data is not held in the local database; rows come from ConfigurationProfileDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpConfigurationProfileData> GetConfigurationProfileDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdConfigurationProfileData = null, long[] IdConfigurationProfile = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(ConfigurationProfileDataDict.Values, topCount,
                q => MatchesFilter(IdConfigurationProfileData, q.ID_CONFIGURATION_PROFILE_DATA),
                q => MatchesFilter(IdConfigurationProfile, q.ID_CONFIGURATION_PROFILE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The PERF_HIERARCHY_ITEM data is not held in the local database; rows come from the PerfHierarchyItemData list.
        /// customWhereClause is SQL for the server database and is not applied to cached rows.
        /// </summary>
        public virtual List<OpPerfHierarchyItemData> GetPerfHierarchyItemDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdPerfHierarchyItemData = null, int[] IdPerfHierarchyItem = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems((PerfHierarchyItemData ?? new List<OpPerfHierarchyItemData>()), topCount,
                q => MatchesFilter(IdPerfHierarchyItemData, q.ID_PERF_HIERARCHY_ITEM_DATA),
                q => MatchesFilter(IdPerfHierarchyItem, q.ID_PERF_HIERARCHY_ITEM),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE));

        /// <summary>
        /// The REFUEL data is not held in the local database; rows come from RefuelDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows. REFUEL_DATA has no time or status columns, so StartTime, EndTime and Status select nothing further.
        /// </summary>
        public virtual List<OpRefuelData> GetRefuelDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdRefuelData = null, long[] IdRefuel = null, long[] IdDataType = null, int[] IndexNbr = null, TypeDateTimeCode StartTime = null, TypeDateTimeCode EndTime = null, int[] Status = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(RefuelDataDict.Values, topCount,
                q => MatchesFilter(IdRefuelData, q.ID_REFUEL_DATA),
                q => MatchesFilter(IdRefuel, q.ID_REFUEL),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// The SERVICE_PACKAGE data is not held in the local database; rows come from ServicePackageDataDict.
        /// customWhereClause is SQL for the server database and is not applied to cached rows. Min and Max keep the rows whose range lies within them.
        /// </summary>
        public virtual List<OpServicePackageData> GetServicePackageDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdServicePackageData = null, long[] IdServicePackage = null, long[] IdDataType = null, int[] IndexNbr = null, int? Min = null, int? Max = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(ServicePackageDataDict.Values, topCount,
                q => MatchesFilter(IdServicePackageData, q.ID_SERVICE_PACKAGE_DATA),
                q => MatchesFilter(IdServicePackage, q.ID_SERVICE_PACKAGE),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR),
                q => !Min.HasValue || (q.Min.HasValue && q.Min.Value >= Min.Value),
                q => !Max.HasValue || (q.Max.HasValue && q.Max.Value <= Max.Value));

        /// <summary>
        /// Alarm definitions come from AlarmDefDict. Disabled definitions are left out unless
        /// showDisabled is set, and showConfirmableOnly keeps the confirmable ones only. Both id
        /// arrays filter ID_ALARM_DEF. systemAlarmValue, SystemAlarmValObj and refresh do not select
        /// rows of ALARM_DEF, and isolationLevel is not used by the cache.
        /// </summary>
        public virtual List<OpAlarmDef> GetAlarmDefFilter(bool showDisabled, bool showConfirmableOnly, long[] iDs_ALARM_DEF, long[] iD_ALARM_DEFs, long[] serial_Nbrs, long[] iD_METERs, long[] iD_LOCATIONs, int[] iD_ALARM_TYPEs, long[] iD_DATA_TYPE_ALARMs, long[] iD_DATA_TYPE_CONFIGs, bool? systemAlarmValue, object SystemAlarmValObj, bool? isEnabled, bool? cHECK_LAST_ALARM, int? suspensionTime, bool? isConfirmable, long? iD_ALARM_TEXT, long? iD_ALARM_DATA, bool refresh, IsolationLevel isolationLevel)
            => FilterCachedItems(AlarmDefDict.Values, null,
                q => showDisabled || q.IS_ENABLED,
                q => !showConfirmableOnly || q.IS_CONFIRMABLE,
                q => MatchesFilter(iDs_ALARM_DEF, q.ID_ALARM_DEF),
                q => MatchesFilter(iD_ALARM_DEFs, q.ID_ALARM_DEF),
                q => MatchesFilter(serial_Nbrs, q.SERIAL_NBR),
                q => MatchesFilter(iD_METERs, q.ID_METER),
                q => MatchesFilter(iD_LOCATIONs, q.ID_LOCATION),
                q => MatchesFilter(iD_ALARM_TYPEs, q.ID_ALARM_TYPE),
                q => MatchesFilter(iD_DATA_TYPE_ALARMs, q.ID_DATA_TYPE_ALARM),
                q => MatchesFilter(iD_DATA_TYPE_CONFIGs, q.ID_DATA_TYPE_CONFIG),
                q => !isEnabled.HasValue || q.IS_ENABLED == isEnabled.Value,
                q => !cHECK_LAST_ALARM.HasValue || q.CHECK_LAST_ALARM == cHECK_LAST_ALARM.Value,
                q => !suspensionTime.HasValue || q.SUSPENSION_TIME == suspensionTime.Value,
                q => !isConfirmable.HasValue || q.IS_CONFIRMABLE == isConfirmable.Value,
                q => !iD_ALARM_TEXT.HasValue || q.ID_ALARM_TEXT == iD_ALARM_TEXT.Value,
                q => !iD_ALARM_DATA.HasValue || q.ID_ALARM_DATA == iD_ALARM_DATA.Value);

        /// <summary>
        /// Alarm groups come from AlarmGroupDict; disabled groups are left out unless showDisabled
        /// is set. A group belongs to a location or meter through its alarm definitions, so
        /// iD_LOCATIONs and iD_METER keep the groups that have a definition for them (an empty
        /// iD_LOCATIONs array counts as no filter). showConfirmableOnly keeps groups with a
        /// confirmable definition.
        /// </summary>
        public virtual List<OpAlarmGroup> GetAlarmGroupFilter(bool showDisabled, bool showConfirmableOnly, int[] iD_GROUPs, int[] iD_LOCATIONs, long? iD_METER, bool refresh, IsolationLevel isolationLevel)
        {
            var defs = AlarmDefGroup ?? new List<OpAlarmDefGroup>();
            Func<OpAlarmGroup, IEnumerable<OpAlarmDef>> groupDefs = g => defs.Where(d => d.ID_ALARM_GROUP == g.ID_ALARM_GROUP)
                .Select(d => AlarmDefDict.ContainsKey(d.ID_ALARM_DEF) ? AlarmDefDict[d.ID_ALARM_DEF] : null).Where(d => d != null);
            return FilterCachedItems(AlarmGroupDict.Values, null,
                q => showDisabled || q.IS_ENABLED,
                q => MatchesFilter(iD_GROUPs, q.ID_ALARM_GROUP),
                q => iD_LOCATIONs == null || iD_LOCATIONs.Length == 0 || groupDefs(q).Any(d => d.ID_LOCATION.HasValue && iD_LOCATIONs.Contains((int)d.ID_LOCATION.Value)),
                q => !iD_METER.HasValue || groupDefs(q).Any(d => d.ID_METER == iD_METER),
                q => !showConfirmableOnly || groupDefs(q).Any(d => d.IS_CONFIRMABLE));
        }

        /// <summary>
        /// Order-number data comes from DeviceOrderNumberDataDict. With applyMandatory the
        /// order-number filter must match; condOp joins it with the data-type filter by OR instead
        /// of AND.
        /// </summary>
        public virtual List<OpDeviceOrderNumberData> GetDeviceOrderNumberDataFilter(bool applyMandatory = true, bool condOp = false, int[] idDeviceOrderNumbers = null, long[] idDataTypes = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(DeviceOrderNumberDataDict.Values, null,
                q => condOp
                    ? (applyMandatory && MatchesFilter(idDeviceOrderNumbers, q.ID_DEVICE_ORDER_NUMBER)) || MatchesFilter(idDataTypes, q.ID_DATA_TYPE)
                    : (!applyMandatory || MatchesFilter(idDeviceOrderNumbers, q.ID_DEVICE_ORDER_NUMBER)) && MatchesFilter(idDataTypes, q.ID_DATA_TYPE));

        /// <summary>
        /// The diagnostic actions of services, from DiagnosticActionInServiceDict.
        /// </summary>
        public virtual List<OpDiagnosticActionInService> GetDiagnosticActionInServiceFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdService = null, int[] IdDiagnosticAction = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(DiagnosticActionInServiceDict.Values, topCount,
                q => MatchesFilter(IdService, q.ID_SERVICE),
                q => MatchesFilter(IdDiagnosticAction, q.ID_DIAGNOSTIC_ACTION),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// Distributor hierarchy rows from DistributorHierarchyDict. IdDistributorInHierarchy keeps
        /// the rows whose HIERARCHY path names one of the ids (an empty array counts as no filter);
        /// Hierarchy is matched with Like.
        /// </summary>
        public virtual List<OpDistributorHierarchy> GetDistributorHierarchyFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDistributorHierarchy = null, int[] IdDistributor = null, int[] IdDistributorInHierarchy = null, string Hierarchy = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(DistributorHierarchyDict.Values, topCount,
                q => MatchesFilter(IdDistributorHierarchy, q.ID_DISTRIBUTOR_HIERARCHY),
                q => MatchesFilter(IdDistributor, q.ID_DISTRIBUTOR),
                q => IdDistributorInHierarchy == null || IdDistributorInHierarchy.Length == 0
                    || (q.HIERARCHY != null && System.Text.RegularExpressions.Regex.Split(q.HIERARCHY, "[^0-9]+").Any(p => p.Length > 0 && IdDistributorInHierarchy.Contains(int.Parse(p)))),
                q => Hierarchy == null || (q.HIERARCHY != null && q.HIERARCHY.Like(Hierarchy)));

        /// <summary>
        /// Issue history from IssueHistoryDict; the dates are compared with
        /// CompareTypeDateTimeCodeToDateTime and the texts with Like.
        /// </summary>
        public virtual List<OpIssueHistory> GetIssueHistoryFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdIssueHistory = null, int[] IdIssue = null, int[] IdIssueStatus = null, int[] IdOperator = null, TypeDateTimeCode StartDate = null, TypeDateTimeCode EndDate = null, TypeDateTimeCode Deadline = null, string Notes = null, string ShortDescr = null, int[] IdPriority = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(IssueHistoryDict.Values, topCount,
                q => MatchesFilter(IdIssueHistory, q.ID_ISSUE_HISTORY),
                q => MatchesFilter(IdIssue, q.ID_ISSUE),
                q => MatchesFilter(IdIssueStatus, q.ID_ISSUE_STATUS),
                q => MatchesFilter(IdOperator, q.ID_OPERATOR),
                q => MatchesFilter(StartDate, q.START_DATE),
                q => MatchesFilter(EndDate, q.END_DATE),
                q => MatchesFilter(Deadline, q.DEADLINE),
                q => Notes == null || (q.NOTES != null && q.NOTES.Like(Notes)),
                q => ShortDescr == null || (q.SHORT_DESCR != null && q.SHORT_DESCR.Like(ShortDescr)),
                q => MatchesFilter(IdPriority, q.ID_PRIORITY));

        /// <summary>
        /// Watcher alarm history data is neither held in the local database nor cached on the
        /// device, so, like GetProtocol, this returns an empty list.
        /// </summary>
        public virtual List<OpMonitoringWatcherAlarmHistoryData> GetMonitoringWatcherAlarmHistoryDataFilterDW(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdMonitoringWatcherAlarmHistoryData = null, int[] IdMonitoringWatcherAlarmHistory = null, long[] IdDataType = null, int[] Index = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => new List<OpMonitoringWatcherAlarmHistoryData>();

        /// <summary>
        /// Packet history from PacketHistoryDict. useDBCollector is not used: the DB collector
        /// wrapper has no packet history method.
        /// </summary>
        public virtual List<DAQ.OpPacketHistory> GetPacketHistoryFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdPacketHistory = null, long[] IdPacket = null, TypeDateTimeCode Time = null, int[] IdPacketStatus = null, int[] IdServer = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false)
            => FilterCachedItems(PacketHistoryDict.Values, topCount,
                q => MatchesFilter(IdPacketHistory, q.ID_PACKET_HISTORY),
                q => MatchesFilter(IdPacket, q.ID_PACKET),
                q => MatchesFilter(Time, q.TIME),
                q => MatchesFilter(IdPacketStatus, q.ID_PACKET_STATUS),
                q => MatchesFilter(IdServer, q.ID_SERVER));

        /// <summary>
        /// Data of devices in service lists, from ServiceListDeviceDataDict.
        /// </summary>
        public virtual List<OpServiceListDeviceData> GetServiceListDeviceDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdServiceListDeviceData = null, int[] IdServiceList = null, long[] SerialNbr = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(ServiceListDeviceDataDict.Values, topCount,
                q => MatchesFilter(IdServiceListDeviceData, q.ID_SERVICE_LIST_DEVICE_DATA),
                q => MatchesFilter(IdServiceList, q.ID_SERVICE_LIST),
                q => MatchesFilter(SerialNbr, q.SERIAL_NBR),
                q => MatchesFilter(IdDataType, q.ID_DATA_TYPE),
                q => MatchesFilter(IndexNbr, q.INDEX_NBR));

        /// <summary>
        /// Task status history from TaskHistoryDict, for the given tasks (all when taskId is null).
        /// </summary>
        public virtual List<OpTaskHistory> GetTaskHistoryFilter(int[] taskId = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
            => FilterCachedItems(TaskHistoryDict.Values, topCount,
                q => MatchesFilter(taskId, q.IdTask));
    }
}
