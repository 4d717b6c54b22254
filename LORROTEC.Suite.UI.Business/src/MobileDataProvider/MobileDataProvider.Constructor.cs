/*
 * Holds the in-memory state of one mobile data provider. That state is one collection per business
 * object type, grouped under context, daq and dw headings, plus default filter sets, a timeout
 * value and a wait handle, all created empty or fixed by their field initializers when an instance
 * is built. The constructor then creates a DBCollectorWrapper and an SQLiteWrapper, stores the
 * culture name and module, and resolves the user language id from the culture through
 * LanguageComponent. Nothing in these lines fills, reads or clears the maps. Most of them are
 * public fields, so any holder of the provider can change them. Dictionary and List do no locking
 * of their own, so concurrent writers have to synchronize around them. Some object types sit in
 * more than one map (OpAudit in three; OpEtl and the DW transmission driver in two each), and
 * those maps are separate instances that share no entries.
 */
using tr = LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger;
using System;
using System.Collections.Generic;

using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.DW;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;

using SQLite;
using LORROTEC.Suite.UI.Business.Objects.Util;

using System.Threading;

using Objects = LORROTEC.Suite.UI.Business.Objects;

using global::System.Linq;
using LORROTEC.Suite.UI.Business.Objects.DAQ;
using OpData = LORROTEC.Suite.UI.Business.Objects.CORE.OpData;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
    {
        #region Members

        // context
        public Dictionary<long, OpAction> ActionDict = new Dictionary<long, OpAction>();
        /// <summary>
        /// Every map here starts empty per instance. Reading a missing id through the indexer
        /// throws KeyNotFoundException, while TryGetValue returns false. Add throws
        /// ArgumentException on an id already present, whereas assigning through the indexer
        /// silently replaces the existing entry, so the choice between them decides whether
        /// duplicates fail or overwrite.
        /// </summary>
        public Dictionary<long, OpActionDef> ActionDefDict = new Dictionary<long, OpActionDef>();
        public Dictionary<long, OpActionHistory> ActionHistoryDict = new Dictionary<long, OpActionHistory>();
        public Dictionary<long, OpActionSmsMessage> ActionSmsMessageDict = new Dictionary<long, OpActionSmsMessage>();
        public Dictionary<long, OpActionSmsText> ActionSmsTextDict = new Dictionary<long, OpActionSmsText>();
        public Dictionary<long, OpActionSmsTextData> ActionSmsTextDataDict = new Dictionary<long, OpActionSmsTextData>();
        /// <summary>
        /// ActionStatusDict and the other int-keyed maps take an int id. An int converts implicitly
        /// to a long key, but a long id needs an explicit cast here. In an unchecked context a
        /// value above int.MaxValue, such as 2147483648, wraps to -2147483648 and finds a different
        /// entry or none.
        /// </summary>
        public Dictionary<int, OpActionStatus> ActionStatusDict = new Dictionary<int, OpActionStatus>();
        public Dictionary<int, OpActionType> ActionTypeDict = new Dictionary<int, OpActionType>();
        public Dictionary<int, OpActionTypeClass> ActionTypeClassDict = new Dictionary<int, OpActionTypeClass>();
        public Dictionary<int, OpActionTypeGroup> ActionTypeGroupDict = new Dictionary<int, OpActionTypeGroup>();
        public Dictionary<int, OpActionTypeGroupType> ActionTypeGroupTypeDict = new Dictionary<int, OpActionTypeGroupType>();
        public Dictionary<int, OpActionTypeInGroup> ActionTypeInGroupDict = new Dictionary<int, OpActionTypeInGroup>();
        public Dictionary<int, OpActivity> ActivityDict = new Dictionary<int, OpActivity>();
        public Dictionary<int, OpActor> ActorDict = new Dictionary<int, OpActor>();
        public Dictionary<int, OpActorGroup> ActorGroupDict = new Dictionary<int, OpActorGroup>();
        /// <summary>
        /// The CORE namespace is written out because Objects.DW.OpAlarm also exists and both
        /// namespaces are imported, so a bare OpAlarm would be ambiguous and fail to compile. The
        /// same holds for the other Objects.CORE and Objects.DW qualified types below. The DW alarm
        /// lives in AlarmDictDW, a separate map.
        /// </summary>
        public Dictionary<long, Objects.CORE.OpAlarm> AlarmDict = new Dictionary<long, Objects.CORE.OpAlarm>();
        public Dictionary<long, OpAlarmData> AlarmDataDict = new Dictionary<long, OpAlarmData>();
        public Dictionary<long, OpAlarmDef> AlarmDefDict = new Dictionary<long, OpAlarmDef>();
        /// <summary>
        /// Maps each id to a whole List of OpAlarmDefGroup rather than one object, so one key can
        /// carry many groups. A missing key and a key with an empty list are different states:
        /// TryGetValue returns false for the first and true with Count 0 for the second. Adding to
        /// a new key needs the list created and inserted first.
        /// </summary>
        public Dictionary<long, List<OpAlarmDefGroup>> AlarmDefGroupDict = new Dictionary<long, List<OpAlarmDefGroup>>();
        public Dictionary<long, Objects.CORE.OpAlarmEvent> AlarmEventDict = new Dictionary<long, Objects.CORE.OpAlarmEvent>();
        public Dictionary<int, OpAlarmGroup> AlarmGroupDict = new Dictionary<int, OpAlarmGroup>();
        public Dictionary<int, OpAlarmGroupOperator> AlarmGroupOperatorDict = new Dictionary<int, OpAlarmGroupOperator>();
        public Dictionary<long, Objects.CORE.OpAlarmHistory> AlarmHistoryDict = new Dictionary<long, Objects.CORE.OpAlarmHistory>();
        public Dictionary<long, Objects.CORE.OpAlarmMessage> AlarmMessageDict = new Dictionary<long, Objects.CORE.OpAlarmMessage>();
        public Dictionary<int, OpAlarmStatus> AlarmStatusDict = new Dictionary<int, OpAlarmStatus>();
        public Dictionary<long, OpAlarmText> AlarmTextDict = new Dictionary<long, OpAlarmText>();
        public Dictionary<long, OpAlarmTextDataType> AlarmTextDataTypeDict = new Dictionary<long, OpAlarmTextDataType>();
        public Dictionary<int, OpAlarmType> AlarmTypeDict = new Dictionary<int, OpAlarmType>();
        public Dictionary<long, OpArticle> ArticleDict = new Dictionary<long, OpArticle>();
        public Dictionary<long, OpArticleData> ArticleDataDict = new Dictionary<long, OpArticleData>();
        public Dictionary<int, OpAtgType> AtgTypeDict = new Dictionary<int, OpAtgType>();
        /// <summary>
        /// OpAudit is also the value type of AuditDictDAQ and AuditDictDW. The three are
        /// independent dictionaries, so the same id may map to different objects in each, and
        /// adding or removing here changes neither of the others.
        /// </summary>
        public Dictionary<long, OpAudit> AuditDict = new Dictionary<long, OpAudit>();
        public Dictionary<long, OpCode> CodeDict = new Dictionary<long, OpCode>();
        public Dictionary<int, OpCodeType> CodeTypeDict = new Dictionary<int, OpCodeType>();
        public Dictionary<long, OpCommandCodeParamMap> CommandCodeParamMapDict = new Dictionary<long, OpCommandCodeParamMap>();
        /// <summary>
        /// CommandCodeTypeDict is keyed by long, unlike CodeTypeDict and most type maps here, which
        /// use int. An int id reaches it by implicit widening, but a key taken from it needs a cast
        /// before it can be used with an int-keyed map.
        /// </summary>
        public Dictionary<long, OpCommandCodeType> CommandCodeTypeDict = new Dictionary<long, OpCommandCodeType>();
        public Dictionary<int, OpComponent> ComponentDict = new Dictionary<int, OpComponent>();
        public Dictionary<long, OpConfigurationProfile> ConfigurationProfileDict = new Dictionary<long, OpConfigurationProfile>();
        public Dictionary<long, OpConfigurationProfileData> ConfigurationProfileDataDict = new Dictionary<long, OpConfigurationProfileData>();
        public Dictionary<long, OpConfigurationProfileDeviceType> ConfigurationProfileDeviceTypeDict = new Dictionary<long, OpConfigurationProfileDeviceType>();
        public Dictionary<int, OpConfigurationProfileType> ConfigurationProfileTypeDict = new Dictionary<int, OpConfigurationProfileType>();
        public Dictionary<int, OpConfigurationProfileTypeStep> ConfigurationProfileTypeStepDict = new Dictionary<int, OpConfigurationProfileTypeStep>();
        public Dictionary<int, OpConsumer> ConsumerDict = new Dictionary<int, OpConsumer>();
        public Dictionary<long, OpConsumerData> ConsumerDataDict = new Dictionary<long, OpConsumerData>();
        public Dictionary<long, OpConsumerNotification> ConsumerNotificationDict = new Dictionary<long, OpConsumerNotification>();
        public Dictionary<long, OpConsumerNotificationHistory> ConsumerNotificationHistoryDict = new Dictionary<long, OpConsumerNotificationHistory>();
        public Dictionary<long, OpConsumerNotificationTypeData> ConsumerNotificationTypeDataDict = new Dictionary<long, OpConsumerNotificationTypeData>();
        public Dictionary<long, OpConsumerPaymentModule> ConsumerPaymentModuleDict = new Dictionary<long, OpConsumerPaymentModule>();
        /// <summary>
        /// The CORE consumer transaction maps carry a CORE suffix and a long key. The DW
        /// transaction map, ConsumerTransactionDict, has no suffix and an int key, so a long
        /// transaction id from here must be cast to reach it.
        /// </summary>
        public Dictionary<long, Objects.CORE.OpConsumerTransaction> ConsumerTransactionDictCORE = new Dictionary<long, Objects.CORE.OpConsumerTransaction>();
        public Dictionary<long, Objects.CORE.OpConsumerTransactionData> ConsumerTransactionDataDictCORE = new Dictionary<long, Objects.CORE.OpConsumerTransactionData>();
        public Dictionary<int, OpConsumerType> ConsumerTypeDict = new Dictionary<int, OpConsumerType>();
        public Dictionary<long, OpConsumerTypeData> ConsumerTypeDataDict = new Dictionary<long, OpConsumerTypeData>();
        public Dictionary<int, OpConsumerTransactionType> ConsumerTransactionTypeDict = new Dictionary<int, OpConsumerTransactionType>();
        public Dictionary<long, OpConsumerSettlement> ConsumerSettlementDict = new Dictionary<long, OpConsumerSettlement>();
        public Dictionary<long, OpConsumerSettlementDocument> ConsumerSettlementDocumentDict = new Dictionary<long, OpConsumerSettlementDocument>();
        public Dictionary<int, OpConsumerSettlementError> ConsumerSettlementErrorDict = new Dictionary<int, OpConsumerSettlementError>();
        public Dictionary<int, OpConsumerSettlementErrorType> ConsumerSettlementErrorTypeDict = new Dictionary<int, OpConsumerSettlementErrorType>();
        public Dictionary<int, OpConsumerSettlementReason> ConsumerSettlementReasonDict = new Dictionary<int, OpConsumerSettlementReason>();
        public Dictionary<int, OpConsumerSettlementStatus> ConsumerSettlementStatusDict = new Dictionary<int, OpConsumerSettlementStatus>();
        public Dictionary<int, OpContent> ContentDict = new Dictionary<int, OpContent>();
        public Dictionary<int, OpContract> ContractDict = new Dictionary<int, OpContract>();
        public Dictionary<long, OpContractData> ContractDataDict = new Dictionary<long, OpContractData>();
        public Dictionary<long, OpConversion> ConversionDict = new Dictionary<long, OpConversion>();
        public Dictionary<int, OpCurrency> CurrencyDict = new Dictionary<int, OpCurrency>();
        /// <summary>
        /// OpData resolves to the CORE type through the OpData alias in the using directives. An
        /// alias takes precedence over same-named types brought in by using-namespace directives,
        /// so changing that alias changes what this map holds.
        /// </summary>
        public Dictionary<long, OpData> DataDict = new Dictionary<long, OpData>();
        public Dictionary<long, OpDataChange> DataChangeDict = new Dictionary<long, OpDataChange>();
        public Dictionary<int, OpDataFormatGroup> DataFormatGroupDict = new Dictionary<int, OpDataFormatGroup>();
        /// <summary>
        /// One group id holds every details row for that group. Code that appends must create and
        /// insert the list for a new key first; otherwise reading the key through the indexer to
        /// append throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, List<OpDataFormatGroupDetails>> DataFormatGroupDetailsDict = new Dictionary<int, List<OpDataFormatGroupDetails>>();
        /// <summary>
        /// DataTypeDict is keyed by long, although the neighbouring data type class, format and
        /// group maps use int.
        /// </summary>
        public Dictionary<long, OpDataType> DataTypeDict = new Dictionary<long, OpDataType>();
        public Dictionary<int, OpDataTypeClass> DataTypeClassDict = new Dictionary<int, OpDataTypeClass>();
        public Dictionary<int, OpDataTypeFormat> DataTypeFormatDict = new Dictionary<int, OpDataTypeFormat>();
        public Dictionary<int, OpDataTypeGroup> DataTypeGroupDict = new Dictionary<int, OpDataTypeGroup>();
        public Dictionary<int, OpDataTypeGroupType> DataTypeGroupTypeDict = new Dictionary<int, OpDataTypeGroupType>();
        public Dictionary<long, OpDataTransfer> DataTransferDict = new Dictionary<long, OpDataTransfer>();
        public Dictionary<int, OpDaylightSavingTime> DaylightSavingTimeDict = new Dictionary<int, OpDaylightSavingTime>();
        public Dictionary<int, OpDelivery> DeliveryDict = new Dictionary<int, OpDelivery>();
        public Dictionary<int, OpDepositoryElement> DepositoryElementDict = new Dictionary<int, OpDepositoryElement>();
        public Dictionary<long, OpDepositoryElementData> DepositoryElementDataDict = new Dictionary<long, OpDepositoryElementData>();
        public Dictionary<int, OpDepot> DepotDict = new Dictionary<int, OpDepot>();
        /// <summary>
        /// DeviceDict and the two device details maps below are separate long-keyed dictionaries.
        /// The code here creates them empty and does not link their entries.
        /// </summary>
        public Dictionary<long, OpDevice> DeviceDict = new Dictionary<long, OpDevice>();
        public Dictionary<long, OpDeviceDetails> DeviceDetailsDict = new Dictionary<long, OpDeviceDetails>();
        /// <summary>
        /// A second long-keyed map with the same value type as DeviceDetailsDict. The two are
        /// independent, so an OpDeviceDetails object placed in both must be replaced or removed in
        /// both, and a key present in one says nothing about the other.
        /// </summary>
        public Dictionary<long, OpDeviceDetails> DeviceDetailsBySerialNbrDict = new Dictionary<long, OpDeviceDetails>();
        public Dictionary<long, OpDeviceDistributorHistory> DeviceDistributorHistoryDict = new Dictionary<long, OpDeviceDistributorHistory>();
        public Dictionary<int, OpDeviceDriver> DeviceDriverDict = new Dictionary<int, OpDeviceDriver>();
        public Dictionary<long, OpDeviceDriverData> DeviceDriverDataDict = new Dictionary<long, OpDeviceDriverData>();
        public Dictionary<int, OpDeviceDriverMemoryMap> DeviceDriverMemoryMapDict = new Dictionary<int, OpDeviceDriverMemoryMap>();
        public Dictionary<long, OpDeviceDriverMemoryMapData> DeviceDriverMemoryMapDataDict = new Dictionary<long, OpDeviceDriverMemoryMapData>();
        public Dictionary<long, OpDeviceHierarchy> DeviceHierarchyDict = new Dictionary<long, OpDeviceHierarchy>();
        public Dictionary<long, OpDeviceHierarchyGroup> DeviceHierarchyGroupDict = new Dictionary<long, OpDeviceHierarchyGroup>();
        public Dictionary<long, OpDeviceHierarchyInGroup> DeviceHierarchyInGroupDict = new Dictionary<long, OpDeviceHierarchyInGroup>();
        public Dictionary<long, OpDeviceHierarchyPattern> DeviceHierarchyPatternDict = new Dictionary<long, OpDeviceHierarchyPattern>();
        public Dictionary<int, OpDeviceOrderNumber> DeviceOrderNumberDict = new Dictionary<int, OpDeviceOrderNumber>();
        public Dictionary<long, OpDeviceOrderNumberData> DeviceOrderNumberDataDict = new Dictionary<long, OpDeviceOrderNumberData>();
        public Dictionary<int, OpDeviceOrderNumberInArticle> DeviceOrderNumberInArticleDict = new Dictionary<int, OpDeviceOrderNumberInArticle>();
        public Dictionary<long, OpDevicePattern> DevicePatternDict = new Dictionary<long, OpDevicePattern>();
        public Dictionary<long, OpDevicePatternData> DevicePatternDataDict = new Dictionary<long, OpDevicePatternData>();
        public Dictionary<long, OpDeviceSimCardHistory> DeviceSimCardHistoryDict = new Dictionary<long, OpDeviceSimCardHistory>();
        public Dictionary<long, OpDeviceStateHistory> DeviceStateHistoryDict = new Dictionary<long, OpDeviceStateHistory>();
        public Dictionary<int, OpDeviceStateType> DeviceStateTypeDict = new Dictionary<int, OpDeviceStateType>();
        public Dictionary<int, OpDeviceTemplate> DeviceTemplateDict = new Dictionary<int, OpDeviceTemplate>();
        /// <summary>
        /// One of two ...DataDict maps in the context section keyed by int, the other being
        /// RouteDefDataDict. The remaining data maps there use long keys.
        /// </summary>
        public Dictionary<int, OpDeviceTemplateData> DeviceTemplateDataDict = new Dictionary<int, OpDeviceTemplateData>();
        public Dictionary<int, OpDeviceType> DeviceTypeDict = new Dictionary<int, OpDeviceType>();
        public Dictionary<int, OpDeviceTypeClass> DeviceTypeClassDict = new Dictionary<int, OpDeviceTypeClass>();
        public Dictionary<long, OpDeviceTypeData> DeviceTypeDataDict = new Dictionary<long, OpDeviceTypeData>();
        public Dictionary<int, OpDeviceTypeGroup> DeviceTypeGroupDict = new Dictionary<int, OpDeviceTypeGroup>();
        public Dictionary<int, OpDeviceTypeProfileMap> DeviceTypeProfileMapDict = new Dictionary<int, OpDeviceTypeProfileMap>();
        public Dictionary<int, OpDeviceTypeProfileMapConfig> DeviceTypeProfileMapConfigDict = new Dictionary<int, OpDeviceTypeProfileMapConfig>();
        public Dictionary<int, OpDeviceTypeProfileStep> DeviceTypeProfileStepDict = new Dictionary<int, OpDeviceTypeProfileStep>();
        public Dictionary<int, OpDeviceTypeProfileStepKind> DeviceTypeProfileStepKindDict = new Dictionary<int, OpDeviceTypeProfileStepKind>();
        public Dictionary<int, OpDiagnosticAction> DiagnosticActionDict = new Dictionary<int, OpDiagnosticAction>();
        public Dictionary<long, OpDiagnosticActionData> DiagnosticActionDataDict = new Dictionary<long, OpDiagnosticActionData>();
        public Dictionary<int, OpDiagnosticActionInService> DiagnosticActionInServiceDict = new Dictionary<int, OpDiagnosticActionInService>();
        public Dictionary<int, OpDiagnosticActionResult> DiagnosticActionResultDict = new Dictionary<int, OpDiagnosticActionResult>();
        public Dictionary<int, OpDistributor> DistributorDict = new Dictionary<int, OpDistributor>();
        public Dictionary<long, OpDistributorData> DistributorDataDict = new Dictionary<long, OpDistributorData>();
        public Dictionary<int, OpDistributorHierarchy> DistributorHierarchyDict = new Dictionary<int, OpDistributorHierarchy>();
        public Dictionary<int, OpDistributorSupplier> DistributorSupplierDict = new Dictionary<int, OpDistributorSupplier>();
        public Dictionary<int, OpErrorLog> ErrorLogDict = new Dictionary<int, OpErrorLog>();
        public Dictionary<long, OpFile> FileDict = new Dictionary<long, OpFile>();
        public Dictionary<int, OpEtl> EtlDict = new Dictionary<int, OpEtl>();
        public Dictionary<int, OpFaultCode> FaultCodeDict = new Dictionary<int, OpFaultCode>();
        public Dictionary<long, OpFaultCodeData> FaultCodeDataDict = new Dictionary<long, OpFaultCodeData>();
        public Dictionary<int, OpFaultCodeSummary> FaultCodeSummaryDict = new Dictionary<int, OpFaultCodeSummary>();
        public Dictionary<int, OpFaultCodeType> FaultCodeTypeDict = new Dictionary<int, OpFaultCodeType>();
        /// <summary>
        /// Keyed by DateTime, whose equality compares ticks only and ignores Kind. Midnight and
        /// noon of the same day are therefore two different keys, while a local and a UTC value
        /// with equal ticks are the same key. Taking .Date on both the stored key and the lookup
        /// value makes whole-day matching work.
        /// </summary>
        public Dictionary<DateTime, OpHolidayDate> HolidayDateDict = new Dictionary<DateTime, OpHolidayDate>();
        public Dictionary<int, OpLorrotecServer> LorrotecServerDict = new Dictionary<int, OpLorrotecServer>();
        public Dictionary<long, OpLorrotecServerData> LorrotecServerDataDict = new Dictionary<long, OpLorrotecServerData>();
        public Dictionary<int, OpIssue> IssueDict = new Dictionary<int, OpIssue>();
        public Dictionary<long, OpIssueData> IssueDataDict = new Dictionary<long, OpIssueData>();
        public Dictionary<int, OpIssueGroup> IssueGroupDict = new Dictionary<int, OpIssueGroup>();
        public Dictionary<int, OpIssueHistory> IssueHistoryDict = new Dictionary<int, OpIssueHistory>();
        public Dictionary<int, OpIssueStatus> IssueStatusDict = new Dictionary<int, OpIssueStatus>();
        public Dictionary<int, OpIssueType> IssueTypeDict = new Dictionary<int, OpIssueType>();
        public Dictionary<int, OpLanguage> LanguageDict = new Dictionary<int, OpLanguage>();
        public Dictionary<long, OpLanguageData> LanguageDataDict = new Dictionary<long, OpLanguageData>();
        public Dictionary<long, OpLocation> LocationDict = new Dictionary<long, OpLocation>();
        public Dictionary<long, OpLocationConsumerHistory> LocationConsumerHistoryDict = new Dictionary<long, OpLocationConsumerHistory>();
        public Dictionary<long, OpLocationDetails> LocationDetailsDict = new Dictionary<long, OpLocationDetails>();
        public Dictionary<long, OpLocationEquipment> LocationEquipmentDict = new Dictionary<long, OpLocationEquipment>();
        public Dictionary<long, OpLocationHierarchy> LocationHierarchyDict = new Dictionary<long, OpLocationHierarchy>();
        public Dictionary<long, OpLocationSeal> LocationSealDict = new Dictionary<long, OpLocationSeal>();
        public Dictionary<long, OpLocationStateHistory> LocationStateHistoryDict = new Dictionary<long, OpLocationStateHistory>();
        public Dictionary<int, OpLocationStateType> LocationStateTypeDict = new Dictionary<int, OpLocationStateType>();
        public Dictionary<int, OpLocationSupplier> LocationSupplierDict = new Dictionary<int, OpLocationSupplier>();
        public Dictionary<int, OpLocationTariff> LocationTariffDict = new Dictionary<int, OpLocationTariff>();
        public Dictionary<int, OpLocationType> LocationTypeDict = new Dictionary<int, OpLocationType>();
        public Dictionary<long, OpLocationEntrance> LocationEntranceDict = new Dictionary<long, OpLocationEntrance>();
        public Dictionary<long, OpLocationEntranceFloor> LocationEntranceFloorDict = new Dictionary<long, OpLocationEntranceFloor>();
        public Dictionary<long, Objects.CORE.OpMapping> MappingDict = new Dictionary<long, Objects.CORE.OpMapping>();
        public Dictionary<long, OpMessage> MessageDict = new Dictionary<long, OpMessage>();
        public Dictionary<long, OpMessageData> MessageDataDict = new Dictionary<long, OpMessageData>();
        public Dictionary<long, OpMeter> MeterDict = new Dictionary<long, OpMeter>();
        public Dictionary<int, OpMeterType> MeterTypeDict = new Dictionary<int, OpMeterType>();
        public Dictionary<int, OpMeterTypeClass> MeterTypeClassDict = new Dictionary<int, OpMeterTypeClass>();
        /// <summary>
        /// Despite the Dict suffix this is a List. It has no key, keeps insertion order and accepts
        /// the same entry twice. A search walks the elements, so finding the rows for one meter
        /// type costs time in proportion to the list length.
        /// </summary>
        public List<OpMeterTypeDeviceType> MeterTypeDeviceTypeDict = new List<OpMeterTypeDeviceType>();
        public Dictionary<long, OpMeterTypeClassData> MeterTypeClassDataDict = new Dictionary<long, OpMeterTypeClassData>();
        public Dictionary<long, OpMeterTypeData> MeterTypeDataDict = new Dictionary<long, OpMeterTypeData>();
        public Dictionary<int, OpMeterTypeGroup> MeterTypeGroupDict = new Dictionary<int, OpMeterTypeGroup>();
        public Dictionary<int, List<OpMeterTypeInGroup>> MeterTypeInGroupDict = new Dictionary<int, List<OpMeterTypeInGroup>>();
        public Dictionary<int, OpMobileNetworkCode> MobileNetworkCodeDict = new Dictionary<int, OpMobileNetworkCode>();
        public Dictionary<int, OpModule> ModuleDict = new Dictionary<int, OpModule>();
        public Dictionary<long, OpModuleData> ModuleDataDict = new Dictionary<long, OpModuleData>();
        public Dictionary<int, OpNotificationDeliveryType> NotificationDeliveryTypeDict = new Dictionary<int, OpNotificationDeliveryType>();
        public Dictionary<int, OpNotificationType> NotificationTypeDict = new Dictionary<int, OpNotificationType>();
        public Dictionary<int, OpOperator> OperatorDict = new Dictionary<int, OpOperator>();
        public Dictionary<long, OpOperatorActivity> OperatorActivityDict = new Dictionary<long, OpOperatorActivity>();
        /// <summary>
        /// Private, so only members of MobileDataProvider can reach it, unlike the public maps
        /// around it. Being a List, it has no key: finding the roles that match an operator means
        /// scanning, and a duplicate entry is not rejected.
        /// </summary>
        private List<OpOperatorRole> OperatorRoleDict = new List<OpOperatorRole>();
        public Dictionary<long, OpOperatorData> OperatorDataDict = new Dictionary<long, OpOperatorData>();
        public Dictionary<int, OpOrder> OrderDict = new Dictionary<int, OpOrder>();
        public Dictionary<long, OpOrderData> OrderDataDict = new Dictionary<long, OpOrderData>();
        public Dictionary<int, OpOrderStateType> OrderStateTypeDict = new Dictionary<int, OpOrderStateType>();
        public Dictionary<int, OpPackage> PackageDict = new Dictionary<int, OpPackage>();
        public Dictionary<int, OpPackageStatus> PackageStatusDict = new Dictionary<int, OpPackageStatus>();
        public Dictionary<int, OpPackageStatusHistory> PackageStatusHistoryDict = new Dictionary<int, OpPackageStatusHistory>();

        /// <summary>
        /// PackageDataDict
        /// </summary>
        public Dictionary<long, OpPackageData> PackageDataDict = new Dictionary<long, OpPackageData>();

        public Dictionary<int, OpPaymentModule> PaymentModuleDict = new Dictionary<int, OpPaymentModule>();
        public Dictionary<long, OpPaymentModuleData> PaymentModuleDataDict = new Dictionary<long, OpPaymentModuleData>();
        public Dictionary<int, OpPaymentModuleType> PaymentModuleTypeDict = new Dictionary<int, OpPaymentModuleType>();
        public Dictionary<int, OpPriority> PriorityDict = new Dictionary<int, OpPriority>();
        public Dictionary<int, OpProductCode> ProductCodeDict = new Dictionary<int, OpProductCode>();
        public Dictionary<int, OpProfile> ProfileDict = new Dictionary<int, OpProfile>();
        public Dictionary<long, OpProfileData> ProfileDataDict = new Dictionary<long, OpProfileData>();
        public Dictionary<int, OpProtocol> ProtocolDict = new Dictionary<int, OpProtocol>();
        public Dictionary<int, OpProtocolDriver> ProtocolDriverDict = new Dictionary<int, OpProtocolDriver>();
        public Dictionary<int, OpReferenceType> ReferenceTypeDict = new Dictionary<int, OpReferenceType>();
        public Dictionary<int, OpRole> RoleDict = new Dictionary<int, OpRole>();
        public Dictionary<long, OpRoleActivity> RoleActivityDict = new Dictionary<long, OpRoleActivity>();
        /// <summary>
        /// A private List like OperatorRoleDict, with the same scanning and duplicate behaviour.
        /// </summary>
        private List<OpRoleGroup> RoleGroupDict = new List<OpRoleGroup>();
        public Dictionary<long, OpRoute> RouteDict = new Dictionary<long, OpRoute>();
        public Dictionary<long, OpRouteData> RouteDataDict = new Dictionary<long, OpRouteData>();
        public Dictionary<int, OpRouteDef> RouteDefDict = new Dictionary<int, OpRouteDef>();
        public Dictionary<int, OpRouteDefData> RouteDefDataDict = new Dictionary<int, OpRouteDefData>();
        public Dictionary<long, OpRouteDefHistory> RouteDefHistoryDict = new Dictionary<long, OpRouteDefHistory>();
        public Dictionary<long, OpRouteDefLocation> RouteDefLocationDict = new Dictionary<long, OpRouteDefLocation>();
        public Dictionary<long, OpRouteDevice> RouteDeviceDict = new Dictionary<long, OpRouteDevice>();
        public Dictionary<int, OpRouteElementStatus> RouteElementStatusDict = new Dictionary<int, OpRouteElementStatus>();
        public Dictionary<int, OpRoutePoint> RoutePointDict = new Dictionary<int, OpRoutePoint>();
        public Dictionary<long, OpRoutePointData> RoutePointDataDict = new Dictionary<long, OpRoutePointData>();
        public Dictionary<int, OpRouteStatus> RouteStatusDict = new Dictionary<int, OpRouteStatus>();
        public Dictionary<int, OpRouteType> RouteTypeDict = new Dictionary<int, OpRouteType>();
        public Dictionary<int, OpRouteTypeActionType> RouteTypeActionTypeDict = new Dictionary<int, OpRouteTypeActionType>();
        public Dictionary<int, OpSchedule> ScheduleDict = new Dictionary<int, OpSchedule>();
        public Dictionary<int, OpScheduleType> ScheduleTypeDict = new Dictionary<int, OpScheduleType>();
        public Dictionary<long, OpSeal> SealDict = new Dictionary<long, OpSeal>();
        public Dictionary<int, OpService> ServiceDict = new Dictionary<int, OpService>();
        public Dictionary<int, OpServiceActionResult> ServiceActionResultDict = new Dictionary<int, OpServiceActionResult>();
        public Dictionary<long, OpServiceData> ServiceDataDict = new Dictionary<long, OpServiceData>();
        public Dictionary<long, OpServiceCustom> ServiceCustomDict = new Dictionary<long, OpServiceCustom>();
        public Dictionary<long, OpServiceCustomData> ServiceCustomDataDict = new Dictionary<long, OpServiceCustomData>();
        public Dictionary<long, OpServiceInPackage> ServiceInPackageDict = new Dictionary<long, OpServiceInPackage>();
        public Dictionary<int, OpServiceList> ServiceListDict = new Dictionary<int, OpServiceList>();
        public Dictionary<long, OpServiceListData> ServiceListDataDict = new Dictionary<long, OpServiceListData>();
        /// <summary>
        /// The key is a Tuple&lt;int, long&gt;, which compares by its items, so a new
        /// Tuple.Create(3, 42L) finds the entry stored under another tuple holding 3 and 42L. The
        /// order of items matters. Tuple.Create(3, 42) without the L suffix infers Tuple&lt;int,
        /// int&gt; and does not compile as a key here.
        /// </summary>
        public Dictionary<Tuple<int, long>, OpServiceListDevice> ServiceListDeviceDict = new Dictionary<Tuple<int, long>, OpServiceListDevice>();
        public Dictionary<long, OpServiceListDeviceData> ServiceListDeviceDataDict = new Dictionary<long, OpServiceListDeviceData>();
        public Dictionary<int, OpServiceDiagnosticResult> ServiceDiagnosticResultDict = new Dictionary<int, OpServiceDiagnosticResult>();
        public Dictionary<long, OpServiceListDeviceAction> ServiceListDeviceActionDict = new Dictionary<long, OpServiceListDeviceAction>();
        public Dictionary<long, OpServiceListDeviceActionDetails> ServiceListDeviceActionDetailsDict = new Dictionary<long, OpServiceListDeviceActionDetails>();
        public Dictionary<long, OpServiceListDeviceDiagnostic> ServiceListDeviceDiagnosticDict = new Dictionary<long, OpServiceListDeviceDiagnostic>();
        public Dictionary<long, OpServicePackage> ServicePackageDict = new Dictionary<long, OpServicePackage>();
        public Dictionary<long, OpServicePackageData> ServicePackageDataDict = new Dictionary<long, OpServicePackageData>();
        public Dictionary<int, OpServiceReferenceType> ServiceReferenceTypeDict = new Dictionary<int, OpServiceReferenceType>();
        public Dictionary<int, OpServiceSummary> ServiceSummaryDict = new Dictionary<int, OpServiceSummary>();
        public Dictionary<long, OpServiceSummaryData> ServiceSummaryDataDict = new Dictionary<long, OpServiceSummaryData>();
        public Dictionary<long, OpSession> SessionDict = new Dictionary<long, OpSession>();
        public Dictionary<long, OpSessionData> SessionDataDict = new Dictionary<long, OpSessionData>();
        public Dictionary<long, OpSessionEvent> SessionEventDict = new Dictionary<long, OpSessionEvent>();
        public Dictionary<long, OpSessionEventData> SessionEventDataDict = new Dictionary<long, OpSessionEventData>();
        public Dictionary<int, OpSessionStatus> SessionStatusDict = new Dictionary<int, OpSessionStatus>();
        public Dictionary<int, OpShippingList> ShippingListDict = new Dictionary<int, OpShippingList>();
        public Dictionary<long, OpShippingListData> ShippingListDataDict = new Dictionary<long, OpShippingListData>();
        public Dictionary<int, OpShippingListDevice> ShippingListDeviceDict = new Dictionary<int, OpShippingListDevice>();
        public Dictionary<int, OpDeviceWarranty> DeviceWarrantyDict = new Dictionary<int, OpDeviceWarranty>();
        public Dictionary<int, OpShippingListType> ShippingListTypeDict = new Dictionary<int, OpShippingListType>();
        public Dictionary<int, OpSimCard> SimCardDict = new Dictionary<int, OpSimCard>();
        public Dictionary<long, OpSimCardData> SimCardDataDict = new Dictionary<long, OpSimCardData>();
        public Dictionary<int, OpSla> SlaDict = new Dictionary<int, OpSla>();
        public Dictionary<int, OpSlotType> SlotTypeDict = new Dictionary<int, OpSlotType>();
        public Dictionary<int, OpSupplier> SupplierDict = new Dictionary<int, OpSupplier>();
        public Dictionary<long, OpSystemData> SystemDataDict = new Dictionary<long, OpSystemData>();
        public Dictionary<int, OpTariff> TariffDict = new Dictionary<int, OpTariff>();
        /// <summary>
        /// TariffDataDict
        /// </summary>
        public Dictionary<long, OpTariffData> TariffDataDict = new Dictionary<long, OpTariffData>();
        public Dictionary<int, OpSettlementDocumentType> SettlementDocumentTypeDict = new Dictionary<int, OpSettlementDocumentType>();
        public Dictionary<int, OpTariffSettlementPeriod> TariffSettlementPeriodDict = new Dictionary<int, OpTariffSettlementPeriod>();
        /// <summary>
        /// TaskDict is int-keyed while TaskDataDict uses long keys, so an int task id reaches both,
        /// widening implicitly for the data map.
        /// </summary>
        public Dictionary<int, OpTask> TaskDict = new Dictionary<int, OpTask>();
        /// <summary>
        /// TaskDataDict
        /// </summary>
        public Dictionary<long, OpTaskData> TaskDataDict = new Dictionary<long, OpTaskData>();
        public Dictionary<int, OpTaskGroup> TaskGroupDict = new Dictionary<int, OpTaskGroup>();
        public Dictionary<int, OpTaskHistory> TaskHistoryDict = new Dictionary<int, OpTaskHistory>();
        public Dictionary<int, OpTaskStatus> TaskStatusDict = new Dictionary<int, OpTaskStatus>();
        public Dictionary<int, OpTaskType> TaskTypeDict = new Dictionary<int, OpTaskType>();
        public Dictionary<int, OpTaskTypeGroup> TaskTypeGroupDict = new Dictionary<int, OpTaskTypeGroup>();
        public Dictionary<int, OpTransmissionStatus> TransmissionStatusDict = new Dictionary<int, OpTransmissionStatus>();
        public Dictionary<int, OpTransmissionType> TransmissionTypeDict = new Dictionary<int, OpTransmissionType>();
        public Dictionary<int, OpUniqueType> UniqueTypeDict = new Dictionary<int, OpUniqueType>();
        public Dictionary<int, OpUnit> UnitDict = new Dictionary<int, OpUnit>();
        public Dictionary<int, OpView> ViewDict = new Dictionary<int, OpView>();
        public Dictionary<long, OpViewData> ViewDataDict = new Dictionary<long, OpViewData>();
        public Dictionary<int, OpViewColumn> ViewColumnDict = new Dictionary<int, OpViewColumn>();
        public Dictionary<long, OpViewColumnData> ViewColumnDataDict = new Dictionary<long, OpViewColumnData>();
        public Dictionary<int, OpViewColumnSource> ViewColumnSourceDict = new Dictionary<int, OpViewColumnSource>();
        public Dictionary<int, OpViewColumnType> ViewColumnTypeDict = new Dictionary<int, OpViewColumnType>();
        public Dictionary<int, OpWarrantyContract> WarrantyContractDict = new Dictionary<int, OpWarrantyContract>();
        /// <summary>
        /// WmbusTransmissionTypeDict and WorkTypeDict below are type maps keyed by long, like
        /// DataTypeDict and CommandCodeTypeDict, while TransmissionTypeDict above uses int.
        /// </summary>
        public Dictionary<long, OpWmbusTransmissionType> WmbusTransmissionTypeDict = new Dictionary<long, OpWmbusTransmissionType>();
        public Dictionary<long, OpWork> WorkDict = new Dictionary<long, OpWork>();
        public Dictionary<long, OpWorkHistory> WorkHistoryDict = new Dictionary<long, OpWorkHistory>();
        public Dictionary<long, OpWorkHistoryData> WorkHistoryDataDict = new Dictionary<long, OpWorkHistoryData>();
        /// <summary>
        /// Holds a List per work id and shares the List-valued pattern of the maps that follow,
        /// where a missing key and an empty list are different states for TryGetValue.
        /// </summary>
        public Dictionary<long, List<OpWorkData>> WorkDataDict = new Dictionary<long, List<OpWorkData>>();
        public Dictionary<int, OpWorkStatus> WorkStatusDict = new Dictionary<int, OpWorkStatus>();
        public Dictionary<long, OpWorkType> WorkTypeDict = new Dictionary<long, OpWorkType>();
        public Dictionary<long, OpScheduleAction> ScheduleActionDict = new Dictionary<long, OpScheduleAction>();
        public Dictionary<long, OpScheduleWork> ScheduleWorkDict = new Dictionary<long, OpScheduleWork>();
        public Dictionary<int, OpWorkOrderJalberio> WorkOrderJalberioDict = new Dictionary<int, OpWorkOrderJalberio>();
        /// <summary>
        /// Maps an int key to every OpActorInGroup stored under it, so a long id must be cast
        /// before lookup.
        /// </summary>
        public Dictionary<int, List<OpActorInGroup>> ActorInGroupDict = new Dictionary<int, List<OpActorInGroup>>();
        /// <summary>
        /// ActionDataDict and ActionHistoryDataDict use long keys with List values, matching the
        /// key type of ActionDict and ActionHistoryDict. The code here does not tie them together,
        /// so removing an action leaves its data list in place unless that list is removed
        /// separately.
        /// </summary>
        public Dictionary<long, List<OpActionData>> ActionDataDict = new Dictionary<long, List<OpActionData>>();
        public Dictionary<long, List<OpActionHistoryData>> ActionHistoryDataDict = new Dictionary<long, List<OpActionHistoryData>>();
        public Dictionary<long, OpDescr> DescrDict = new Dictionary<long, OpDescr>();
        /// <summary>
        /// DataTypeInGroupDict and DeviceTypeInGroupDict are int-keyed List maps, as is
        /// MeterTypeInGroupDict above.
        /// </summary>
        public Dictionary<int, List<OpDataTypeInGroup>> DataTypeInGroupDict = new Dictionary<int, List<OpDataTypeInGroup>>();
        public Dictionary<int, List<OpDeviceTypeInGroup>> DeviceTypeInGroupDict = new Dictionary<int, List<OpDeviceTypeInGroup>>();

        // daq
        public Dictionary<long, OpAudit> AuditDictDAQ = new Dictionary<long, OpAudit>();
        public Dictionary<long, OpConnection> ConnectionDict = new Dictionary<long, OpConnection>();
        public Dictionary<int, OpDataArchTrashStatus> DataArchTrashStatusDict = new Dictionary<int, OpDataArchTrashStatus>();
        public Dictionary<long, OpPacket> PacketDict = new Dictionary<long, OpPacket>();
        public Dictionary<long, OpPacketHistory> PacketHistoryDict = new Dictionary<long, OpPacketHistory>();
        public Dictionary<int, OpPacketStatus> PacketStatusDict = new Dictionary<int, OpPacketStatus>();
        public Dictionary<int, OpRouteTable> RouteTableDict = new Dictionary<int, OpRouteTable>();
        public Dictionary<int, OpRouteTableBackup> RouteTableBackupDict = new Dictionary<int, OpRouteTableBackup>();
        /// <summary>
        /// Holds the DW transmission driver type even though it sits under the daq heading.
        /// TransmissionDriverDictDW below is a second int-keyed map of the same type, and the two
        /// share no entries.
        /// </summary>
        public Dictionary<int, Objects.DW.OpTransmissionDriver> TransmissionDriverDict = new Dictionary<int, Objects.DW.OpTransmissionDriver>();
        public Dictionary<long, OpTransmissionDriverData> TransmissionDriverDataDict = new Dictionary<long, OpTransmissionDriverData>();
        public Dictionary<int, OpTransmissionDriverType> TransmissionDriverTypeDict = new Dictionary<int, OpTransmissionDriverType>();
        public Dictionary<int, OpTransmissionProtocol> TransmissionProtocolDict = new Dictionary<int, OpTransmissionProtocol>();

        // dw
        public Dictionary<long, Objects.DW.OpAlarm> AlarmDictDW = new Dictionary<long, Objects.DW.OpAlarm>();
        public Dictionary<long, Objects.DW.OpAlarmEvent> AlarmEventDictDW = new Dictionary<long, Objects.DW.OpAlarmEvent>();
        public Dictionary<long, Objects.DW.OpAlarmHistory> AlarmHistoryDictDW = new Dictionary<long, Objects.DW.OpAlarmHistory>();
        public Dictionary<long, Objects.DW.OpAlarmMessage> AlarmMessageDictDW = new Dictionary<long, Objects.DW.OpAlarmMessage>();
        public Dictionary<long, OpAudit> AuditDictDW = new Dictionary<long, OpAudit>();
        /// <summary>
        /// There is no DW suffix here although the map holds the DW type; its CORE counterpart is
        /// ConsumerTransactionDictCORE. This one is keyed by int, so ids above int.MaxValue cannot
        /// be stored as they are.
        /// </summary>
        public Dictionary<int, Objects.DW.OpConsumerTransaction> ConsumerTransactionDict = new Dictionary<int, Objects.DW.OpConsumerTransaction>();
        public Dictionary<long, Objects.DW.OpConsumerTransactionData> ConsumerTransactionDataDict = new Dictionary<long, Objects.DW.OpConsumerTransactionData>();
        public Dictionary<long, OpDataTemporal> DataTemporalDict = new Dictionary<long, OpDataTemporal>();
        public Dictionary<int, OpDeliveryAdvice> DeliveryAdviceDict = new Dictionary<int, OpDeliveryAdvice>();
        public Dictionary<int, OpDeliveryBatch> DeliveryBatchDict = new Dictionary<int, OpDeliveryBatch>();
        public Dictionary<int, OpDeliveryBatchStatus> DeliveryBatchStatusDict = new Dictionary<int, OpDeliveryBatchStatus>();
        public Dictionary<int, OpDeliveryOrder> DeliveryOrderDict = new Dictionary<int, OpDeliveryOrder>();
        public Dictionary<long, OpDeliveryOrderHistory> DeliveryOrderHistoryDict = new Dictionary<long, OpDeliveryOrderHistory>();
        public Dictionary<long, OpDeviceConnection> DeviceConnectionDict = new Dictionary<long, OpDeviceConnection>();
        public Dictionary<int, OpDeviceSchedule> DeviceScheduleDict = new Dictionary<int, OpDeviceSchedule>();
        public Dictionary<long, OpDeviceMissCalls> DeviceMissCallsDict = new Dictionary<long, OpDeviceMissCalls>();
        public Dictionary<long, OpDistributorPerformance> DistributorPerformanceDict = new Dictionary<long, OpDistributorPerformance>();
        /// <summary>
        /// Same OpEtl value type as EtlDict in the context section, held in a separate map.
        /// </summary>
        public Dictionary<int, OpEtl> EtlDictDW = new Dictionary<int, OpEtl>();
        public Dictionary<long, OpEtlPerformance> EtlPerformanceDict = new Dictionary<long, OpEtlPerformance>();
        public Dictionary<long, OpLorrotecServerPerformance> LorrotecServerPerformanceDict = new Dictionary<long, OpLorrotecServerPerformance>();
        public Dictionary<long, OpLocationKpi> LocationKpiDict = new Dictionary<long, OpLocationKpi>();
        public Dictionary<long, OpLocationDistance> LocationDistanceDict = new Dictionary<long, OpLocationDistance>();
        /// <summary>
        /// Holds Objects.DW.OpMapping, while MappingDict above holds the CORE class of the same
        /// name.
        /// </summary>
        public Dictionary<long, Objects.DW.OpMapping> MappingDictDW = new Dictionary<long, Objects.DW.OpMapping>();
        public Dictionary<int, OpModuleHistory> ModuleHistoryDict = new Dictionary<int, OpModuleHistory>();
        public Dictionary<int, OpProblemClass> ProblemClassDict = new Dictionary<int, OpProblemClass>();
        public Dictionary<long, OpRefuel> RefuelDict = new Dictionary<long, OpRefuel>();
        public Dictionary<long, OpRefuelData> RefuelDataDict = new Dictionary<long, OpRefuelData>();
        public Dictionary<int, OpReport> ReportDict = new Dictionary<int, OpReport>();
        public Dictionary<long, OpReportData> ReportDataDict = new Dictionary<long, OpReportData>();
        public Dictionary<int, OpReportParam> ReportParamDict = new Dictionary<int, OpReportParam>();
        public Dictionary<long, OpReportPerformance> ReportPerformanceDict = new Dictionary<long, OpReportPerformance>();
        public Dictionary<int, OpReportType> ReportTypeDict = new Dictionary<int, OpReportType>();
        public Dictionary<long, OpDataArch> DataArchDict = new Dictionary<long, OpDataArch>();
        public Dictionary<long, OpDataSource> DataSourceDict = new Dictionary<long, OpDataSource>();
        public Dictionary<int, OpDataSourceType> DataSourceTypeDict = new Dictionary<int, OpDataSourceType>();
        public Dictionary<long, OpDataMissingAnalogReadouts> DataMissingAnalogReadoutsDict = new Dictionary<long, OpDataMissingAnalogReadouts>();
        public Dictionary<long, OpTemperatureCoefficient> TemperatureCoefficientDict = new Dictionary<long, OpTemperatureCoefficient>();
        public Dictionary<int, Objects.DW.OpTransmissionDriver> TransmissionDriverDictDW = new Dictionary<int, Objects.DW.OpTransmissionDriver>();
        public Dictionary<long, OpTransmissionDriverPerformance> TransmissionDriverPerformanceDict = new Dictionary<long, OpTransmissionDriverPerformance>();
        /// <summary>
        /// The key type is int?, yet Dictionary still rejects a null key. Add, the indexer and
        /// TryGetValue throw ArgumentNullException when given null, so only non-null values can be
        /// stored or looked up. The same applies to the long? and int? keys of the trash-hour maps
        /// below.
        /// </summary>
        public Dictionary<int?, OpPacketHourTransmissionDriver> PacketHourTransmissionDriverDict = new Dictionary<int?, OpPacketHourTransmissionDriver>();
        /// <summary>
        /// String-keyed with the default comparer, which is ordinal and case-sensitive. A key that
        /// differs only in letter case, or in leading or trailing spaces, is a separate entry, and
        /// a null string key throws ArgumentNullException. The trash-hour address map below behaves
        /// the same way.
        /// </summary>
        public Dictionary<string, OpPacketHourAddress> PacketHourAddressDict = new Dictionary<string, OpPacketHourAddress>();
        public Dictionary<long, OpPacketHourDevice> PacketHourDeviceDict = new Dictionary<long, OpPacketHourDevice>();
        public Dictionary<string, OpPacketTrashHourAddress> PacketTrashHourAddressDict = new Dictionary<string, OpPacketTrashHourAddress>();
        public Dictionary<long?, OpPacketTrashHourDevice> PacketTrashHourDeviceDict = new Dictionary<long?, OpPacketTrashHourDevice>();
        public Dictionary<int?, OpPacketTrashHourTransmissionDriver> PacketTrashHourTransmissionDriverDict = new Dictionary<int?, OpPacketTrashHourTransmissionDriver>();
        /// <summary>
        /// List-valued like the group maps above: one long key carries every OpReportDataType
        /// stored for it.
        /// </summary>
        public Dictionary<long, List<OpReportDataType>> ReportDataTypeDict = new Dictionary<long, List<OpReportDataType>>();

        /// <summary>
        /// Fixed at 200 by its initializer. Readonly allows assignment only in this class's
        /// initializers and constructors, so derived classes can read it through protected access
        /// but cannot change it.
        /// </summary>
        protected readonly int MaxItemsPerSqlTableType = 200;
        #endregion

        #region Default params ORIGINAL

        /// <summary>
        /// Each default filter is kept twice, as an array and as a dictionary of the same id type.
        /// Both start empty and are separate objects, and nothing here copies one into the other.
        /// Code that sets a filter has to update both, or a check against the dictionary and a pass
        /// over the array will disagree.
        /// </summary>
        private int[] DefaultDistributorFilter = new int[] { };
        /// <summary>
        /// A Dictionary gives constant-time membership tests through ContainsKey, where an array
        /// has to be scanned.
        /// </summary>
        private Dictionary<int, int> DefaultDistributorFilterDict = new Dictionary<int, int>();
        
        /// <summary>
        /// The location, device and meter filters use long ids and the distributor and task group
        /// filters use int. This matches the key types of LocationDict, DeviceDict, MeterDict,
        /// DistributorDict and TaskGroupDict.
        /// </summary>
        private long[] DefaultLocationFilter = new long[] { };
        private Dictionary<long, long> DefaultLocationFilterDict = new Dictionary<long, long>();
        
        private long[] DefaultDeviceFilter = new long[] { };
        private Dictionary<long, long> DefaultDeviceFilterDict = new Dictionary<long, long>();
        
        private long[] DefaultMeterFilter = new long[] { };
        private Dictionary<long, long> DefaultMeterFilterDict = new Dictionary<long, long>();

        private int[] DefaultTaskGroupFilter = new int[] { };
        private Dictionary<int, int> DefaultTaskGroupFilterDict = new Dictionary<int, int>();

        #endregion

        #region Default params COPY
        /// <summary>
        /// A private mutable int set to 1800 by its initializer; the constructor leaves it
        /// unchanged.
        /// </summary>
        private int longTimeOut = 1800;
        /// <summary>
        /// Created signaled (true), so WaitOne returns at once until some code calls Reset. After
        /// Reset, waiters block until Set is called. As a manual-reset event it then stays signaled
        /// and releases every waiter, not just one. It wraps an operating system handle and
        /// implements IDisposable.
        /// </summary>
        private ManualResetEvent InitializeDBCollectorWaitHandle = new ManualResetEvent(true);

        #endregion

        #region Constructor
        /// <summary>
        /// Field initializers run before this body, so every map, every filter and the wait handle
        /// already exist when it starts. The body only creates the two wrappers and stores the
        /// culture, module and language; it loads no data into the maps.
        /// </summary>
        public MobileDataProvider(string cultureName, Module idModule)
        {
            // Each provider gets its own new wrapper instances, so two providers built in the same
            // process do not share these objects.
            DBCollectorClient = new DBCollectorWrapper();
            SQLiteClient = new Services.Common.Components.IMREVAComponent.SQLiteWrapper();

            // cultureName is stored as given and also passed to the language lookup below. No
            // check for null or empty is made here, so that case is left to GetIdLanguage.
            CultureName = cultureName;
            IdModule = idModule;
            // The language id is computed once, from cultureName, by the static
            // LanguageComponent.GetIdLanguage, after CultureName and IdModule have been assigned.
            UserLanguage = Components.CORE.LanguageComponent.GetIdLanguage(cultureName);
        }
        #endregion
    }
}
