using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using CORE = LORROTEC.Suite.UI.Business.Objects.CORE;
using DAQ = LORROTEC.Suite.UI.Business.Objects.DAQ;
using DW = LORROTEC.Suite.UI.Business.Objects.DW;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    /// <summary>
    /// Lookups by id used through IDataProvider. Tables kept in the local database are read from
    /// it; the others are answered from the per-id dictionaries of this class.
    /// </summary>
    public partial class MobileDataProvider : IDataProvider
    {
        /// <summary>
        /// Returns the entries of dict for the given ids, in the order of ids. Ids that are not in
        /// the dictionary are left out; null ids give an empty list.
        /// </summary>
        private static List<V> GetCachedItems<K, V>(Dictionary<K, V> dict, K[] ids)
        {
            var ret = new List<V>();
            if (dict == null || ids == null)
                return ret;
            foreach (var id in ids)
            {
                V item;
                if (id != null && dict.TryGetValue(id, out item))
                    ret.Add(item);
            }
            return ret;
        }

        /// <summary>
        /// Articles are kept in the local database; the lookup goes through GetArticleFilter.
        /// </summary>
        public virtual OpArticle GetArticle(long Id) => GetArticle(new[] { Id }).FirstOrDefault();

        /// <summary>
        /// A null or empty Ids array returns an empty list without querying the database.
        /// </summary>
        public virtual List<OpArticle> GetArticle(long[] Ids)
        {
            if (Ids == null || Ids.Length == 0)
                return new List<OpArticle>();
            return GetArticleFilter(IdArticle: Ids);
        }

        /// <summary>
        /// The whole distributor hierarchy known to the device, taken from DistributorHierarchyDict.
        /// </summary>
        public virtual List<OpDistributorHierarchy> GetAllDistributorHierarchy() => DistributorHierarchyDict.Values.ToList();

        /// <summary>
        /// Every profile of the local PROFILE table.
        /// </summary>
        public virtual List<OpProfile> GetAllProfile() => GetProfileFilter();

        /// <summary>
        /// Data of one device pattern, from DevicePatternDataDict; queryDatabase is not read because
        /// the pattern data is not held in the local database.
        /// </summary>
        public virtual List<OpDevicePatternData> GetDevicePatternData(long IdPattern, bool queryDatabase)
            => DevicePatternDataDict.Values.Where(q => q.ID_PATTERN == IdPattern).ToList();

        /// <summary>
        /// Device templates from DeviceTemplateDict, in the order of Ids.
        /// </summary>
        public virtual List<OpDeviceTemplate> GetDeviceTemplate(int[] Ids, bool queryDatabase) => GetCachedItems(DeviceTemplateDict, Ids);

        /// <summary>
        /// Data of one device template, from DeviceTemplateDataDict.
        /// </summary>
        public virtual List<OpDeviceTemplateData> GetDeviceTemplateData(int IdTemplate, bool queryDatabase)
            => DeviceTemplateDataDict.Values.Where(q => q.ID_TEMPLATE == IdTemplate).ToList();

        /// <summary>
        /// Finds the profiles assigned through the data type idDataType (CFG_MODULE_PROFILE) to the
        /// given devices, meters, locations and distributors. The key of the result is the profile
        /// id (the stored value); each entry is an array [serial number, meter, location,
        /// distributor] with only the level that holds the assignment set above zero. A null list
        /// skips that level; idProfiles, when given, keeps only those profiles.
        /// </summary>
        public virtual Dictionary<int, List<long[]>> GetHierarchicalProfiles(List<long> serialNbrs, List<long> idMeters, List<long> idLocations, List<int> idDistributors, int[] idProfiles, long idDataType)
        {
            var ret = new Dictionary<int, List<long[]>>();
            Action<object, long[]> add = (value, source) =>
            {
                if (value == null)
                    return;
                int idProfile;
                if (!int.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), out idProfile))
                    return;
                if (idProfiles != null && !idProfiles.Contains(idProfile))
                    return;
                List<long[]> sources;
                if (!ret.TryGetValue(idProfile, out sources))
                    ret[idProfile] = sources = new List<long[]>();
                sources.Add(source);
            };
            var dataTypes = new[] { idDataType };
            if (serialNbrs != null && serialNbrs.Count > 0)
                foreach (var d in GetDataFilter(false, false, SerialNbr: serialNbrs.ToArray(), IdDataType: dataTypes))
                    add(d.VALUE, new long[] { Convert.ToInt64(d.SERIAL_NBR), 0, 0, 0 });
            if (idMeters != null && idMeters.Count > 0)
                foreach (var d in GetDataFilter(false, false, IdMeter: idMeters.ToArray(), IdDataType: dataTypes))
                    add(d.VALUE, new long[] { 0, Convert.ToInt64(d.ID_METER), 0, 0 });
            if (idLocations != null && idLocations.Count > 0)
                foreach (var d in GetDataFilter(false, false, IdLocation: idLocations.ToArray(), IdDataType: dataTypes))
                    add(d.VALUE, new long[] { 0, 0, Convert.ToInt64(d.ID_LOCATION), 0 });
            if (idDistributors != null && idDistributors.Count > 0)
                foreach (var d in GetDistributorDataFilter(false, false, IdDistributor: idDistributors.ToArray(), IdDataType: dataTypes))
                    add(d.VALUE, new long[] { 0, 0, 0, d.ID_DISTRIBUTOR });
            return ret;
        }

        /// <summary>
        /// Resolves a reference value to the object it names, for the reference types this provider
        /// can load. For any other reference type, or a null value, the value itself is returned.
        /// </summary>
        public virtual object GetReferenceObject(ReferenceType referenceType, object referenceValue, bool queryDatabase, bool loadNavigationProperties)
        {
            if (referenceValue == null)
                return null;
            switch (referenceType)
            {
                case LORROTEC.Suite.Common.Enums.ReferenceType.Location:
                    return GetLocation(Convert.ToInt64(referenceValue), queryDatabase);
                case LORROTEC.Suite.Common.Enums.ReferenceType.Device:
                    return GetDevice(Convert.ToInt64(referenceValue), queryDatabase);
                case LORROTEC.Suite.Common.Enums.ReferenceType.Meter:
                    return GetMeter(Convert.ToInt64(referenceValue), queryDatabase);
                case LORROTEC.Suite.Common.Enums.ReferenceType.Distributor:
                    return GetDistributor(Convert.ToInt32(referenceValue), queryDatabase);
                case LORROTEC.Suite.Common.Enums.ReferenceType.Operator:
                    return GetOperator(Convert.ToInt32(referenceValue), queryDatabase);
                case LORROTEC.Suite.Common.Enums.ReferenceType.Actor:
                    return GetActor(Convert.ToInt32(referenceValue), queryDatabase);
                case LORROTEC.Suite.Common.Enums.ReferenceType.Task:
                    return GetTask(Convert.ToInt32(referenceValue), queryDatabase);
                case LORROTEC.Suite.Common.Enums.ReferenceType.Issue:
                    return GetIssue(Convert.ToInt32(referenceValue), queryDatabase);
                case LORROTEC.Suite.Common.Enums.ReferenceType.DataType:
                    return GetDataType(Convert.ToInt64(referenceValue));
                case LORROTEC.Suite.Common.Enums.ReferenceType.Unit:
                    return GetUnit(Convert.ToInt32(referenceValue), queryDatabase);
                default:
                    return referenceValue;
            }
        }

        /// <summary>
        /// ACTION_TYPE_GROUP is not held in the local database. The entries come from ActionTypeGroupDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpActionTypeGroup> GetActionTypeGroup(int[] Ids) => GetCachedItems(ActionTypeGroupDict, Ids);

        /// <summary>
        /// ACTOR_GROUP is not held in the local database. The entries come from ActorGroupDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpActorGroup> GetActorGroup(int[] Ids) => GetCachedItems(ActorGroupDict, Ids);

        /// <summary>
        /// ALARM is not held in the local database. The entries come from AlarmDictDW, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DW.OpAlarm> GetAlarmDW(long[] Ids) => GetCachedItems(AlarmDictDW, Ids);

        /// <summary>
        /// ALARM_STATUS is not held in the local database. The entries come from AlarmStatusDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpAlarmStatus> GetAlarmStatus(int[] Ids) => GetCachedItems(AlarmStatusDict, Ids);

        /// <summary>
        /// ALARM_TEXT is not held in the local database. The entries come from AlarmTextDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpAlarmText> GetAlarmText(long[] Ids) => GetCachedItems(AlarmTextDict, Ids);

        /// <summary>
        /// ALARM_TYPE is not held in the local database. The entries come from AlarmTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpAlarmType> GetAlarmType(int[] Ids) => GetCachedItems(AlarmTypeDict, Ids);

        /// <summary>
        /// CALIBRATION_MODULES is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<DW.OpCalibrationModule> GetCalibrationModules(int[] Ids) => new List<DW.OpCalibrationModule>();

        /// <summary>
        /// CALIBRATION_SESSIONS is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<DW.OpCalibrationSession> GetCalibrationSessions(int[] Ids) => new List<DW.OpCalibrationSession>();

        /// <summary>
        /// CALIBRATION_TESTS is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<DW.OpCalibrationTest> GetCalibrationTests(long[] Ids) => new List<DW.OpCalibrationTest>();

        /// <summary>
        /// CODE_TYPE is not held in the local database. The entries come from CodeTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpCodeType GetCodeType(int Id) => GetCachedItems(CodeTypeDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// CODE_TYPE is not held in the local database. The entries come from CodeTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpCodeType> GetCodeType(int[] Ids) => GetCachedItems(CodeTypeDict, Ids);

        /// <summary>
        /// COMPONENT is not held in the local database. The entries come from ComponentDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpComponent> GetComponent(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ComponentDict, Ids);

        /// <summary>
        /// CONFIGURATION_PROFILE_TYPE is not held in the local database. The entries come from ConfigurationProfileTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpConfigurationProfileType> GetConfigurationProfileType(int[] Ids) => GetCachedItems(ConfigurationProfileTypeDict, Ids);

        /// <summary>
        /// CONSUMER_SETTLEMENT is not held in the local database. The entries come from ConsumerSettlementDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpConsumerSettlement> GetConsumerSettlement(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ConsumerSettlementDict, Ids);

        /// <summary>
        /// CONSUMER_TRANSACTION is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<CORE.OpConsumerTransaction> GetConsumerTransactionCORE(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true, bool loadCustomData = true) => new List<CORE.OpConsumerTransaction>();

        /// <summary>
        /// CONSUMER_TRANSACTION_TYPE is not held in the local database. The entries come from ConsumerTransactionTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpConsumerTransactionType> GetConsumerTransactionType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ConsumerTransactionTypeDict, Ids);

        /// <summary>
        /// CONTRACT is not held in the local database. The entries come from ContractDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpContract> GetContract(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ContractDict, Ids);

        /// <summary>
        /// CONTRACT_DATA is not held in the local database. The entries come from ContractDataDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpContractData> GetContractData(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ContractDataDict, Ids);

        /// <summary>
        /// DATA_ARCH_TRASH_STATUS is not held in the local database. The entries come from DataArchTrashStatusDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DAQ.OpDataArchTrashStatus> GetDataArchTrashStatus(int[] Ids) => GetCachedItems(DataArchTrashStatusDict, Ids);

        /// <summary>
        /// DATA_SOURCE is not held in the local database. The entries come from DataSourceDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DW.OpDataSource> GetDataSource(long[] Ids) => GetCachedItems(DataSourceDict, Ids);

        /// <summary>
        /// DATA_SOURCE is not held in the local database. The entries come from DataSourceDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DW.OpDataSource> GetDataSource(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(DataSourceDict, Ids);

        /// <summary>
        /// DATA_SOURCE_TYPE is not held in the local database. The entries come from DataSourceTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DW.OpDataSourceType> GetDataSourceType(int[] Ids) => GetCachedItems(DataSourceTypeDict, Ids);

        /// <summary>
        /// DATA_SOURCE_TYPE is not held in the local database. The entries come from DataSourceTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DW.OpDataSourceType> GetDataSourceType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(DataSourceTypeDict, Ids);

        /// <summary>
        /// DELIVERY is not held in the local database. The entries come from DeliveryDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpDelivery GetDelivery(int Id) => GetCachedItems(DeliveryDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// DELIVERY_ADVICE is not held in the local database. The entries come from DeliveryAdviceDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpDeliveryAdvice> GetDeliveryAdvice(int[] Ids) => GetCachedItems(DeliveryAdviceDict, Ids);

        /// <summary>
        /// DELIVERY_BATCH is not held in the local database. The entries come from DeliveryBatchDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpDeliveryBatch> GetDeliveryBatch(int[] Ids) => GetCachedItems(DeliveryBatchDict, Ids);

        /// <summary>
        /// DELIVERY_ORDER is not held in the local database. The entries come from DeliveryOrderDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DW.OpDeliveryOrder> GetDeliveryOrder(int[] Ids) => GetCachedItems(DeliveryOrderDict, Ids);

        /// <summary>
        /// DEVICE_TYPE_PROFILE_STEP is not held in the local database. The entries come from DeviceTypeProfileStepDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpDeviceTypeProfileStep> GetDeviceTypeProfileStep(int[] Ids) => GetCachedItems(DeviceTypeProfileStepDict, Ids);

        /// <summary>
        /// DIAGNOSTIC_ACTION is not held in the local database. The entries come from DiagnosticActionDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpDiagnosticAction> GetDiagnosticAction(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(DiagnosticActionDict, Ids);

        /// <summary>
        /// DIAGNOSTIC_ACTION_DATA is not held in the local database. The entries come from DiagnosticActionDataDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpDiagnosticActionData> GetDiagnosticActionData(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(DiagnosticActionDataDict, Ids);

        /// <summary>
        /// DIAGNOSTIC_ACTION_RESULT is not held in the local database. The entries come from DiagnosticActionResultDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpDiagnosticActionResult> GetDiagnosticActionResult(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(DiagnosticActionResultDict, Ids);

        /// <summary>
        /// DISTRIBUTOR_SUPPLIER is not held in the local database. The entries come from DistributorSupplierDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpDistributorSupplier GetDistributorSupplier(int Id) => GetCachedItems(DistributorSupplierDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// FAULT_CODE_TYPE is not held in the local database. The entries come from FaultCodeTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpFaultCodeType> GetFaultCodeType(int[] Ids) => GetCachedItems(FaultCodeTypeDict, Ids);

        /// <summary>
        /// FILE is not held in the local database. The entries come from FileDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpFile> GetFile(long[] Ids) => GetCachedItems(FileDict, Ids);

        /// <summary>
        /// ISSUE_STATUS is not held in the local database. The entries come from IssueStatusDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpIssueStatus> GetIssueStatus(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(IssueStatusDict, Ids);

        /// <summary>
        /// ISSUE_TYPE is not held in the local database. The entries come from IssueTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpIssueType> GetIssueType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(IssueTypeDict, Ids);

        /// <summary>
        /// MONITORING_ALARM is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringAlarm> GetMonitoringAlarm(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringAlarm>();

        /// <summary>
        /// MONITORING_ALARM is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringAlarm> GetMonitoringAlarmDW(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringAlarm>();

        /// <summary>
        /// MONITORING_ALARM_TYPE is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringAlarmType> GetMonitoringAlarmType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringAlarmType>();

        /// <summary>
        /// MONITORING_ALARM_TYPE is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringAlarmType> GetMonitoringAlarmTypeDW(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringAlarmType>();

        /// <summary>
        /// MONITORING_WATCHER is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringWatcher> GetMonitoringWatcher(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringWatcher>();

        /// <summary>
        /// MONITORING_WATCHER_ALARM is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringWatcherAlarm> GetMonitoringWatcherAlarm(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringWatcherAlarm>();

        /// <summary>
        /// MONITORING_WATCHER_ALARM is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringWatcherAlarm> GetMonitoringWatcherAlarmDW(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringWatcherAlarm>();

        /// <summary>
        /// MONITORING_WATCHER_ALARM_HISTORY is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringWatcherAlarmHistory> GetMonitoringWatcherAlarmHistory(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringWatcherAlarmHistory>();

        /// <summary>
        /// MONITORING_WATCHER_ALARM_HISTORY is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringWatcherAlarmHistory> GetMonitoringWatcherAlarmHistoryDW(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringWatcherAlarmHistory>();

        /// <summary>
        /// MONITORING_WATCHER is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringWatcher> GetMonitoringWatcherDW(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringWatcher>();

        /// <summary>
        /// MONITORING_WATCHER_TYPE is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringWatcherType> GetMonitoringWatcherType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringWatcherType>();

        /// <summary>
        /// MONITORING_WATCHER_TYPE is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpMonitoringWatcherType> GetMonitoringWatcherTypeDW(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpMonitoringWatcherType>();

        /// <summary>
        /// NOTIFICATION_TYPE is not held in the local database. The entries come from NotificationTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpNotificationType> GetNotificationType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(NotificationTypeDict, Ids);

        /// <summary>
        /// ORDER is not held in the local database. The entries come from OrderDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpOrder> GetOrder(int[] Ids) => GetCachedItems(OrderDict, Ids);

        /// <summary>
        /// PACKAGE is not held in the local database. The entries come from PackageDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpPackage GetPackage(int Id) => GetCachedItems(PackageDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// PACKAGE is not held in the local database. The entries come from PackageDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpPackage> GetPackage(int[] Ids) => GetCachedItems(PackageDict, Ids);

        /// <summary>
        /// PACKAGE_STATUS is not held in the local database. The entries come from PackageStatusDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpPackageStatus> GetPackageStatus(int[] Ids) => GetCachedItems(PackageStatusDict, Ids);

        /// <summary>
        /// PACKET is not held in the local database. The entries come from PacketDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DAQ.OpPacket> GetPacket(long[] Ids) => GetCachedItems(PacketDict, Ids);

        /// <summary>
        /// PAYMENT_MODULE is not held in the local database. The entries come from PaymentModuleDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpPaymentModule> GetPaymentModule(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(PaymentModuleDict, Ids);

        /// <summary>
        /// PAYMENT_MODULE_TYPE is not held in the local database. The entries come from PaymentModuleTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpPaymentModuleType> GetPaymentModuleType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(PaymentModuleTypeDict, Ids);

        /// <summary>
        /// PRIORITY is not held in the local database. The entries come from PriorityDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpPriority> GetPriority(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(PriorityDict, Ids);

        /// <summary>
        /// PRODUCT_CODE is not held in the local database. The entries come from ProductCodeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpProductCode GetProductCode(int Id) => GetCachedItems(ProductCodeDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// PRODUCT_CODE is not held in the local database. The entries come from ProductCodeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpProductCode> GetProductCode(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ProductCodeDict, Ids);

        /// <summary>
        /// ROUTE_STATUS is not held in the local database. The entries come from RouteStatusDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpRouteStatus> GetRouteStatus(int[] Ids) => GetCachedItems(RouteStatusDict, Ids);

        /// <summary>
        /// ROUTE_TYPE is not held in the local database. The entries come from RouteTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpRouteType> GetRouteType(int[] Ids) => GetCachedItems(RouteTypeDict, Ids);

        /// <summary>
        /// SCHEDULE is not held in the local database. The entries come from ScheduleDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpSchedule> GetSchedule(int[] Ids) => GetCachedItems(ScheduleDict, Ids);

        /// <summary>
        /// SEAL is not held in the local database. The entries come from SealDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpSeal GetSeal(long Id) => GetCachedItems(SealDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// SERVICE is not held in the local database. The entries come from ServiceDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpService> GetService(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ServiceDict, Ids);

        /// <summary>
        /// SERVICE_ACTION_RESULT is not held in the local database. The entries come from ServiceActionResultDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpServiceActionResult> GetServiceActionResult(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ServiceActionResultDict, Ids);

        /// <summary>
        /// SERVICE_CUSTOM is not held in the local database. The entries come from ServiceCustomDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpServiceCustom> GetServiceCustom(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ServiceCustomDict, Ids);

        /// <summary>
        /// SERVICE_DIAGNOSTIC_RESULT is not held in the local database. The entries come from ServiceDiagnosticResultDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpServiceDiagnosticResult> GetServiceDiagnosticResult(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ServiceDiagnosticResultDict, Ids);

        /// <summary>
        /// SERVICE_LIST is not held in the local database. The entries come from ServiceListDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpServiceList> GetServiceList(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ServiceListDict, Ids);

        /// <summary>
        /// SERVICE_PACKAGE is not held in the local database. The entries come from ServicePackageDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpServicePackage> GetServicePackage(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ServicePackageDict, Ids);

        /// <summary>
        /// SERVICE_PACKAGE_DATA is not held in the local database. The entries come from ServicePackageDataDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpServicePackageData GetServicePackageData(long Id) => GetCachedItems(ServicePackageDataDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// SERVICE_REFERENCE_TYPE is not held in the local database. The entries come from ServiceReferenceTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpServiceReferenceType> GetServiceReferenceType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ServiceReferenceTypeDict, Ids);

        /// <summary>
        /// SESSION_EVENT is not held in the local database. The entries come from SessionEventDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpSessionEvent GetSessionEvent(long Id) => GetCachedItems(SessionEventDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// SESSION_STATUS is not held in the local database. The entries come from SessionStatusDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpSessionStatus GetSessionStatus(int Id) => GetCachedItems(SessionStatusDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// SHIPPING_LIST is not held in the local database. The entries come from ShippingListDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpShippingList> GetShippingList(int[] Ids) => GetCachedItems(ShippingListDict, Ids);

        /// <summary>
        /// SHIPPING_LIST is not held in the local database. The entries come from ShippingListDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpShippingList> GetShippingList(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ShippingListDict, Ids);

        /// <summary>
        /// SLOT_TYPE is not held in the local database. The entries come from SlotTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpSlotType GetSlotType(int Id) => GetCachedItems(SlotTypeDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// SLOT_TYPE is not held in the local database. The entries come from SlotTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpSlotType> GetSlotType(int[] Ids) => GetCachedItems(SlotTypeDict, Ids);

        /// <summary>
        /// SUPPLIER is not held in the local database. The entries come from SupplierDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpSupplier GetSupplier(int Id) => GetCachedItems(SupplierDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// TARIFF is not held in the local database. The entries come from TariffDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual OpTariff GetTariff(int Id) => GetCachedItems(TariffDict, new[] { Id }).FirstOrDefault();

        /// <summary>
        /// TARIFF is not held in the local database. The entries come from TariffDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpTariff> GetTariff(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true, bool loadCustomData = true) => GetCachedItems(TariffDict, Ids);

        /// <summary>
        /// TRANSMISSION_DRIVER is not held in the local database. The entries come from TransmissionDriverDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DW.OpTransmissionDriver> GetTransmissionDriver(int[] Ids) => GetCachedItems(TransmissionDriverDict, Ids);

        /// <summary>
        /// TRANSMISSION_DRIVER is not held in the local database. The entries come from TransmissionDriverDictDW, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DW.OpTransmissionDriver> GetTransmissionDriverDW(int[] Ids) => GetCachedItems(TransmissionDriverDictDW, Ids);

        /// <summary>
        /// TRANSMISSION_DRIVER is not held in the local database. The entries come from TransmissionDriverDictDW, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DW.OpTransmissionDriver> GetTransmissionDriverDW(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(TransmissionDriverDictDW, Ids);

        /// <summary>
        /// TRANSMISSION_DRIVER_TYPE is not held in the local database. The entries come from TransmissionDriverTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<DAQ.OpTransmissionDriverType> GetTransmissionDriverType(int[] Ids) => GetCachedItems(TransmissionDriverTypeDict, Ids);

        /// <summary>
        /// TRANSMISSION_STATUS is not held in the local database. The entries come from TransmissionStatusDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpTransmissionStatus> GetTransmissionStatus(int[] Ids) => GetCachedItems(TransmissionStatusDict, Ids);

        /// <summary>
        /// TRANSMISSION_TYPE is not held in the local database. The entries come from TransmissionTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpTransmissionType> GetTransmissionType(int[] Ids) => GetCachedItems(TransmissionTypeDict, Ids);

        /// <summary>
        /// VIEW_COLUMN is not held in the local database. The entries come from ViewColumnDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpViewColumn> GetViewColumn(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(ViewColumnDict, Ids);

        /// <summary>
        /// WORK is not held in the local database. The entries come from WorkDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpWork> GetWork(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(WorkDict, Ids);

        /// <summary>
        /// WORK_ORDER_JALBERIO is not held in the local database. The entries come from WorkOrderJalberioDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpWorkOrderJalberio> GetWorkOrderJalberio(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(WorkOrderJalberioDict, Ids);

        /// <summary>
        /// WORK_STATUS is not held in the local database. The entries come from WorkStatusDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpWorkStatus> GetWorkStatus(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(WorkStatusDict, Ids);

        /// <summary>
        /// WORK_TYPE is not held in the local database. The entries come from WorkTypeDict, in the
        /// order of the requested ids; an id that is not cached is left out.
        /// </summary>
        public virtual List<OpWorkType> GetWorkType(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => GetCachedItems(WorkTypeDict, Ids);

        /// <summary>
        /// WORK_TYPE_CLASS is neither held in the local database nor cached on the device, so, like
        /// GetProtocol, this returns an empty list; the arguments are not read.
        /// </summary>
        public virtual List<OpWorkTypeClass> GetWorkTypeClass(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) => new List<OpWorkTypeClass>();
    }
}
