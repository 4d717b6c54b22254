/*
 * Declares the data-access contract the business objects call. It covers lookups by id that return
 * one object or a list, filter queries whose criteria are optional parameters, and save and delete
 * members, plus settable shared state: area lists, per-entity data type id lists, a location
 * filter, a timeout value and the user language. Many entities have a family of overloads: one id,
 * an id array, either one with a queryDatabase flag, and a long form whose trailing parameters
 * carry transaction and timeout options. C# overload resolution, driven by argument count and
 * types, therefore decides which member a call reaches, and several comments below trace such
 * bindings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;

namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Data access used by the business objects: lookups by id, filters over the stored tables,
    /// and saving or deleting objects. MobileDataProvider implements it on the local database and
    /// the DB collector server.
    /// </summary>
    public interface IDataProvider
    {
        #region Members declared by MobileDataProvider
        /// <summary>
        /// Area is a settable list and AreaCount is a separate settable int. Nothing in the
        /// contract ties AreaCount to Area.Count, so code that replaces one has to decide for
        /// itself whether to update the other.
        /// </summary>
        List<OpArea> Area { get; set; }
        int AreaCount { get; set; }
        /// <summary>
        /// Takes no arguments and returns nothing, so whatever it clears is state held by the
        /// implementing object; the contract offers no member to ask whether that state is present.
        /// </summary>
        void ClearTaskDataCache();
        /// <summary>
        /// The conversions come in nullable and non-nullable pairs so callers keep their type. A
        /// DateTime argument binds to the DateTime overload by identity conversion, and a DateTime?
        /// argument binds to the nullable one, so a nullable value never has to be unwrapped at the
        /// call site.
        /// </summary>
        DateTime? ConvertTimeZoneToUtcTime(DateTime? dateTime);
        DateTime ConvertTimeZoneToUtcTime(DateTime dateTime);
        /// <summary>
        /// A null literal converts only to DateTime?, so it can reach only this nullable overload.
        /// The result is also DateTime?, so the caller must handle a null result.
        /// </summary>
        DateTime? ConvertUtcTimeToTimeZone(DateTime? dateTime);
        DateTime ConvertUtcTimeToTimeZone(DateTime dateTime);
        /// <summary>
        /// Get-only, so only the implementation decides the value. DateTimeNow and DateTimeUtcNow
        /// are separate members, and the contract does not state that one is derived from the
        /// other.
        /// </summary>
        DateTime DateTimeNow { get; }
        DateTime DateTimeUtcNow { get; }
        /// <summary>
        /// useDBCollector defaults to false, so DeleteData(item) and DeleteData(item, false) are
        /// the same call; only an explicit true changes the flag.
        /// </summary>
        void DeleteData(OpData toBeDeleted, bool useDBCollector = false);
        void DeleteTask(OpTask toBeDeleted);
        void DeleteTaskData(OpTaskData toBeDeleted);
        /// <summary>
        /// Long form of the action lookup. GetAction(ids) binds to the one-parameter array overload
        /// rather than here, because C# prefers the candidate that needs no default values; this
        /// one is reached once a second argument is passed. loadNavigationProperties and
        /// loadCustomData come last here but right after queryDatabase in GetDevice, so
        /// GetAction(ids, true, false) sets autoTransaction to false while GetDevice(ids, true,
        /// false) sets loadNavigationProperties to false.
        /// </summary>
        List<OpAction> GetAction(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true, bool loadCustomData = true);
        OpAction GetAction(long Id);
        List<OpAction> GetAction(long[] Ids);
        /// <summary>
        /// GetAction(id, true) binds here and GetAction(id) binds to the single-id overload; both
        /// return one OpAction, while every array form returns a List.
        /// </summary>
        OpAction GetAction(long Id, bool queryDatabase);
        /// <summary>
        /// Array-returning form whose eleven parameters are all required, starting with int[]. The
        /// List&lt;OpActionType&gt; overload declared further down starts with a bool, so the type
        /// of the first argument alone picks between them. A null first argument fits only here,
        /// because bool is not nullable.
        /// </summary>
        DB_ACTION_TYPE[] GetActionTypeFilter(int[] IdActionType, int[] IdActionTypeClass, string Name,string PluginName,long[] IdDescr, bool? IsActionDataFixed, long? topCount, string customWhereClause, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout);
        /// <summary>
        /// Same layout as the action lookup, with loadNavigationProperties and loadCustomData last
        /// and defaulting to true. Actor ids are int, and a long[] does not convert to int[], so
        /// passing long ids is a compile error rather than a silent switch to another overload.
        /// </summary>
        List<OpActor> GetActor(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true, bool loadCustomData = true);
        OpActor GetActor(int Id);
        List<OpActor> GetActor(int[] Ids);
        OpActor GetActor(int Id, bool queryDatabase);
        List<OpDataTypeGroup> GetAllDataTypeGroup();
        /// <summary>
        /// Among the GetAll members, only this one carries transaction options with defaults;
        /// GetAllDataTypeGroup and GetAllView take no arguments at all.
        /// </summary>
        List<OpDeviceType> GetAllDeviceType(bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<CORE.OpView> GetAllView();
        /// <summary>
        /// Shape shared by the Filter members: two leading bools (loadNavigationProperties true,
        /// mergeIntoCache false), criteria that all default to null, then topCount,
        /// customWhereClause and the transaction options. autoTransaction defaults to true here,
        /// the opposite of the id lookups above. Named arguments are the practical way to call it,
        /// e.g. GetArticleFilter(Name: "x") leaves every other criterion at null.
        /// </summary>
        List<OpArticle> GetArticleFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdArticle = null, long[] ExternalId = null, string Name = null, string Description = null, bool? IsUnique = null, bool? Visible = null, bool? IsVelvira = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpConsumer GetConsumer(int Id);
        List<OpConsumer> GetConsumer(int[] Ids);
        OpConsumer GetConsumer(int Id, bool queryDatabase);
        /// <summary>
        /// onlyDataFromCache appears on this lookup, GetDevice and GetLocation only. Together with
        /// queryDatabase it forms two independent flags, and the signature alone does not fix what
        /// their combination means.
        /// </summary>
        List<OpConsumer> GetConsumer(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool onlyDataFromCache = false, bool loadCustomData = true);
        /// <summary>
        /// The consumer type long form puts loadNavigationProperties and loadCustomData after
        /// commandTimeout, as the action lookup does, and there is no single-id or plain-array
        /// consumer type overload.
        /// </summary>
        List<OpConsumerType> GetConsumerType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true, bool loadCustomData = true);
        /// <summary>
        /// A call with exactly two bools and two long arrays does not reach this overload.
        /// GetDataFilter(bool, bool, long[], long[]) further down needs no defaults and wins, and
        /// there the arrays mean serial numbers and data types, whereas here the third and fourth
        /// slots are IdData and SerialNbr. Pass a fifth argument, or name the criteria, to land
        /// here.
        /// </summary>
        List<OpData> GetDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdData = null, long[] SerialNbr = null, long[] IdMeter = null, long[] IdLocation = null, long[] IdDataType = null, int[] IndexNbr = null, int[] Status = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        /// <summary>
        /// The four format group detail overloads carry no transaction options.
        /// GetDataFormatGroupDetails(ids, true) binds to the array-plus-flag form because both of
        /// its parameters are matched exactly.
        /// </summary>
        CORE.OpDataFormatGroupDetails GetDataFormatGroupDetails(int Id);
        List<CORE.OpDataFormatGroupDetails> GetDataFormatGroupDetails(int[] Ids);
        CORE.OpDataFormatGroupDetails GetDataFormatGroupDetails(int Id, bool queryDatabase);
        List<CORE.OpDataFormatGroupDetails> GetDataFormatGroupDetails(int[] Ids, bool queryDatabase);
        List<OpDataFormatGroupDetails> GetDataFormatGroupDetailsFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDataFormatGroup = null, long[] IdDataType = null, int[] IdDataTypeFormatIn = null, int[] IdDataTypeFormatOut = null, int[] IdUnitIn = null, int[] IdUnitOut = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDataType GetDataType(long Id);
        List<OpDataType> GetDataType(long[] Ids);
        /// <summary>
        /// GetDataType(ids) binds to the plain array form. This long form defaults mergeIntoCache
        /// to true, whereas the filters default it to false, so the same flag has a different
        /// default depending on which member is called.
        /// </summary>
        List<OpDataType> GetDataType(long[] Ids, bool queryDatabase = false, bool loadNavigationProperties = true, bool mergeIntoCache = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDataTypeClass GetDataTypeClass(int Id);
        List<OpDataTypeClass> GetDataTypeClass(int[] Ids);
        OpDataTypeClass GetDataTypeClass(int Id, bool queryDatabase);
        List<OpDataTypeClass> GetDataTypeClass(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Longest data type filter. The GetDataTypeFilter(long[]) overload further down starts
        /// with an array, so a call whose first argument is an id array goes there and a call
        /// starting with a bool comes here. The nullable bools IsArchiveOnly, IsRemoteRead,
        /// IsRemoteWrite and IsEditable default to null, a value distinct from false.
        /// </summary>
        List<OpDataType> GetDataTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDataType = null, string Name = null, long[] IdDescr = null, int[] IdDataTypeClass = null, int[] IdReferenceType = null, int[] IdDataTypeFormat = null, bool? IsArchiveOnly = null, bool? IsRemoteRead = null, bool? IsRemoteWrite = null, bool? IsEditable = null, int[] IdUnit = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDataTypeFormat GetDataTypeFormat(int Id);
        List<OpDataTypeFormat> GetDataTypeFormat(int[] Ids);
        OpDataTypeFormat GetDataTypeFormat(int Id, bool queryDatabase);
        List<OpDataTypeFormat> GetDataTypeFormat(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDataTypeGroup GetDataTypeGroup(int Id);
        List<OpDataTypeGroup> GetDataTypeGroup(int[] Ids);
        OpDataTypeGroup GetDataTypeGroup(int Id, bool queryDatabase);
        /// <summary>
        /// This pair has no defaults: GetDataTypeGroup(ids, true) must pass both arguments, and no
        /// data type group overload adds transaction options.
        /// </summary>
        List<OpDataTypeGroup> GetDataTypeGroup(int[] Ids, bool queryDatabase);
        /// <summary>
        /// loadCustomData sits between loadNavigationProperties and mergeIntoCache here, as in the
        /// device, location, location equipment, view and view column filters, so the third
        /// positional bool is loadCustomData rather than mergeIntoCache. includeParent is the last
        /// parameter, after commandTimeout.
        /// </summary>
        List<OpDataTypeGroup> GetDataTypeGroupFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, int[] IdDataTypeGroup = null, int[] IdDataTypeGroupType = null, int[] IdReferenceType = null, string Name = null, int[] IdParentGroup = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool includeParent = false);
        OpDataTypeGroupType GetDataTypeGroupType(int Id);
        List<OpDataTypeGroupType> GetDataTypeGroupType(int[] Ids);
        OpDataTypeGroupType GetDataTypeGroupType(int Id, bool queryDatabase);
        List<OpDataTypeGroupType> GetDataTypeGroupType(int[] Ids, bool queryDatabase);
        /// <summary>
        /// Even the single-id form returns a List, so callers iterate over the result instead of
        /// testing one object for null.
        /// </summary>
        List<OpDataTypeInGroup> GetDataTypeInGroup(int Id);
        List<OpDataTypeInGroup> GetDataTypeInGroup(int[] Ids);
        List<OpDataTypeInGroup> GetDataTypeInGroup(int Id, bool queryDatabase);
        /// <summary>
        /// Data type group ids are int in every overload of this family.
        /// </summary>
        List<OpDataTypeInGroup> GetDataTypeInGroup(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Mixes int and long id arrays. IdDepositoryElement, IdTask, IdPackage, IdDeviceTypeClass,
        /// IdDeviceStateType and IdReference are int[], while IdLocation, IdArticle and SerialNbr
        /// are long[]. loadDeviceDetails is last and stays false unless passed.
        /// </summary>
        List<OpDepositoryElement> GetDepositoryElementFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDepositoryElement = null, long[] IdLocation = null, int[] IdTask = null, int[] IdPackage = null, long[] IdArticle = null, int[] IdDeviceTypeClass = null, int[] IdDeviceStateType = null, long[] SerialNbr = null, Data.DB.TypeDateTimeCode StartDate = null, Data.DB.TypeDateTimeCode EndDate = null, bool? Removed = null, bool? Ordered = null, bool? Accepted = null, string Notes = null, string ExternalSn = null, int[] IdReference = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadDeviceDetails = false);
        /// <summary>
        /// Nine GetDescr overloads vary along three axes: one id or many, with or without
        /// queryDatabase, and with or without a Language. UserLanguage further down is a settable
        /// property of the same Language type.
        /// </summary>
        OpDescr GetDescr(long Id);
        List<OpDescr> GetDescr(long[] Ids);
        /// <summary>
        /// GetDescr(id, lang) binds here because Language does not convert to bool; GetDescr(id,
        /// true) goes to the flag overload instead.
        /// </summary>
        OpDescr GetDescr(long Id, Language language);
        List<OpDescr> GetDescr(long[] Ids, Language language);
        OpDescr GetDescr(long Id, bool queryDatabase);
        /// <summary>
        /// Takes an id array but returns a single OpDescr. GetDescr(ids, true) binds here, not to
        /// the List-returning overload two members down, because that one would need default values
        /// for its trailing parameters. To get a List while passing queryDatabase, add a third
        /// argument or name autoTransaction.
        /// </summary>
        OpDescr GetDescr(long[] Ids, bool queryDatabase);
        OpDescr GetDescr(long Id, bool queryDatabase, Language language);
        List<OpDescr> GetDescr(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// queryDatabase has no default here because Language follows it. GetDescr(ids, true, lang)
        /// binds here, since the overload above expects a bool in third position and Language does
        /// not convert to it.
        /// </summary>
        List<OpDescr> GetDescr(long[] Ids, bool queryDatabase, Language language, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// topCount is written as default(long?), which is the same null value the other filters
        /// use; useDBCollector is last.
        /// </summary>
        List<OpDescr> GetDescrFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDescr = null, int[] IdLanguage = null, string Description = null, string ExtendedDescription = null, long? topCount = default(long?), string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        OpDevice GetDevice(long Id);
        List<OpDevice> GetDevice(long[] Ids);
        OpDevice GetDevice(long Id, bool queryDatabase);
        /// <summary>
        /// Device lookup with loadNavigationProperties and loadCustomData right after
        /// queryDatabase, ending with mergeIntoCache (true) and onlyDataFromCache (false). To
        /// change onlyDataFromCache positionally, every earlier option must be written out, so
        /// naming it is shorter.
        /// </summary>
        List<OpDevice> GetDevice(long[] Ids, bool queryDatabase = false, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool mergeIntoCache = true, bool onlyDataFromCache = false);
        /// <summary>
        /// Device details follow the usual four-overload family, but the long form has no
        /// loadNavigationProperties or loadCustomData flags.
        /// </summary>
        OpDeviceDetails GetDeviceDetailsCustom(long Id);
        List<OpDeviceDetails> GetDeviceDetailsCustom(long[] Ids);
        OpDeviceDetails GetDeviceDetailsCustom(long Id, bool queryDatabase);
        List<OpDeviceDetails> GetDeviceDetailsCustom(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDeviceDriver GetDeviceDriver(int Id);
        List<OpDeviceDriver> GetDeviceDriver(int[] Ids);
        OpDeviceDriver GetDeviceDriver(int Id, bool queryDatabase);
        List<OpDeviceDriver> GetDeviceDriver(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDeviceDriverMemoryMap GetDeviceDriverMemoryMap(int Id);
        List<OpDeviceDriverMemoryMap> GetDeviceDriverMemoryMap(int[] Ids);
        OpDeviceDriverMemoryMap GetDeviceDriverMemoryMap(int Id, bool queryDatabase);
        List<OpDeviceDriverMemoryMap> GetDeviceDriverMemoryMap(int[] Ids, bool queryDatabase);
        /// <summary>
        /// customDataTypes is a List&lt;long&gt; rather than an array and follows
        /// customWhereClause. It shares its element type with the per-entity lists such as
        /// IDeviceDataTypes.
        /// </summary>
        List<OpDevice> GetDeviceFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, long[] SerialNbr = null, int[] IdDeviceType = null, long[] SerialNbrPattern = null, long[] IdDescrPattern = null, int[] IdDeviceOrderNumber = null, int[] IdDistributor = null, int[] IdDeviceStateType = null, long? topCount = null, string customWhereClause = null, List<long> customDataTypes = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDeviceOrderNumber GetDeviceOrderNumber(int Id);
        List<OpDeviceOrderNumber> GetDeviceOrderNumber(int[] Ids);
        OpDeviceOrderNumber GetDeviceOrderNumber(int Id, bool queryDatabase);
        List<OpDeviceOrderNumber> GetDeviceOrderNumber(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Time criteria are TypeDateTimeCode values, not DateTime, and useDBCollector comes after
        /// commandTimeout.
        /// </summary>
        List<OpDeviceStateHistory> GetDeviceStateHistoryFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDeviceState = null, long[] SerialNbr = null, int[] IdDeviceStateType = null, TypeDateTimeCode StartTime = null, TypeDateTimeCode EndTime = null, string Notes = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        OpDeviceStateType GetDeviceStateType(int Id);
        List<OpDeviceStateType> GetDeviceStateType(int[] Ids);
        OpDeviceStateType GetDeviceStateType(int Id, bool queryDatabase);
        List<OpDeviceStateType> GetDeviceStateType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDeviceType GetDeviceType(int Id);
        List<OpDeviceType> GetDeviceType(int[] Ids);
        OpDeviceType GetDeviceType(int Id, bool queryDatabase);
        List<OpDeviceType> GetDeviceType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Only the long form is declared here; the single-id and id-array forms are among the
        /// overloads at the end of the interface.
        /// </summary>
        List<OpDeviceTypeClass> GetDeviceTypeClass(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpDeviceTypeData> GetDeviceTypeDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDeviceTypeData = null, int[] IdDeviceType = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDistributor GetDistributor(int Id);
        List<OpDistributor> GetDistributor(int[] Ids);
        OpDistributor GetDistributor(int Id, bool queryDatabase);
        /// <summary>
        /// loadCustomData is the only flag after commandTimeout here and defaults to true.
        /// </summary>
        List<OpDistributor> GetDistributor(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadCustomData = true);
        List<OpDistributorData> GetDistributorDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDistributorData = null, int[] IdDistributor = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// All three ids are required ints and only loadNavigationProperties is optional; the
        /// result is a List even though each argument is a single id.
        /// </summary>
        List<OpDataFormatGroupDetails> GetHierarchicalDataFormatGroupDetails(int IdOperator, int IdDistributor, int IdModule, bool loadNavigationProperties = true);
        OpIssue GetIssue(int Id);
        List<OpIssue> GetIssue(int[] Ids);
        OpIssue GetIssue(int Id, bool queryDatabase);
        /// <summary>
        /// Issue lookup defaults loadNavigationProperties and loadCustomData to false, while the
        /// action, actor, device, location and meter lookups default them to true. Copying an
        /// argument list from one of those to this member therefore changes what is loaded.
        /// </summary>
        List<OpIssue> GetIssue(int[] Ids, bool queryDatabase = false, bool loadNavigationProperties = false, bool loadCustomData = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpLanguage GetLanguage(int Id);
        List<OpLanguage> GetLanguage(int[] Ids);
        OpLanguage GetLanguage(int Id, bool queryDatabase);
        List<OpLanguage> GetLanguage(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpLocation GetLocation(long Id);
        List<OpLocation> GetLocation(long[] Ids);
        OpLocation GetLocation(long Id, bool queryDatabase);
        /// <summary>
        /// Widest lookup: eleven parameters follow Ids. Besides the device flags it adds full
        /// (false), loadReferencesData (true) and filterOpLanguage (false). These three come last,
        /// so setting them positionally means writing every earlier option.
        /// </summary>
        List<OpLocation> GetLocation(long[] Ids, bool queryDatabase = false, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool mergeIntoCache = true, bool onlyDataFromCache = false, bool full = false, bool loadReferencesData = true, bool filterOpLanguage = false);
        OpLocationEquipment GetLocationEquipment(long Id);
        List<OpLocationEquipment> GetLocationEquipment(long[] Ids);
        OpLocationEquipment GetLocationEquipment(long Id, bool queryDatabase);
        /// <summary>
        /// The overload at the end of the interface has the same first twelve parameter types in
        /// the same order. A call with exactly twelve positional arguments binds there, because
        /// that overload needs no defaults. With eleven or fewer arguments, or with a name such as
        /// customWhereClause:, the call stays here.
        /// </summary>
        List<OpLocationEquipment> GetLocationEquipmentFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, long[] IdLocationEquipment = null, long[] IdLocation = null, long[] IdMeter = null, long[] SerialNbr = null, TypeDateTimeCode StartTime = null, TypeDateTimeCode EndTime = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        /// <summary>
        /// Location filter without paging. The next overload inserts int pageNbr = 1 before
        /// topCount, so positional arguments after AllowGrouping shift by one: the thirteenth lands
        /// in topCount here but in pageNbr there. A null in that slot fits only long? topCount.
        /// </summary>
        List<OpLocation> GetLocationFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, long[] IdLocation = null, int[] IdLocationType = null, long[] IdLocationPattern = null, long[] IdDescrPattern = null, int[] IdDistributor = null, int[] IdConsumer = null, int[] IdLocationStateType = null, bool? InKpi = null, bool? AllowGrouping = null, long? topCount = null, string customWhereClause = null, List<long> customDataTypes = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        /// <summary>
        /// Paged variant. pageNbr is an int defaulting to 1, and naming pageNbr: in a call selects
        /// this overload, since the one above has no such parameter.
        /// </summary>
        List<OpLocation> GetLocationFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, long[] IdLocation = null, int[] IdLocationType = null, long[] IdLocationPattern = null, long[] IdDescrPattern = null, int[] IdDistributor = null, int[] IdConsumer = null, int[] IdLocationStateType = null, bool? InKpi = null, bool? AllowGrouping = null, int pageNbr = 1, long? topCount = null, string customWhereClause = null, List<long> customDataTypes = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        /// <summary>
        /// Columns is typed object, so its value is not checked at compile time. PageNbr, PageSize
        /// and CustomWhereClause are required, and because the other two location filters take a
        /// long array in fourth position, a string there can only reach this overload.
        /// </summary>
        List<OpLocation> GetLocationFilter(object Columns, int PageNbr, int PageSize, string CustomWhereClause);
        OpLocationStateType GetLocationStateType(int Id);
        List<OpLocationStateType> GetLocationStateType(int[] Ids);
        OpLocationStateType GetLocationStateType(int Id, bool queryDatabase);
        List<OpLocationStateType> GetLocationStateType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpLocationType GetLocationType(int Id);
        List<OpLocationType> GetLocationType(int[] Ids);
        OpLocationType GetLocationType(int Id, bool queryDatabase);
        List<OpLocationType> GetLocationType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpLorrotecServer GetLorrotecServer(int Id);
        List<OpLorrotecServer> GetLorrotecServer(int[] Ids);
        OpLorrotecServer GetLorrotecServer(int Id, bool queryDatabase);
        List<OpLorrotecServer> GetLorrotecServer(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true);
        /// <summary>
        /// Mapping filter defaults autoTransaction to false, unlike most filters. The same false
        /// default appears on the module data, supplier data, view column data, view column, view
        /// and work history data filters.
        /// </summary>
        List<OpMapping> GetMappingFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdMapping = null, int[] IdReferenceType = null, long[] IdSource = null, long[] IdDestination = null, int[] IdLorrotecServer = null, TypeDateTimeCode Timestamp = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Meter and device ids are long, while meter type and device type ids are int. The meter
        /// long form keeps the device order of options: queryDatabase, loadNavigationProperties,
        /// loadCustomData, then the transaction options.
        /// </summary>
        OpMeter GetMeter(long Id);
        List<OpMeter> GetMeter(long[] Ids);
        OpMeter GetMeter(long Id, bool queryDatabase);
        List<OpMeter> GetMeter(long[] Ids, bool queryDatabase = false, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpMeterType GetMeterType(int Id);
        List<OpMeterType> GetMeterType(int[] Ids);
        OpMeterType GetMeterType(int Id, bool queryDatabase);
        List<OpMeterType> GetMeterType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpMeterTypeClass GetMeterTypeClass(int Id);
        List<OpMeterTypeClass> GetMeterTypeClass(int[] Ids);
        OpMeterTypeClass GetMeterTypeClass(int Id, bool queryDatabase);
        /// <summary>
        /// The only lookup by id array here whose autoTransaction defaults to true.
        /// GetMeterTypeClass(ids, false) therefore runs with autoTransaction true, while
        /// GetMeterType(ids, false) runs with it false.
        /// </summary>
        List<OpMeterTypeClass> GetMeterTypeClass(int[] Ids, bool queryDatabase = false, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpModule GetModule(int Id);
        List<OpModule> GetModule(int[] Ids);
        List<OpModuleData> GetModuleDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdModuleData = null, int[] IdModule = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpOperator GetOperator(int Id);
        List<OpOperator> GetOperator(int[] Ids);
        OpOperator GetOperator(int Id, bool queryDatabase);
        /// <summary>
        /// Adds loadPersons and loadSomeConcessions, both false by default, as the last two
        /// parameters after loadCustomData.
        /// </summary>
        List<OpOperator> GetOperator(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true, bool loadCustomData = true, bool loadPersons = false, bool loadSomeConcessions = false);
        /// <summary>
        /// The eight-parameter operator data overload further down starts with the same two bools,
        /// but its third parameter is int[] idOperator while this one's is long[] IdOperatorData.
        /// The array type in third position decides the binding, and int[] and long[] do not
        /// convert to each other.
        /// </summary>
        List<CORE.OpOperatorData> GetOperatorDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdOperatorData = null, int[] IdOperator = null, long[] IdDataType = null, int[] IndexNbr = null, int[] IdDistributor = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// GetProfile(ids) binds to this one-parameter form, and GetProfile(ids, flag) binds to the
        /// two-parameter form declared further down; both return a list.
        /// </summary>
        List<CORE.OpProfile> GetProfile(int[] Ids);
        List<CORE.OpProfileData> GetProfileDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdProfileData = null, int[] IdProfile = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        /// <summary>
        /// Profile and profile data filters take int profile ids and end with useDBCollector after
        /// commandTimeout.
        /// </summary>
        List<CORE.OpProfile> GetProfileFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdProfile = null, string Name = null, long[] IdDescr = null, int[] IdModule = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        /// <summary>
        /// Long protocol lookup. The single-id and id-array forms are declared with the later
        /// overloads, and GetProtocol(ids) binds to the array form there.
        /// </summary>
        List<OpProtocol> GetProtocol(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpReferenceType GetReferenceType(int Id);
        List<OpReferenceType> GetReferenceType(int[] Ids);
        OpReferenceType GetReferenceType(int Id, bool queryDatabase);
        List<OpReferenceType> GetReferenceType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpRoute GetRoute(long Id);
        List<OpRoute> GetRoute(long[] Ids);
        OpRoute GetRoute(long Id, bool queryDatabase);
        List<OpRoute> GetRoute(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpSupplierData> GetSupplierDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdSupplierData = null, int[] IdSupplier = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Both supplier filters default transactionLevel to IsolationLevel.Serializable, the
        /// strictest level in System.Data, while every other member with a default uses
        /// ReadUncommitted. A filter call made with defaults therefore differs here in isolation as
        /// well as in criteria.
        /// </summary>
        List<OpSupplier> GetSupplierFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdSupplier = null, string Name = null, string SupplierCode = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.Serializable, int commandTimeout = 0);
        /// <summary>
        /// Inserts loadCustomData as the third bool. GetSupplierFilter(true, false, true) reaches
        /// this overload, because the one above expects int[] IdSupplier in third position.
        /// </summary>
        List<OpSupplier> GetSupplierFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, bool loadCustomData = true, int[] IdSupplier = null, string Name = null, string SupplierCode = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.Serializable, int commandTimeout = 0);
        OpTask GetTask(int Id);
        List<OpTask> GetTask(int[] Ids);
        OpTask GetTask(int Id, bool queryDatabase);
        /// <summary>
        /// Requires both queryDatabase and loadCustomData. No task overload takes an id array and a
        /// single bool, so a caller passing ids with queryDatabase must also pass loadCustomData.
        /// </summary>
        List<OpTask> GetTask(int[] Ids, bool queryDatabase, bool loadCustomData, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Task data filter in the common data-filter shape. Two more overloads are declared
        /// further down: one whose second parameter is int[], and one with eight required
        /// parameters.
        /// </summary>
        List<OpTaskData> GetTaskDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdTaskData = null,int[] IdTask = null,long[] IdDataType = null,int[] IndexNbr = null , long? topCount = null, string customWhereClause = null , bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Twenty criteria precede topCount and customWhereClause, and three options follow the
        /// transaction settings: loadTaskHistory (false), loadCustomData (true) and
        /// customDataTypes. The twenty-four-parameter task filter further down also starts with two
        /// bools and an int[], so named arguments make it clear which overload a call reaches.
        /// </summary>
        List<OpTask> GetTaskFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdTask = null, int[] IdTaskType = null, int[] IdIssue = null, int[] IdTaskGroup = null, long[] IdPlannedRoute = null, int[] IdOperatorRegistering = null, int[] IdOperatorPerformer = null, int[] IdTaskStatus = null, TypeDateTimeCode CreationDate = null, bool? Accepted = null, int[] IdOperatorAccepted = null, TypeDateTimeCode AcceptanceDate = null, string Notes = null, TypeDateTimeCode Deadline = null, long[] IdLocation = null, int[] IdActor = null, string TopicNumber = null, int[] Priority = null, long[] OperationCode = null, int[] IdDistributor = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadTaskHistory = false, bool loadCustomData = true, List<long> customDataTypes = null);
        OpTaskGroup GetTaskGroup(int Id);
        List<OpTaskGroup> GetTaskGroup(int[] Ids);
        OpTaskGroup GetTaskGroup(int Id, bool queryDatabase);
        List<OpTaskGroup> GetTaskGroup(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpTaskStatus GetTaskStatus(int Id);
        List<OpTaskStatus> GetTaskStatus(int[] Ids);
        OpTaskStatus GetTaskStatus(int Id, bool queryDatabase);
        List<OpTaskStatus> GetTaskStatus(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpTaskType GetTaskType(int Id);
        List<OpTaskType> GetTaskType(int[] Ids);
        OpTaskType GetTaskType(int Id, bool queryDatabase);
        List<OpTaskType> GetTaskType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpUniqueType GetUniqueType(int Id);
        List<OpUniqueType> GetUniqueType(int[] Ids);
        OpUniqueType GetUniqueType(int Id, bool queryDatabase);
        List<OpUniqueType> GetUniqueType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        CORE.OpUnit GetUnit(int Id);
        List<CORE.OpUnit> GetUnit(int[] Ids);
        CORE.OpUnit GetUnit(int Id, bool queryDatabase);
        List<CORE.OpUnit> GetUnit(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        CORE.OpView GetView(int Id);
        List<CORE.OpView> GetView(int[] Ids);
        CORE.OpView GetView(int Id, bool queryDatabase);
        List<CORE.OpView> GetView(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpViewColumnData> GetViewColumnDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdViewColumnData = null, int[] IdViewColumn = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// customDataTypes sits between customWhereClause and autoTransaction here. Key and
        /// PrimaryKey are separate nullable bools, and Size is a long array.
        /// </summary>
        List<OpViewColumn> GetViewColumnFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, int[] IdViewColumn = null, int[] IdView = null, long[] IdDataType = null, string Name = null, string Table = null, bool? PrimaryKey = null, long[] Size = null, int[] IdViewColumnSource = null, int[] IdViewColumnType = null, bool? Key = null, int[] IdKeyViewColumn = null, long? topCount = null, string customWhereClause = null, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<CORE.OpViewColumnSource> GetViewColumnSource(int[] Ids);
        List<CORE.OpViewColumnType> GetViewColumnType(int[] Ids);
        List<OpView> GetViewFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, int[] IdView = null, string Name = null, int[] IdReferenceType = null , long? topCount = null, string customWhereClause = null , List<long> customDataTypes = null , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// No warranty contract id of its own among the criteria: it takes device order number,
        /// component, contract, warranty time and start date method arrays, all int.
        /// </summary>
        List<OpWarrantyContract> GetWarrantyContractFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDeviceOrderNumber = null, int[] IdComponent = null, int[] IdContract = null, int[] WarrantyTime = null, int[] IdWarrantyStartDateCalculationMethod = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Has no mergeIntoCache flag, so its second positional argument is already the IdWorkData
        /// array; useDBCollector closes the list.
        /// </summary>
        List<OpWorkData> GetWorkDataFilter(bool loadNavigationProperties = true, long[] IdWorkData = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        /// <summary>
        /// Takes an int ArgNbr array and no IdDataType or IndexNbr criteria.
        /// </summary>
        List<OpWorkHistoryData> GetWorkHistoryDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdWorkHistoryData = null, long[] IdWorkHistory = null, int[] ArgNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Per-entity lists of data type ids, each a settable List&lt;long&gt;. Any caller can
        /// replace a list. The element type matches the long IdDataType arrays and the
        /// customDataTypes parameters.
        /// </summary>
        List<long> IConsumerDataTypes { get; set; }
        List<long> IConsumerTypeDataTypes { get; set; }
        List<long> IContractDataTypes { get; set; }
        List<long> IDepositoryElementDataTypes { get; set; }
        List<long> IDeviceDataTypes { get; set; }
        List<long> IDeviceInServiceListDataTypes { get; set; }
        List<long> IDeviceOrderNumberDataTypes { get; set; }
        List<long> IDiagnosticActionDataTypes { get; set; }
        List<long> IDistributorDataTypes { get; set; }
        List<long> IFaultCodeDataTypes { get; set; }
        List<long> IIssueDataTypes { get; set; }
        List<long> ILanguageDataTypes { get; set; }
        List<long> ILocationDataTypes { get; set; }
        List<long> ILorrotecSeverDataTypes { get; set; }
        List<long> IMessageDataTypes { get; set; }
        List<long> IMeterDataTypes { get; set; }
        List<long> IMeterTypeDataTypes { get; set; }
        List<long> IModuleDataTypes { get; set; }
        List<long> IOperatorDataTypes { get; set; }
        List<long> IPackageDataTypes { get; set; }
        List<long> IProfileDataTypes { get; set; }
        List<long> IRefuelDataTypes { get; set; }
        List<long> IServiceDataTypes { get; set; }
        List<long> IServicePackageDataTypes { get; set; }
        List<long> ISimCardDataTypes { get; set; }
        List<long> ISupplierDataTypes { get; set; }
        List<long> ITariffDataTypes { get; set; }
        List<long> ITaskDataTypes { get; set; }
        /// <summary>
        /// Returns bool?, so a caller has three outcomes to handle. Testing with == true treats
        /// null like false, while reading .Value on a null result throws InvalidOperationException.
        /// Both arguments are required.
        /// </summary>
        bool? IsDBCollectorEnabled(bool useDBCollector, bool tryReconnecting);
        /// <summary>
        /// Get-only, unlike LocationCacheEnabled below, which callers can set.
        /// </summary>
        bool LoadOptionsEnabled { get; }
        bool LocationCacheEnabled { get; set; }
        /// <summary>
        /// A long[] like the IdLocation criteria of the filters. Being settable, it can be
        /// replaced, or set to null, by any caller.
        /// </summary>
        long[] LocationFilter { get; set; }
        /// <summary>
        /// An int like the commandTimeout parameters, which default to 0 everywhere. The contract
        /// does not link the two, so a caller who wants this value passes it explicitly, e.g.
        /// commandTimeout: provider.LongTimeout.
        /// </summary>
        int LongTimeout { get; set; }
        /// <summary>
        /// SaveAction(a) binds to this long-returning overload, since the other one would need a
        /// default for useDBCollector. SaveAction(a, false) reaches the one returning OpAction, so
        /// writing out the flag changes the return type even when its value equals the default.
        /// </summary>
        long SaveAction(OpAction toBeSaved);
        OpAction SaveAction(OpAction toBeSaved, bool useDBCollector = false);
        long SaveArticle(OpArticle toBeSaved);
        /// <summary>
        /// The two SaveData overloads differ in parameter type: DW.OpData here, and OpData as
        /// resolved through the imported namespaces in the next one. A one-argument call binds by
        /// the argument's static type, and only the second accepts useDBCollector.
        /// </summary>
        long SaveData(DW.OpData toBeSaved);
        long SaveData(OpData toBeSaved, bool useDBCollector = false);
        /// <summary>
        /// Depository element, issue and task saves return int, and the other saves return long;
        /// this matches the id types of their lookups, e.g. GetTask takes int ids and GetLocation
        /// takes long ids.
        /// </summary>
        int SaveDepositoryElement(OpDepositoryElement toBeSaved);
        long SaveDevice(OpDevice toBeSaved, bool useDBCollector = false);
        long SaveDeviceStateHistory(OpDeviceStateHistory toBeSaved, bool useDBCollector = false);
        int SaveIssue(OpIssue toBeSaved);
        /// <summary>
        /// Takes an Exception instead of an OpIssue and also returns int; the argument's static
        /// type picks between the two.
        /// </summary>
        int SaveIssue(Exception exception);
        long SaveLocation(OpLocation toBeSaved, bool useDBCollector = false);
        long SaveLocationEquipment(OpLocationEquipment toBeSaved, bool useDBCollector = false);
        long SaveMapping(OpMapping toBeSaved);
        /// <summary>
        /// SaveTask(task, flag) returns the OpTask and SaveTask(task) returns an int. The bool has
        /// no default, so a single-argument call can only reach the int-returning form.
        /// </summary>
        OpTask SaveTask(OpTask task,bool useDBCollector);
        int SaveTask(OpTask toBeSaved);
        long SaveTaskData(OpTaskData toBeSaved);
        /// <summary>
        /// Settable Language of the same type that the GetDescr overloads with a language parameter
        /// accept.
        /// </summary>
        Language UserLanguage { get; set; }
        #endregion

        #region Lookups, filters and saves used by the business objects
        /// <summary>
        /// Deletes return void, so the caller has no result to check. Of this group only
        /// DeleteOperatorData and DeleteReportData take useDBCollector.
        /// </summary>
        void DeleteConsumerData(OpConsumerData toBeDeleted);
        void DeleteDataFormatGroup(OpDataFormatGroup toBeDeleted);
        void DeleteDataFormatGroupDetails(OpDataFormatGroupDetails toBeDeleted);
        void DeleteDataTypeGroup(OpDataTypeGroup toBeDeleted);
        void DeleteDataTypeInGroup(OpDataTypeInGroup toBeDeleted);
        void DeleteDescr(OpDescr toBeDeleted);
        void DeleteDistributorData(OpDistributorData toBeDeleted);
        void DeleteIssueData(OpIssueData toBeDeleted);
        void DeleteLocation(OpLocation toBeDeleted);
        void DeleteOperatorData(OpOperatorData toBeDeleted, bool useDBCollector = false);
        void DeletePackageData(OpPackageData toBeDeleted);
        void DeleteReportData(OpReportData toBeDeleted, bool useDBCollector = false);
        void DeleteRouteData(OpRouteData toBeDeleted);
        void DeleteSessionData(OpSessionData toBeDeleted);
        /// <summary>
        /// Data saves return long, the same type as the long data row id criteria of the data
        /// filters. In this group only SaveOperatorData and SaveReportData take useDBCollector.
        /// </summary>
        long SaveConsumerData(OpConsumerData toBeSaved);
        long SaveConsumerTypeData(OpConsumerTypeData toBeSaved);
        long SaveDescr(OpDescr toBeSaved);
        long SaveDistributorData(OpDistributorData toBeSaved);
        long SaveIssueData(OpIssueData toBeSaved);
        long SaveModuleData(OpModuleData toBeSaved);
        long SaveOperatorData(OpOperatorData toBeSaved, bool useDBCollector = false);
        long SavePackageData(OpPackageData toBeSaved);
        long SaveProfileData(OpProfileData toBeSaved);
        long SaveReportData(OpReportData toBeSaved, bool useDBCollector = false);
        long SaveRouteData(OpRouteData toBeSaved);
        long SaveRoutePointData(OpRoutePointData toBeSaved);
        long SaveSessionData(OpSessionData toBeSaved);
        long SaveSystemData(OpSystemData toBeSaved);
        long SaveTariffData(OpTariffData toBeSaved);
        /// <summary>
        /// Lookups by id array. Some take only the array; the others add the usual options with the
        /// same defaults as the earlier lookups: queryDatabase false, autoTransaction false,
        /// ReadUncommitted and timeout 0.
        /// </summary>
        List<OpActionTypeGroup> GetActionTypeGroup(int[] Ids);
        List<OpActorGroup> GetActorGroup(int[] Ids);
        /// <summary>
        /// GetAlarmDW and GetAlarmText take long ids, while GetAlarmStatus and GetAlarmType take
        /// int ids; an array of one kind cannot be passed for the other without converting it.
        /// </summary>
        List<DW.OpAlarm> GetAlarmDW(long[] Ids);
        List<OpAlarmStatus> GetAlarmStatus(int[] Ids);
        List<OpAlarmText> GetAlarmText(long[] Ids);
        List<OpAlarmType> GetAlarmType(int[] Ids);
        OpArticle GetArticle(long Id);
        List<OpArticle> GetArticle(long[] Ids);
        /// <summary>
        /// Calibration modules and sessions take int ids, and calibration tests take long ids.
        /// </summary>
        List<DW.OpCalibrationModule> GetCalibrationModules(int[] Ids);
        List<DW.OpCalibrationSession> GetCalibrationSessions(int[] Ids);
        List<DW.OpCalibrationTest> GetCalibrationTests(long[] Ids);
        OpCodeType GetCodeType(int Id);
        List<OpCodeType> GetCodeType(int[] Ids);
        List<OpComponent> GetComponent(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpConfigurationProfileType> GetConfigurationProfileType(int[] Ids);
        List<OpConsumerSettlement> GetConsumerSettlement(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Returns the CORE consumer transaction type. The long form ends with
        /// loadNavigationProperties and loadCustomData, both defaulting to true.
        /// </summary>
        List<CORE.OpConsumerTransaction> GetConsumerTransactionCORE(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true, bool loadCustomData = true);
        List<OpConsumerTransactionType> GetConsumerTransactionType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpContract> GetContract(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpContractData> GetContractData(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<DAQ.OpDataArchTrashStatus> GetDataArchTrashStatus(int[] Ids);
        /// <summary>
        /// GetDataSource(ids) binds to this one-parameter form, and adding queryDatabase reaches
        /// the next overload. GetDataSourceType, GetShippingList and GetTransmissionDriverDW are
        /// split the same way.
        /// </summary>
        List<DW.OpDataSource> GetDataSource(long[] Ids);
        List<DW.OpDataSource> GetDataSource(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<DW.OpDataSourceType> GetDataSourceType(int[] Ids);
        List<DW.OpDataSourceType> GetDataSourceType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDelivery GetDelivery(int Id);
        List<OpDeliveryAdvice> GetDeliveryAdvice(int[] Ids);
        List<OpDeliveryBatch> GetDeliveryBatch(int[] Ids);
        List<DW.OpDeliveryOrder> GetDeliveryOrder(int[] Ids);
        List<OpDeviceTypeProfileStep> GetDeviceTypeProfileStep(int[] Ids);
        List<OpDiagnosticAction> GetDiagnosticAction(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpDiagnosticActionData> GetDiagnosticActionData(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpDiagnosticActionResult> GetDiagnosticActionResult(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpDistributorSupplier GetDistributorSupplier(int Id);
        List<OpFaultCodeType> GetFaultCodeType(int[] Ids);
        List<OpFile> GetFile(long[] Ids);
        List<OpIssueStatus> GetIssueStatus(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpIssueType> GetIssueType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Each monitoring lookup has a DW-suffixed twin with the same parameter list and return
        /// type. Only the name chooses between them, so swapping one for the other still compiles.
        /// </summary>
        List<OpMonitoringAlarm> GetMonitoringAlarm(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringAlarm> GetMonitoringAlarmDW(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringAlarmType> GetMonitoringAlarmType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringAlarmType> GetMonitoringAlarmTypeDW(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringWatcher> GetMonitoringWatcher(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringWatcherAlarm> GetMonitoringWatcherAlarm(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringWatcherAlarm> GetMonitoringWatcherAlarmDW(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringWatcherAlarmHistory> GetMonitoringWatcherAlarmHistory(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringWatcherAlarmHistory> GetMonitoringWatcherAlarmHistoryDW(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringWatcher> GetMonitoringWatcherDW(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringWatcherType> GetMonitoringWatcherType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMonitoringWatcherType> GetMonitoringWatcherTypeDW(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpNotificationType> GetNotificationType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpOrder> GetOrder(int[] Ids);
        OpPackage GetPackage(int Id);
        List<OpPackage> GetPackage(int[] Ids);
        List<OpPackageStatus> GetPackageStatus(int[] Ids);
        /// <summary>
        /// GetPacket, GetDataArchTrashStatus and GetTransmissionDriverType return DAQ types, and
        /// the namespace prefix fixes which type comes back.
        /// </summary>
        List<DAQ.OpPacket> GetPacket(long[] Ids);
        List<OpPaymentModule> GetPaymentModule(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpPaymentModuleType> GetPaymentModuleType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpPriority> GetPriority(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpProductCode GetProductCode(int Id);
        List<OpProductCode> GetProductCode(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpRouteStatus> GetRouteStatus(int[] Ids);
        List<OpRouteType> GetRouteType(int[] Ids);
        List<OpSchedule> GetSchedule(int[] Ids);
        OpSeal GetSeal(long Id);
        List<OpService> GetService(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpServiceActionResult> GetServiceActionResult(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpServiceCustom> GetServiceCustom(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpServiceDiagnosticResult> GetServiceDiagnosticResult(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpServiceList> GetServiceList(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpServicePackage> GetServicePackage(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpServicePackageData GetServicePackageData(long Id);
        List<OpServiceReferenceType> GetServiceReferenceType(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpSessionEvent GetSessionEvent(long Id);
        OpSessionStatus GetSessionStatus(int Id);
        List<OpShippingList> GetShippingList(int[] Ids);
        List<OpShippingList> GetShippingList(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        OpSlotType GetSlotType(int Id);
        List<OpSlotType> GetSlotType(int[] Ids);
        OpSupplier GetSupplier(int Id);
        OpTariff GetTariff(int Id);
        List<OpTariff> GetTariff(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true, bool loadCustomData = true);
        /// <summary>
        /// GetTransmissionDriver and both GetTransmissionDriverDW overloads return
        /// List&lt;DW.OpTransmissionDriver&gt; for an int id array.
        /// </summary>
        List<DW.OpTransmissionDriver> GetTransmissionDriver(int[] Ids);
        List<DW.OpTransmissionDriver> GetTransmissionDriverDW(int[] Ids);
        List<DW.OpTransmissionDriver> GetTransmissionDriverDW(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<DAQ.OpTransmissionDriverType> GetTransmissionDriverType(int[] Ids);
        List<OpTransmissionStatus> GetTransmissionStatus(int[] Ids);
        List<OpTransmissionType> GetTransmissionType(int[] Ids);
        List<OpViewColumn> GetViewColumn(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpWork> GetWork(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpWorkOrderJalberio> GetWorkOrderJalberio(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpWorkStatus> GetWorkStatus(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Work type ids are long, while work type class and work status ids are int.
        /// </summary>
        List<OpWorkType> GetWorkType(long[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpWorkTypeClass> GetWorkTypeClass(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpDistributorHierarchy> GetAllDistributorHierarchy();
        List<OpProfile> GetAllProfile();
        /// <summary>
        /// Pattern and template data are fetched by a single owning id and returned as lists;
        /// queryDatabase has no default here.
        /// </summary>
        List<OpDevicePatternData> GetDevicePatternData(long IdPattern, bool queryDatabase);
        List<OpDeviceTemplate> GetDeviceTemplate(int[] Ids, bool queryDatabase);
        List<OpDeviceTemplateData> GetDeviceTemplateData(int IdTemplate, bool queryDatabase);
        /// <summary>
        /// Takes the serial number, meter and location sets as List&lt;long&gt; and distributors as
        /// List&lt;int&gt;, rather than arrays, plus profile ids as int[] and one data type id. The
        /// result maps int keys to lists of long arrays, so a key can carry several arrays.
        /// </summary>
        Dictionary<int, List<long[]>> GetHierarchicalProfiles(List<long> serialNbrs, List<long> idMeters, List<long> idLocations, List<int> idDistributors, int[] idProfiles, long idDataType);
        /// <summary>
        /// Returns object, so the caller casts the result to the type that fits referenceType; both
        /// flags are required.
        /// </summary>
        object GetReferenceObject(ReferenceType referenceType, object referenceValue, bool queryDatabase, bool loadNavigationProperties);
        /// <summary>
        /// Twenty required parameters and no defaults, mixing arrays with nullable scalars such as
        /// isEnabled, suspensionTime and iD_ALARM_TEXT. Every call lists them all in order, and
        /// SystemAlarmValObj, typed object, accepts any value.
        /// </summary>
        List<OpAlarmDef> GetAlarmDefFilter(bool showDisabled, bool showConfirmableOnly, long[] iDs_ALARM_DEF, long[] iD_ALARM_DEFs, long[] serial_Nbrs, long[] iD_METERs, long[] iD_LOCATIONs, int[] iD_ALARM_TYPEs, long[] iD_DATA_TYPE_ALARMs, long[] iD_DATA_TYPE_CONFIGs, bool? systemAlarmValue, object SystemAlarmValObj, bool? isEnabled, bool? cHECK_LAST_ALARM, int? suspensionTime, bool? isConfirmable, long? iD_ALARM_TEXT, long? iD_ALARM_DATA, bool refresh, IsolationLevel isolationLevel);
        /// <summary>
        /// Also has no defaults. iD_METER is a single nullable long, while groups and locations are
        /// int arrays.
        /// </summary>
        List<OpAlarmGroup> GetAlarmGroupFilter(bool showDisabled, bool showConfirmableOnly, int[] iD_GROUPs, int[] iD_LOCATIONs, long? iD_METER, bool refresh, IsolationLevel isolationLevel);
        /// <summary>
        /// Most data filters from here share one shape: the two bools, the data row ids, the owner
        /// ids, the IdDataType and IndexNbr arrays, then topCount, customWhereClause and
        /// transaction options with autoTransaction true.
        /// </summary>
        List<OpConfigurationProfileData> GetConfigurationProfileDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdConfigurationProfileData = null, long[] IdConfigurationProfile = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpConsumerData> GetConsumerDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdConsumerData = null, int[] IdConsumer = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpConsumerTypeData> GetConsumerTypeDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdConsumerTypeData = null, int[] IdConsumerType = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpContractData> GetContractDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdContractData = null, int[] IdContract = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpDepositoryElementData> GetDepositoryElementDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDepositoryElementData = null, int[] IdDepositoryElement = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Has a different shape from the other data filters: applyMandatory (true) and condOp
        /// (false) come first, then device order number ids and data type ids, and there is no
        /// topCount or customWhereClause.
        /// </summary>
        List<OpDeviceOrderNumberData> GetDeviceOrderNumberDataFilter(bool applyMandatory = true, bool condOp = false, int[] idDeviceOrderNumbers = null, long[] idDataTypes = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpDiagnosticActionData> GetDiagnosticActionDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDiagnosticActionData = null, int[] IdDiagnosticAction = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Takes service, diagnostic action and IndexNbr arrays but no IdDataType criterion.
        /// </summary>
        List<OpDiagnosticActionInService> GetDiagnosticActionInServiceFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdService = null, int[] IdDiagnosticAction = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Besides three int id arrays it takes a Hierarchy string criterion.
        /// </summary>
        List<OpDistributorHierarchy> GetDistributorHierarchyFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDistributorHierarchy = null, int[] IdDistributor = null, int[] IdDistributorInHierarchy = null, string Hierarchy = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpFaultCodeData> GetFaultCodeDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdFaultCodeData = null, int[] IdFaultCode = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpIssueData> GetIssueDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdIssueData = null, int[] IdIssue = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Uses three TypeDateTimeCode criteria (StartDate, EndDate, Deadline) and two text
        /// criteria, Notes and ShortDescr.
        /// </summary>
        List<OpIssueHistory> GetIssueHistoryFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdIssueHistory = null, int[] IdIssue = null, int[] IdIssueStatus = null, int[] IdOperator = null, TypeDateTimeCode StartDate = null, TypeDateTimeCode EndDate = null, TypeDateTimeCode Deadline = null, string Notes = null, string ShortDescr = null, int[] IdPriority = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpLanguageData> GetLanguageDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdLanguageData = null, int[] IdLanguage = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpLorrotecServerData> GetLorrotecServerDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdLorrotecServerData = null, int[] IdLorrotecServer = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// IndexNbr comes before IdDataType here, the reverse of the other data filters. A
        /// positional call written in the usual order passes long[] where int[] is expected, so the
        /// slip shows as a compile error.
        /// </summary>
        List<OpMessageData> GetMessageDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdMessageData = null, long[] IdMessage = null, int[] IndexNbr = null, long[] IdDataType = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpMeterTypeData> GetMeterTypeDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdMeterTypeData = null, int[] IdMeterType = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// The parameter is named Index rather than IndexNbr, so the named argument IndexNbr: that
        /// works on the other data filters does not compile here.
        /// </summary>
        List<OpMonitoringWatcherAlarmHistoryData> GetMonitoringWatcherAlarmHistoryDataFilterDW(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdMonitoringWatcherAlarmHistoryData = null, int[] IdMonitoringWatcherAlarmHistory = null, long[] IdDataType = null, int[] Index = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpPackageData> GetPackageDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdPackageData = null, int[] IdPackage = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Takes a single Time criterion, int arrays for packet status and server, and
        /// useDBCollector as the last parameter.
        /// </summary>
        List<DAQ.OpPacketHistory> GetPacketHistoryFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdPacketHistory = null, long[] IdPacket = null, TypeDateTimeCode Time = null, int[] IdPacketStatus = null, int[] IdServer = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false);
        List<OpPerfHierarchyItemData> GetPerfHierarchyItemDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdPerfHierarchyItemData = null, int[] IdPerfHierarchyItem = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Adds StartTime, EndTime and an int Status array after IndexNbr, before topCount.
        /// </summary>
        List<OpRefuelData> GetRefuelDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdRefuelData = null, long[] IdRefuel = null, long[] IdDataType = null, int[] IndexNbr = null, TypeDateTimeCode StartTime = null, TypeDateTimeCode EndTime = null, int[] Status = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpServiceData> GetServiceDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdServiceData = null, int[] IdService = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpServiceListDeviceData> GetServiceListDeviceDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdServiceListDeviceData = null, int[] IdServiceList = null, long[] SerialNbr = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Min and Max are int? criteria placed after IndexNbr, and both default to null.
        /// </summary>
        List<OpServicePackageData> GetServicePackageDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdServicePackageData = null, long[] IdServicePackage = null, long[] IdDataType = null, int[] IndexNbr = null, int? Min = null, int? Max = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpSimCardData> GetSimCardDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdSimCardData = null, int[] IdSimCard = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpTariffData> GetTariffDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdTariffData = null, int[] IdTariff = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Has no loadNavigationProperties or mergeIntoCache; its first parameter is the task id
        /// array, named taskId.
        /// </summary>
        List<OpTaskHistory> GetTaskHistoryFilter(int[] taskId = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        List<OpViewData> GetViewDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdViewData = null, int[] IdView = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        #endregion

        #region Overloads used by callers with other arguments
        /// <summary>
        /// List-returning action type filter with the usual defaults. Because its first parameter
        /// is a bool, a call starting with an int[] goes to the array-returning overload near the
        /// top instead.
        /// </summary>
        List<OpActionType> GetActionTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdActionType = null, int[] IdActionTypeClass = null, string Name = null, string PluginName = null, long[] IdDescr = null, bool? IsActionDataFixed = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Four required parameters: two bools, then serial numbers and data type ids.
        /// GetDataFilter(true, false, serials, types) binds here rather than to the long overload,
        /// because this one needs no defaults; in the long overload the same positions mean IdData
        /// and SerialNbr.
        /// </summary>
        List<OpData> GetDataFilter(bool loadmodule, bool loadnavigationproperies, long[] serialnbr, long[] iddatatype);
        /// <summary>
        /// GetDeviceTypeClass(id) and GetDeviceTypeClass(ids) bind to these two, and any second
        /// argument moves the call to the long form declared earlier.
        /// </summary>
        OpDeviceTypeClass GetDeviceTypeClass(int Id);
        List<OpDeviceTypeClass> GetDeviceTypeClass(int[] Ids);
        /// <summary>
        /// GetModule(ids) still binds to the one-parameter form declared earlier, so this long form
        /// is reached only when queryDatabase or a later option is passed.
        /// </summary>
        List<OpModule> GetModule(int[] Ids, bool queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Eleven required parameters. The sixth and seventh are TypeDateTimeCode values, where the
        /// other module data filter has int[] IndexNbr and long? topCount, so the argument types in
        /// those positions steer the binding.
        /// </summary>
        List<OpModuleData> GetModuleDataFilter(bool selectModule, bool selectModuleNavigation, long[] selectModuleData, int[] selectModuleIds, long[] selectDataTypeIds, TypeDateTimeCode selectValidFrom_dt, TypeDateTimeCode selectValidTo_dt, int[] selectState_dt, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout);
        /// <summary>
        /// Eight required parameters: int[] idOperator third, long[] idType fourth, int[]
        /// iddistributor fifth, then the three transaction options with no defaults.
        /// </summary>
        List<OpOperatorData> GetOperatorDataFilter(bool loadNavigationProperties, bool mergeIntoCache, int[] idOperator, long[] idType, int[] iddistributor, bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout);
        /// <summary>
        /// Takes the ids with a required flag, so GetProfile(ids, flag) binds here, while
        /// GetProfile(ids) binds to the one-parameter form.
        /// </summary>
        List<OpProfile> GetProfile(int[] Ids, bool queryDatabase);
        /// <summary>
        /// GetProtocol(id) and GetProtocol(ids) bind to these two; a flag or transaction option
        /// moves the call to the long form declared earlier.
        /// </summary>
        OpProtocol GetProtocol(int Id);
        List<OpProtocol> GetProtocol(int[] Ids);
        /// <summary>
        /// Returns long, matching the long ids that the meter lookups take.
        /// </summary>
        long SaveMeter(OpMeter toBeSaved);
        /// <summary>
        /// Meter type filter in the common filter shape, with autoTransaction defaulting to true.
        /// </summary>
        List<OpMeterType> GetMeterTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdMeterType = null, string Name = null, long[] IdDescr = null, int[] IdMeterTypeClass = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0);
        /// <summary>
        /// Takes only data type ids. A call whose first argument is a long[] comes here, and one
        /// starting with a bool goes to the long data type filter.
        /// </summary>
        List<OpDataType> GetDataTypeFilter(long[] IdDataTypes);
        /// <summary>
        /// Eight required parameters whose first six have the same types as the common task data
        /// filter. The seventh, int[] IdIndex, rules that filter out, because its seventh parameter
        /// is long? topCount. The third parameter here is named IdSites, not IdTaskData.
        /// </summary>
        List<OpTaskData> GetTaskDataFilter(bool ActiveVersion, bool SetLatch, long[] IdSites, int[] IdTaskTypes, long[] IdTaskDataTypes, int[] IdGroup, int[] IdIndex, string Value);
        /// <summary>
        /// Reached when the second argument is an int[] of task ids, since the other two task data
        /// overloads take a bool there. idDataType, value and idParentDataType default to null.
        /// </summary>
        List<OpTaskData> GetTaskDataFilter(bool fillDataType, int[] idTask, long[] idDataType = null, string value = null, int[] idParentDataType = null);
        /// <summary>
        /// Twenty-four required parameters and no defaults. limit is a long? and
        /// whereStringForLocationData is the last parameter.
        /// </summary>
        List<OpTask> GetTaskFilter(bool returnLinkedTable, bool includeEmptyIdTaskType, int[] idTaskTypeArray, int[] idTaskStatusArray, int[] idAgentArray, int[] idOwnerArray, int[] idSupplierArray, int[] idTerminalArray, int[] idCustomerArray, int[] idTaskStatusExceptionArray, TypeDateTimeCode planningDate, bool? isAllDayPlanning, bool? isPlanningDateOfTask, TypeDateTimeCode planningDateRange, string smartTag, TypeDateTimeCode dateOfCompletion, long[] idLocationDHBArray, long[] idLocationHRCArray, string text, int[] idLocationTypeArray, long[] IdLocationContactArray, string ownerName, long? limit, string whereStringForLocationData);
        /// <summary>
        /// Because its twelve required parameters match the first twelve of the longer location
        /// equipment filter, a twelve-argument positional call binds here. The third bool is then
        /// reload, the eleventh argument orderBy and the twelfth limitOnPreSelect, instead of
        /// mergeIntoCache, customWhereClause and autoTransaction.
        /// </summary>
        List<OpLocationEquipment> GetLocationEquipmentFilter(bool loadNavigationProperties, bool loadCustomData, bool reload, long[] idLocationEquipment, long[] idLocation, long[] idEquipment, long[] idDeviceList, TypeDateTimeCode start, TypeDateTimeCode end, long? limit, string orderBy, bool limitOnPreSelect);
        #endregion
    }
}
