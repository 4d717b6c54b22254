/*
 * Calls a remote JSON-over-HTTP service and maps its replies back to typed objects and exceptions.
 * Each public wrapper puts the current Session and its own arguments into an array. PerformRequest
 * then lets ValidateConnectionState reconnect if needed, RestQuery names the values from the
 * MethodParameters table and posts them, and ParseResult pulls out the result and any new session.
 * CreateConnection must succeed before other calls, because it stores the address and login data
 * and sets the Session that every request sends and may replace. After each request
 * CheckSessionState turns a non-OK session into a typed exception.
 */
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.DW;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Module = LORROTEC.Suite.Common.Enums.Module;

namespace LORROTEC.Suite.Services.Common.Components.IMREVAComponent
{
    /// <summary>
    /// One instance holds the state of one connection: the stored login data, the
    /// IsWebServiceConnected flag and the Session that every wrapper sends as its first argument
    /// and that replies may replace. Calls made on the same instance share and change that one
    /// session. A reconnect triggered by one call also changes what the next call sends.
    /// </summary>
    public class DBCollectorWrapper
    {
        #region constante

        /// <summary>
        /// Scheme name that GetAuthenticationHeader puts in front of the Base64 credential text.
        /// The resulting header has the form "Basic &lt;encoded text&gt;".
        /// </summary>
        private const string DefaultAuthenticationMethodName = "Basic";
        /// <summary>
        /// Request timeout in seconds. RestQuery turns it into new TimeSpan(0, 0, 60) and sets it
        /// on the HttpClient it creates for each request.
        /// </summary>
        private const int DefaultTimeout = 60;
        private const string ResultSessionKey = "SESSION";
        /// <summary>
        /// Empty Json
        /// </summary>
        private const string EmptyJson = "{}";
        private const string DefaultDateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
        #endregion

        #region Property

        /// <summary>
        /// Return list of supported methods
        /// </summary>
        public string[] SupportedMethods
        {
            get
            {
                // The names are those registered in the constructor; any other name is rejected by
                // RestQuery before a request is sent.
                return MethodParameters.Keys.ToArray();
            }
        }

        /// <summary>
        /// Each member's number is its position counted from Unknown = 0. Inserting a member in the
        /// middle therefore changes the number of every member after it. The block from
        /// ServerDistributorDict to ServerActionMSMQDict is the only part declared without
        /// [EnumMember].
        /// </summary>
        public enum DBCollectorProperties
        {
            [EnumMember]
            Unknown,
            [EnumMember]
            ScMxInteface,
            [EnumMember]
            FTPEnable,
            [EnumMember]
            DiagnosticInvoke,
            [EnumMember]
            UserSessionReleaseTime,
            [EnumMember]
            InitWebSimaxDataProvider,
            [EnumMember]
            DataProviderLanguage,
            [EnumMember]
            Module,
            [EnumMember]
            CultureInfo,
            [EnumMember]
            InitDataProviderDefaultDataTypes,
            [EnumMember]
            CacheItemState,
            [EnumMember]
            DataChangeCheck,
            [EnumMember]
            EnableCallback,
            [EnumMember]
            OperationContext,
            [EnumMember]
            Relogin,
            [EnumMember]
            InitEmailConfiguration,
            [EnumMember]
            InitViewDefinitions,
            [EnumMember]
            GetLORROTECServerReleaseVersion,
            [EnumMember]
            IsIMRSCDatabase,
            [EnumMember]
            DistributorServerDict,
            ServerDistributorDict,
            ServerReportDict,
            ServerSourceReportDict,
            LocationDistributorDict,
            LocationSourceDistributorDict,
            MeterDistributorDict,
            MeterSourceDistributorDict,
            DeviceDistributorDict,
            OperatorDistributorDict,
            OperatorSourceDistributorDict,
            OperatorSerialNbrDistributorDict,
            OperatorSerialNbrSourceDistributorDict,
            ServerClientDict,
            ServerLoggedOperatorDict,
            ServerAddressDict,
            ServerDict,
            ActionTypeServerDict,
            ActionTypeSourceServerDict,
            DeviceOrderNumberServerDict,
            DeviceOrderNumberSourceServerDict,
            ServerActionMSMQDict,
            [EnumMember]
            InitTimeZone,
            [EnumMember]
            OperatorProfiles,
            [EnumMember]
            MinTableArgsCount,
            [EnumMember]
            TimeZoneConverter,
            [EnumMember]
            TargetLORROTECServer,
            [EnumMember]
            Session,
            [EnumMember]
            CultureInfoName,
            [EnumMember]
            InitLorrotecEliseDataProvider
        }

        /// <summary>
        /// Methods definition list
        /// </summary>
        private Dictionary<string, string[]> MethodParameters { get; set; }

        /// <summary>
        /// Session of client
        /// </summary>
        public SESSION Session { get; private set; }

        /// <summary>
        /// Server address with one trailing slash removed. RestQuery puts it at the front of every
        /// request URL. It stays null until one of the CreateConnection overloads stores it.
        /// </summary>
        private string WebServiceAddress { get; set; }

        /// <summary>
        /// Kept by the full CreateConnection overload, so ValidateConnectionState can log in again
        /// with the same account after a reply leaves the session in a non-OK state.
        /// </summary>
        private string WebServiceLogin { get; set; }

        /// <summary>
        /// Stored exactly as it was passed to CreateConnection. On a reconnect it is sent again in
        /// the pwdCrypted slot of the Login request.
        /// </summary>
        private string WebServicePassword { get; set; }

        /// <summary>
        /// Read as the fallback when CreateConnection receives Module.Unknown. It is also the
        /// module passed back into CreateConnection when ValidateConnectionState reconnects.
        /// </summary>
        private Module Module { get; set; }

        /// <summary>
        /// Fallback culture for CreateConnection and the culture used on a reconnect. While it is
        /// empty, CreateConnection falls back to "en-US".
        /// </summary>
        private string Culture { get; set; }

        /// <summary>
        /// Distributor ids sent as AllowedDistributors to InitDBCollector on each full connect, and
        /// again on every reconnect.
        /// </summary>
        private int[] WebServiceDistributorFilter { get; set; }

        /// <summary>
        /// Extra values sent through InitDBCollectorProperties after Login. When the array is null,
        /// that call is skipped both on connect and on reconnect.
        /// </summary>
        private object[] WebServiceConnectionParams { get; set; }

        /// <summary>
        /// Cleared at the start of every connect attempt and set to true only at the end of a
        /// successful one. ValidateConnectionState tries to reconnect only while it is true.
        /// </summary>
        private bool IsWebServiceConnected { get; set; }

        /// <summary>
        /// Text that GetAuthenticationHeader Base64-encodes into a Basic header. When it is null or
        /// empty, requests are sent without an Authorization header.
        /// </summary>
        private string WebServiceCredentials { get; set; }

        /// <summary>
        /// Path segment placed between the address and the method name in every URL. Both
        /// CreateConnection overloads default it to "general", and a blank value drops the segment.
        /// </summary>
        private string WebServicePrefix { get; set; }

        /// <summary>
        /// One serializer with the custom converters. It is shared by the request bodies built in
        /// RestQuery, the reply parsing in ParseResult and the warm-up in InitializeSerializer, so
        /// a converter change affects all three.
        /// </summary>
        private readonly NewtonsoftJsonSerializer JsonSerializer = new NewtonsoftJsonSerializer();
        #endregion

        #region Constructor
        /// <summary>
        /// Only fills the method table; no network call is made until CreateConnection.
        /// Dictionary.Add throws on a repeated key, so registering the same method name twice makes
        /// the constructor itself fail.
        /// </summary>
        public DBCollectorWrapper()
        {
            // No session exists yet, so GetHash returns the first block of a fresh random Guid.
            // That tag marks the enter and exit log lines of this constructor.
            string logHash = GetHash(null);
            MobileLogger.Log(EventID.DBCollectorWrapper.DBCollectorWrapperCtor.EnterFunction, Params(logHash, "DBCollectorWrapper"));
            // Starts false; the only place that sets it true is the end of a successful
            // CreateConnection.
            IsWebServiceConnected = false;
            // Every remote call must be registered here, with its argument names in the order the
            // wrapper passes them. RestQuery refuses unknown names and count mismatches.
            MethodParameters = new Dictionary<string, string[]>();

            MethodParameters = new Dictionary<string, string[]>();

            #region AdvancedSearchWrapper

            // The GetDataTypeFilter wrapper passes Session plus 16 filter values, 17 in all, and
            // these 17 names match them position by position. If two names here were swapped, the
            // values would go out under the wrong JSON keys without any error on this side.
            MethodParameters.Add("GetDataTypeFilter", new string[] { "session", "IdDataType", "Name", "IdDescr", "IdDataTypeClass", "IdReferenceType", "IdDataTypeFormat", "IsArchiveOnly", "IsRemoteRead", "IsRemoteWrite", "IsEditable", "IdUnit", "topCount", "customWhereClause", "autoTransaction", "transactionLevel", "commandTimeout" });
            // Eighteen names in the order the GetActionFilter wrapper builds its array.
            // StartDateFrom and StartDateTo carry TypeDateTimeCode values, which RestQuery
            // rebuilds with UTC-stamped dates before they are serialized.
            MethodParameters.Add("GetActionFilter", new string[] { "session", "IdAction", "SerialNbr", "IdMeter", "IdLocation", "IdActionType", "IdActionStatus", "IdActionData", "IdActionParent", "IdDataArch", "IdModule", "IdOperator", "IdDistributor", "StartDateFrom", "StartDateTo", "autoTransaction", "transactionLevel", "commandTimeout" });
            MethodParameters.Add("GetActionTypeFilter", new string[] { "session", "IdActionType", "IdActionTypeClass", "Name", "PluginName", "IdDescr", "IsActionDataFixed", "topCount", "customWhereClause", "autoTransaction", "transactionLevel", "commandTimeout" });
            // The record and its DB_DATA_TYPE are sent together, as the wrapper's second and third
            // values. The reply is read as an Int64.
            MethodParameters.Add("SaveDataArchDW", new string[] { "session", "ToBeSaved", "ToBeSavedType" });

            #endregion AdvancedSearchWrapper AdvancedSearchWrapper

            #region CollectorWrapper

            // InitDBCollector and InitSession are the only calls sent without a session.
            MethodParameters.Add("InitDBCollector", new string[] { "Activities", "Roles", "AllowedDistributors", "Module" });
            // Sent after Login, so it carries the logged-in session together with the array that
            // CreateConnection received as connectionParams.
            MethodParameters.Add("InitDBCollectorProperties", new string[] { "session", "parameters" });
            MethodParameters.Add("InitSession", new string[] { "user", "pwdCrypted" });
            // The password is passed in the "pwdCrypted" slot as received by CreateConnection.
            MethodParameters.Add("Login", new string[] { "session", "user", "pwdCrypted", "cultureName", "timeZoneOffset" });
            MethodParameters.Add("Logout", new string[] { "session" });
            // CreateConnection sends this first when the stored session is OK, and it skips a new
            // login if the call returns true without raising.
            MethodParameters.Add("ConnectionCheck", new string[] { "session" });

            #endregion CollectorWrapper CollectorWrapper

            #region DataWrapper

            MethodParameters.Add("OpxGetLocation", new string[] { "session", "IdLocation" });
            // Paged filters share these five names. Columns is a ColumnInfo array whose public
            // properties become the JSON fields of each column. The wrappers' out TotalCount has
            // no entry here because it is never sent.
            MethodParameters.Add("OpxLocationFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });

            // Nine names for nine values. Time is a TypeDateTimeCode that RestQuery copies with
            // UTC-stamped dates, and commandTimeout defaults to 0 in the wrapper.
            MethodParameters.Add("OpxMeasurementFilter", new string[] { "session", "IdLocation", "SerialNbr", "IdMeter", "IdDataType", "Time", "topCount", "customWhereClause", "commandTimeout" });

            MethodParameters.Add("OpxGetActiveView", new string[] { "session", "IdReferenceType" });


            // Keys are sent with the exact spelling and case written in each entry: idTask here,
            // IdTask for OpxSaveTaskAttachment. A change to a name changes the key the server
            // receives.
            MethodParameters.Add("OpxDeleteTaskAttachment", new string[] { "session", "idTask", "IdFile" });
            // Export calls take the columns, a where clause and a DllName. Their wrappers return
            // the reply as a byte array, or null when the reply has no result.
            MethodParameters.Add("OpxExportTask", new string[] { "session", "Columns", "CustomWhereClause", "DllName" });

            MethodParameters.Add("GetDictVersion", new string[] { "session" });
            // The reply is read as Object[], and ParseResult passes it on to ParseArrayOfObject
            // with an all-null type list, because this wrapper supplies no item types.
            MethodParameters.Add("GetDictionaries", new string[] { "session", "DictionariesTypes" });
            MethodParameters.Add("GetAllowedList", new string[] { "session", "ReferenceTypes" });
            // Eight names. The wrapper's TotalCount out value is set to 0 locally and is not part
            // of the request.
            MethodParameters.Add("GetReferenceObjectList", new string[] { "session", "ReferenceType", "ReferenceValues", "Columns", "PageNbr", "PageSize", "CustomWhereClause", "ContextIdDataType" });
            MethodParameters.Add("GetContextList", new string[] { "session", "SourceType", "DestinationType", "sourceReferenceValues" });
            MethodParameters.Add("InitDictionary", new string[] { "session" });

            MethodParameters.Add("ConnectionDBCheck", new string[] { "session" });
            // Only the session is sent. Like every wrapper, it passes through
            // ValidateConnectionState first, so a stored non-OK session makes this call reconnect
            // before sending.
            MethodParameters.Add("KeepAlive", new string[] { "session" });
            MethodParameters.Add("SetForceLocal", new string[] { "session", "forceLocal" });
            // GetDBCollectorProperties and one OpxGetOperatorSettings overload are the wrappers
            // that pass per-position result types. ParseResult uses those types to deserialize
            // array elements of the reply.
            MethodParameters.Add("GetDBCollectorProperties", new string[] { "session", "parameters" });

            // dbType is a DatabaseType value and idServer may be null. Both go into the body under
            // these keys as they are.
            MethodParameters.Add("CheckIfStoredProcedureExists", new string[] { "session", "storedProcedure", "dbType", "idServer" });

            // The report name and a free-form parameter array are sent. The wrapper returns the
            // report content as bytes.
            MethodParameters.Add("GenerateReport", new string[] { "session", "ReportName", "parameters" });
            MethodParameters.Add("OpxExportLocation", new string[] { "session", "Columns", "CustomWhereClause", "DllName" });
            // The same names as OpxMeasurementFilter without Time, eight values in all. The
            // wrapper passes them in the same order.
            MethodParameters.Add("OpxLatestMeasurementFilter", new string[] { "session", "IdLocation", "SerialNbr", "IdMeter", "IdDataType", "topCount", "customWhereClause", "commandTimeout" });
            #endregion DataWrapper DataWrapper

            #region MeterWrapper

            // Meter calls follow the shape shared by the entity groups: a paged filter, a get by
            // id, and save and delete calls that send the whole object under ToBeSaved or
            // ToBeDeleted.
            MethodParameters.Add("OpxMeterFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxGetMeter", new string[] { "session", "IdMeter" });
            MethodParameters.Add("OpxGetMeterAlarmDef", new string[] { "session", "IdMeter" });
            MethodParameters.Add("OpxGetMeterAlarmGroup", new string[] { "session", "IdMeter" });
            MethodParameters.Add("OpxDeleteMeter", new string[] { "session", "ToBeDeleted" });
            MethodParameters.Add("OpxSaveMeter", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxExportMeter", new string[] { "session", "Columns", "CustomWhereClause", "DllName" });

            #endregion MeterWrapper MeterWrapper

            #region OperatorWrapper

            MethodParameters.Add("OpxGetOperator", new string[] { "session", "IdOperator" });
            // No operator id is sent; the session is the only input.
            MethodParameters.Add("OpxGetLoggedOperator", new string[] { "session" });
            MethodParameters.Add("OpxOperatorFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxGetOperatorDashboardTemplate", new string[] { "session", "IdOperator" });
            MethodParameters.Add("OpxGetOperatorDashboardConf", new string[] { "session", "IdOperator" });
            // Six values. DashboardItemClass is a nullable enum and IdTypes a list of Int64.
            // Controls in the reply go through OpDashboardControlConverter, which chooses the
            // concrete control type from each item's "__type" field.
            MethodParameters.Add("OpxGetOperatorDashboardData", new string[] { "session", "IdOperator", "IdDashboard", "IdGroup", "DashboardItemClass", "IdTypes" });
            MethodParameters.Add("OpxDeleteOperator", new string[] { "session", "ToBeDeleted" });
            MethodParameters.Add("OpxSaveOperator", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxResetOperatorPassword", new string[] { "session", "user", "cultureName", "idModule", "autoGeneratePassword" });
            MethodParameters.Add("OpxChangeOperatorPassword", new string[] { "session", "idOperator", "guid", "newPassword", "oldPassword", "cultureName" });
            // The get and save calls share these names but differ in the value sent as settings.
            // The get sends a long[] of setting ids, and the save sends a List<OpOperatorData>.
            MethodParameters.Add("OpxGetOperatorSettings", new string[] { "session", "idOperator", "settings" });
            MethodParameters.Add("OpxSaveOperatorSettings", new string[] { "session", "idOperator", "settings" });

            #endregion OperatorWrapper OperatorWrapper

            #region Role&Route

            MethodParameters.Add("OpxGetRole", new string[] { "session", "idRole" });
            // Twelve names in the order of the OpxRoleFilter wrapper's array. The two loading
            // flags come right after the session.
            MethodParameters.Add("OpxRoleFilter", new string[] { "session", "loadNavigationProperties", "mergeIntoCache", "IdRole", "Name", "IdModule", "IdDescr", "topCount", "customWhereClause", "autoTransaction", "transactionLevel", "commandTimeout" });

            MethodParameters.Add("OpxRouteFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxGetRoute", new string[] { "session", "idRoute" });
            MethodParameters.Add("OpxSaveRoute", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxDeleteRoute", new string[] { "session", "ToBeDeleted" });
            // An import starts with ImportData and a dllName and returns a string. The stop call
            // takes its ImportGuid as a string.
            MethodParameters.Add("OpxImportRouteInitialize", new string[] { "session", "ImportData", "dllName" });
            MethodParameters.Add("OpxImportRouteStopImport", new string[] { "session", "ImportGuid" });

            #endregion Role&Route RoleRoute

            #region SimCardWrapper

            MethodParameters.Add("OpxSaveSimCard", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxSimCardFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxGetSimCard", new string[] { "session", "IdSimCard" });
            MethodParameters.Add("OpxDeleteSimCard", new string[] { "session", "ToBeDeleted" });
            // Initialize returns a string, Start and Stop take a string in their ImportGuid slot,
            // and Start returns an ImportStatus.
            MethodParameters.Add("OpxImportSimCardInitialize", new string[] { "session", "ImportData", "dllName" });
            MethodParameters.Add("OpxImportSimCardStartImport", new string[] { "session", "ImportGuid" });
            MethodParameters.Add("OpxImportSimCardStopImport", new string[] { "session", "ImportGuid" });
            #endregion SimCardWrapper SimCardWrapper

            #region TaskWrapper

            MethodParameters.Add("OpxTaskFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxGetTask", new string[] { "session", "IdTask" });
            MethodParameters.Add("OpxGetTaskStatusChangeList", new string[] { "session", "IdTaskStatus" });
            // IdTask is an int array, so one request sets the same IdTaskStatus on several tasks.
            // The wrapper returns the result as OpTask[].
            MethodParameters.Add("OpxChangeTaskStatus", new string[] { "session", "IdTask", "IdTaskStatus" });
            MethodParameters.Add("OpxSaveTask", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxSaveTasks", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxSaveTaskAttachment", new string[] { "session", "IdTask", "file" });
            // ReturnDate1 and ReturnDate2 both use the key "dtc". One carries a TypeDateTimeCode
            // and the other a DateTime, so between them they take the two date branches in
            // RestQuery.
            MethodParameters.Add("ReturnDate1", new string[] { "session", "dtc" });
            MethodParameters.Add("ReturnDate2", new string[] { "session", "dtc" });
            #endregion TaskWrapper TaskWrapper

            #region WorkflowWrapper

            MethodParameters.Add("OpxGetAction", new string[] { "session", "IdAction" });
            // This is the only paged filter with six names, because FilterStyle sits between
            // PageSize and CustomWhereClause. The wrapper passes it in that same position.
            MethodParameters.Add("OpxActionFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "FilterStyle", "CustomWhereClause" });
            MethodParameters.Add("OpxSaveAction", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxGetCorrespondingActionType", new string[] { "session", "ReferenceValue", "ReferenceType" });

            MethodParameters.Add("OpxGetActivity", new string[] { "session", "idActivity" });
            // Twelve names that match the OpxActivityFilter wrapper's array position by position.
            // IdActivity and IdReferenceType fill the places that the role filter gives to its own
            // ids.
            MethodParameters.Add("OpxActivityFilter", new string[] { "session", "loadNavigationProperties", "mergeIntoCache", "IdActivity", "Name", "IdDescr", "IdReferenceType", "topCount", "customWhereClause", "autoTransaction", "transactionLevel", "commandTimeout" });

            MethodParameters.Add("OpxSaveActor", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxActorFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxGetActor", new string[] { "session", "IdActor" });
            MethodParameters.Add("OpxDeleteActor", new string[] { "session", "ToBeDeleted" });
            // The OpxActorGroupFilter wrapper has no TotalCount out parameter, unlike most paged
            // filters, and returns only the list.
            MethodParameters.Add("OpxActorGroupFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });

            MethodParameters.Add("OpxAlarmDefFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxSaveAlarmDef", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxDeleteAlarmDef", new string[] { "session", "ToBeDeleted" });
            MethodParameters.Add("OpxGetAlarmGroup", new string[] { "session", "IdAlarmGroup" });
            MethodParameters.Add("OpxAlarmGroupFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxSaveAlarmGroup", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxDeleteAlarmGroup", new string[] { "session", "ToBeDeleted" });
            #endregion WorkflowWrapper WorkflowWrapper


            #region ReaderWrapper

            MethodParameters.Add("OpxGetDataTypeFormatGroup", new string[] { "session", "idDataType" });

            MethodParameters.Add("OpxSaveDevice", new string[] { "session", "ToBeSaved" });
            // Devices are looked up by SerialNbr, an Int64, rather than by a numeric id. The same
            // applies to the configuration inconsistency call below.
            MethodParameters.Add("OpxGetDevice", new string[] { "session", "SerialNbr" });
            MethodParameters.Add("OpxDeviceFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            // Result is an Int32 sent together with the serial number, and the reply is read as a
            // list of OpData.
            MethodParameters.Add("OpxGetDeviceConfigurationInconsistency", new string[] { "session", "SerialNbr", "Result" });
            MethodParameters.Add("OpxExportDevice", new string[] { "session", "Columns", "CustomWhereClause", "DllName" });

            // Like OpxActorGroupFilter, the OpxDistributorFilter wrapper returns the list without
            // a TotalCount out value.
            MethodParameters.Add("OpxDistributorFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxGetDistributor", new string[] { "session", "idDistributor" });
            MethodParameters.Add("OpxSaveDistributor", new string[] { "session", "ToBeSaved" });
            MethodParameters.Add("OpxDeleteDistributor", new string[] { "session", "ToBeDeleted" });

            MethodParameters.Add("OpxGetIssue", new string[] { "session", "IdIssue" });
            MethodParameters.Add("OpxIssueFilter", new string[] { "session", "Columns", "PageNbr", "PageSize", "CustomWhereClause" });
            MethodParameters.Add("OpxSaveIssue", new string[] { "session", "ToBeSaved" });
            // An attachment is sent as an OpFile object under "file". The matching delete takes
            // the issue id and a long array of file ids.
            MethodParameters.Add("OpxSaveIssueAttachment", new string[] { "session", "IdIssue", "file" });
            MethodParameters.Add("OpxDeleteIssueAttachment", new string[] { "session", "idIssue", "IdFile" });





            MethodParameters.Add("OpxSaveLocation", new string[] { "session", "ToBeSaved" });
            // Saves several locations in one request. The reply is read as OpLocation[] through
            // OpxSaveLocationsResult.
            MethodParameters.Add("OpxSaveLocations", new string[] { "session", "ToBeSaved" });
            // OnlyCurrent is a bool sent with the location id. The reply is a list of
            // OpLocationEquipment.
            MethodParameters.Add("OpxGetLocationEquipment", new string[] { "session", "IdLocation", "OnlyCurrent" });
            MethodParameters.Add("OpxImportLocationInitialize", new string[] { "session", "ImportData", "dllName" });
            MethodParameters.Add("OpxImportLocationStopImport", new string[] { "session", "ImportGuid" });
            // args is a list of OpRegisterOperatorParam pairs, each serialized with its Key and
            // Value.
            MethodParameters.Add("OpxRegisterOperator", new string[] { "session", "contactString", "cultureName", "args" });
            MethodParameters.Add("OpxChangeTaskUsedEquipment", new string[] { "session", "idTask", "equipment" });
            MethodParameters.Add("OpxSaveTaskDataLatch", new string[] { "session", "taskDataLatch" });
            MethodParameters.Add("OpxChangeLocationEquipment", new string[] { "session", "EquipmentToChange" });
            // The database file call and the URL call both send only the session. One returns the
            // file as bytes and the other returns a string.
            MethodParameters.Add("OpxGetOperatorDatabaseFile", new string[] { "session" });
            MethodParameters.Add("OpxGetOperatorDatabaseFileUrl", new string[] { "session" });
            // The checksum travels as a byte[], which Newtonsoft writes as a Base64 string. The
            // file name and the checksum are sent together with the task id.
            MethodParameters.Add("OpxIsTaskAttachmentSaved", new string[] { "session", "idTask", "physicalFileName", "fileMd5Base64" });
            MethodParameters.Add("OpxIsIssueAttachmentSaved", new string[] { "session", "idIssue", "physicalFileName", "fileMd5Base64" });


            #endregion ReaderWrapper ReaderWrapper
            // Logged with the same random tag as the enter line, because logHash was computed once
            // at the start of the constructor.
            MobileLogger.Log(EventID.DBCollectorWrapper.DBCollectorWrapperCtor.ExitFunction, Params(logHash, "DBCollectorWrapper"));

        }
        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Create new connection on web service
        /// </summary>
        /// <param name="lorrotecServerAddress">Address to web service</param>
        /// <param name="login">Login</param>
        /// <param name="password">Password</param>
        /// <param name="distributorFilter">Distributor filter</param>
        /// <param name="module">Module</param>
        /// <param name="userCulture">User culture name</param>
        /// <param name="connectionParams">Additional web service params</param>
        /// <param name="urlPrefix">Prefix</param>
        /// <param name="errorMsg">Out error message</param>
        /// <returns>Returns is connection created</returns>
        public bool CreateConnection(string lorrotecServerAddress, string login, string password, int[] distributorFilter, out string errorMsg, Module module = Module.IMRWEB, string userCulture = null, object[] connectionParams = null, string credentials = null, string urlPrefix = "general", bool initDBCollectorProperties = true)
        {
            // A fresh random tag is used for each call, because any placeholder session has no
            // Guid either.
            string logHash = GetHash(null);
            // Stays empty on success and on the early false return for an empty address. Only the
            // catch block fills it.
            errorMsg = String.Empty;
            try
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.EnterFunction, Params(logHash, "CreateConnection"));
                // Cleared before any request. If this attempt fails, the flag stays false, and
                // later calls do not try to reconnect with data from the failed attempt.
                IsWebServiceConnected = false;

                // An empty address returns false without logging the connection info. Session and
                // the stored connection data are left as they were.
                if (String.IsNullOrEmpty(lorrotecServerAddress))
                {
                    return false;
                }
                else if (lorrotecServerAddress.EndsWith("/"))
                {
                    // Only one trailing slash is removed, so "srv/" becomes "srv" and the built
                    // URLs do not contain "//".
                    lorrotecServerAddress = lorrotecServerAddress.Substring(0, lorrotecServerAddress.Length - 1);
                }

                // Module falls back first to the stored Module and then to IMRWEB, so an Unknown
                // module is never sent to InitDBCollector.
                if (module == Module.Unknown)
                {
                    if (Module == Module.Unknown)
                    {
                        module = Module.IMRWEB;
                    }
                    else
                    {
                        module = Module;
                    }
                }

                // Culture falls back to the stored Culture and then to "en-US".
                if (String.IsNullOrEmpty(userCulture))
                {
                    if (String.IsNullOrEmpty(Culture))
                    {
                        userCulture = "en-US";
                    }
                    else
                    {
                        userCulture = Culture;
                    }
                }
                
                // Only the distributor list and the count of connection params are logged; the
                // password is masked as "***".
                var paramMsg = distributorFilter == null ? "<null>" : String.Join(",", distributorFilter);

                MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.ConnectionInfo, Params(logHash, lorrotecServerAddress, login, "***", paramMsg, module, userCulture, (connectionParams == null ? "<null>" : connectionParams.Length.ToString())));

                var timeLast = DateTime.Now;

                // An existing OK session is reused when the server still confirms it. A failed
                // check is only logged, and a full login follows.
                if (Session != null && Session.Status == SESSION_STATUS.OK)
                {
                    try
                    {
                        // ConnectionCheck sends the current Session through PerformRequest. A
                        // non-OK reply therefore raises here, and the catch below only logs it
                        // before the full login runs.
                        if (ConnectionCheck())
                        {
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.Exception, Params(logHash, ex));
                    }
                }

                // Times the whole connect with a 1000 ms threshold. Each ts.Add below marks how
                // far the sequence got, which shows which step was slow.
                using (var ts = new TraceExecutionTime($"Method name: {nameof(CreateConnection)}", logHash, 1000, EventID.DBCollectorWrapper.CreateConnection.ExecutionExceeded))
                {
                    // Connection data is kept so ValidateConnectionState can repeat the same login
                    // later.
                    WebServiceLogin = login;
                    WebServicePassword = password;
                    WebServiceAddress = lorrotecServerAddress;
                    WebServiceDistributorFilter = distributorFilter;
                    WebServiceConnectionParams = connectionParams;
                    WebServiceCredentials = credentials;
                    WebServicePrefix = urlPrefix;

                    // Server call response to this router: if session does not exist - client find call to server on distributor selected with client
                    Session = new SESSION
                    {
                        Status = SESSION_STATUS.OK,
                        Time = DateTime.UtcNow
                    };

                    // InitDBCollector runs before Login, and with null activities and roles only
                    // the distributor filter and module are passed.
                    InitDBCollector(null, null, distributorFilter, (int)module);
                    ts.Add("After InitDBCollector");

                    // The session returned by Login becomes the current one. A non-OK status in it
                    // is raised by CheckSessionState, either inside the request or at the end of
                    // this block.
                    Session = Login(login, password, userCulture, 0);
                    ts.Add("After Login");

                    // Properties are sent only when there are connection params and the caller
                    // asked for them.
                    if (connectionParams != null & initDBCollectorProperties)
                    {
                        // Runs after Login, so the connection params go out with the logged-in
                        // session rather than the placeholder.
                        InitDBCollectorProperties(connectionParams);
                    }

                    ts.Add("After InitDBCollectorProperties");

                    // This turns a failed login status into its exception, which the catch below
                    // reports through errorMsg and a false result.
                    CheckSessionState(Session);
                    ts.Add("After CheckSessionState");
                }
                // Reached only when every step above returned without an exception, including the
                // final status check.
                IsWebServiceConnected = true;
                return IsWebServiceConnected;
            }
            catch (Exception e)
            {
                // On any failure, the message goes to errorMsg and IsWebServiceConnected stays
                // false.
                errorMsg = e.Message;
                MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.Exception, Params(logHash, e));
                return false;
            }
            finally
            {
                // Logged on every exit path, including the early false for an empty address and
                // the early true for a reused session.
                MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.ExitFunction, Params(logHash, nameof(CreateConnection)));
            }
        }

        /// <summary>
        /// This overload does not log in. It stores the address and a placeholder OK session, so
        /// later calls are sent with a session that has no Guid.
        /// </summary>
        public bool CreateConnection(string lorrotecServerAddress, Module module = Module.IMRWEB, string userCulture = null, object[] connectionParams = null, string credentials = null, string urlPrefix = "general")
        {
            // This overload has no errorMsg out value. Callers learn only true or false, and the
            // reason is in the log.
            string logHash = GetHash(null);
            try
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.EnterFunction, Params(logHash, nameof(CreateConnection)));
                IsWebServiceConnected = false;

                if (String.IsNullOrEmpty(lorrotecServerAddress))
                {
                    return false;
                }
                else if (lorrotecServerAddress.EndsWith("/"))
                {
                    lorrotecServerAddress = lorrotecServerAddress.Substring(0, lorrotecServerAddress.Length - 1);
                }

                // The same module and culture fallbacks as the full overload. Here the chosen
                // values are only written to the connection log.
                if (module == Module.Unknown)
                {
                    if (Module == Module.Unknown)
                    {
                        module = Module.IMRWEB;
                    }
                    else
                    {
                        module = Module;
                    }
                }

                if (String.IsNullOrEmpty(userCulture))
                {
                    if (String.IsNullOrEmpty(Culture))
                    {
                        userCulture = "en-US";
                    }
                    else
                    {
                        userCulture = Culture;
                    }
                }
                
                // This overload takes no login, password or distributor list, so null slots are
                // logged in their place.
                MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.ConnectionInfo, Params(logHash, lorrotecServerAddress, null, "***", null, module, userCulture, connectionParams == null ? "<null>" : connectionParams.Length.ToString()));

                if (Session != null && Session.Status == SESSION_STATUS.OK)
                {
                    try
                    {
                        if (ConnectionCheck())
                        {
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.Exception, Params(logHash, ex));
                    }
                }

                // Login and password are not stored here, so values from an earlier full connect,
                // if any, are what ValidateConnectionState would reuse.
                WebServiceAddress = lorrotecServerAddress;

                WebServiceConnectionParams = connectionParams;
                WebServiceCredentials = credentials;
                WebServicePrefix = urlPrefix;

                // Server call response to this router: if session does not exist - client find call to server on distributor selected with client
                Session = new SESSION
                {
                    Status = SESSION_STATUS.OK,
                    Time = DateTime.UtcNow
                };

                // On the OK session just created this raises nothing. Any exception that reaches
                // the catch comes from the steps before it.
                CheckSessionState(Session);

                IsWebServiceConnected = true;
                return IsWebServiceConnected;
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.Exception, Params(logHash, e));
                // Failures are logged and reported only as false. Session keeps whatever value it
                // had before the exception.
                return false;
            }
            finally
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.CreateConnection.ExitFunction, Params(logHash, nameof(CreateConnection)));
            }
        }

        /// <summary>
        /// Initialize service
        /// </summary>
        /// <param name="activities">Activities</param>
        /// <param name="roles">Roles</param>
        private void InitDBCollector(DB_ACTIVITY[] activities, DB_ROLE[] roles, Int32[] allowedDistributors, int module)
        {
            // The array has no session, which matches the four registered names. If the reply
            // carries a session, PerformRequest stores it as Session.
            PerformRequest(nameof(InitDBCollector), new object[] { activities, roles, allowedDistributors, module });
        }

        private SESSION Login(String login, String password, String userCulture, Int32 timezoneOffset)
        {
            // The current Session, which is the placeholder during connect, is sent as the first
            // argument.
            return PerformRequest<SESSION>(nameof(Login), new object[] { Session, login, password, userCulture, timezoneOffset });
        }

        /// <summary>
        /// Logout user - disconnect from web service
        /// </summary>
        /// <param name="session"></param>
        /// <returns>Returns new session</returns>
        public SESSION Logout(SESSION session)
        {
            // Sends the session given by the caller rather than Session. A session in the reply
            // still replaces Session, and PerformRequest's final check runs on that current
            // Session.
            return PerformRequest<SESSION>(nameof(Logout), new object[] { session });
        }

        private SESSION InitSession(String user, String pwdCrypted)
        {
            // The request has only the user and pwdCrypted keys. A session in the reply is stored
            // as Session by PerformRequest, like the one from Login.
            return PerformRequest<SESSION>(nameof(InitSession), new object[] { user, pwdCrypted });
        }

        private void InitDBCollectorProperties(Object[] connectionParams)
        {
            PerformRequest(nameof(InitDBCollectorProperties), new object[] { Session, connectionParams });
        }

        private Boolean ConnectionCheck()
        {
            // A failure status in the reply is raised by CheckSessionState in the finally block,
            // so this returns normally only with an OK session.
            return PerformRequest<Boolean>(nameof(ConnectionCheck), new object[] { Session });
        }

        #region AdvancedSearchWrapper

        public DB_DATA_TYPE[] GetDataTypeFilter(Int64[] IdDataType, String Name, Int64[] IdDescr,
            Int32[] IdDataTypeClass, Int32[] IdReferenceType, Int32[] IdDataTypeFormat,
            Boolean? IsArchiveOnly, Boolean? IsRemoteRead, Boolean? IsRemoteWrite,
            Boolean? IsEditable, Int32[] IdUnit, Int64? topCount,
            String customWhereClause, Boolean autoTransaction, IsolationLevel transactionLevel, Int32 commandTimeout)
        {
            // Session is read when this array is built. If ValidateConnectionState reconnects, it
            // swaps this first element for the new session before RestQuery sends it.
            return PerformRequest<DB_DATA_TYPE[]>(nameof(GetDataTypeFilter), new object[] { Session, IdDataType, Name, IdDescr, IdDataTypeClass, IdReferenceType,
                IdDataTypeFormat, IsArchiveOnly, IsRemoteRead, IsRemoteWrite, IsEditable, IdUnit, topCount,
                customWhereClause, autoTransaction, transactionLevel, commandTimeout });
        }

        public DB_ACTION[] GetActionFilter(Int64[] IdAction, Int64[] SerialNbr,
            Int64[] IdMeter, Int64[] IdLocation, Int32[] IdActionType,
            Int32[] IdActionStatus, Int64[] IdActionData, Int64[] IdActionParent,
            Int64[] IdDataArch, Int32[] IdModule, Int32[] IdOperator,
            Int32[] IdDistributor,
            TypeDateTimeCode StartDateFrom, TypeDateTimeCode StartDateTo,
            Boolean autoTransaction, IsolationLevel transactionLevel, Int32 commandTimeout)
        {
            // StartDateFrom and StartDateTo are copied in RestQuery with their dates stamped as
            // UTC. The Mode of each copy is taken from the caller's object.
            return PerformRequest<DB_ACTION[]>(nameof(GetActionFilter), new object[] { Session, IdAction, SerialNbr,
                IdMeter, IdLocation, IdActionType, IdActionStatus,
                IdActionData, IdActionParent, IdDataArch, IdModule, IdOperator, IdDistributor,
                StartDateFrom, StartDateTo, autoTransaction, transactionLevel, commandTimeout });
        }

        public DB_ACTION_TYPE[] GetActionTypeFilter(Int32[] IdActionType, Int32[] IdActionTypeClass,
            String Name, String PluginName, Int64[] IdDescr, Boolean? IsActionDataFixed,
            Int64? topCount, String customWhereClause,
            Boolean autoTransaction, IsolationLevel transactionLevel, Int32 commandTimeout)
        {
            return PerformRequest<DB_ACTION_TYPE[]>(nameof(GetActionTypeFilter), new object[] { Session,
                IdActionType, IdActionTypeClass, Name, PluginName,
                IdDescr, IsActionDataFixed, topCount, customWhereClause,
                autoTransaction, transactionLevel, commandTimeout });
        }

        public Int64 SaveDataArchDW(DB_DATA_ARCH ToBeSaved, DB_DATA_TYPE ToBeSavedType)
        {
            // An empty or "{}" reply gives 0, because PerformRequest<Int64> turns a null result
            // into default(long).
            return PerformRequest<Int64>(nameof(SaveDataArchDW), new object[] { Session, ToBeSaved, ToBeSavedType });
        }

        #endregion AdvancedSearchWrapper

        #region DataWrapper

        public OpLocation OpxGetLocation(Int64 IdLocation)
        {
            // A reply without a result gives null rather than an exception, so callers must check
            // for null.
            return PerformRequest<OpLocation>(nameof(OpxGetLocation), new object[] { Session, IdLocation });
        }

        public List<OpLocation> OpxLocationFilter(Object Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            // Columns must be a ColumnInfo array; any other type fails the cast before sending.
            // TotalCount is set to 0 here and is not read from the reply.
            return PerformRequest<List<OpLocation>>(nameof(OpxLocationFilter), new object[] { Session, (ColumnInfo[])Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public List<MeasureCollection> OpxMeasurementFilter(Int64[] IdLocation = null, Int64[] SerialNbr = null,
            Int64[] IdMeter = null, Int64[] IdDataType = null, TypeDateTimeCode Time = null, long? topCount = null, string customWhereClause = null, Int32 commandTimeout = 0)
        {
            // Unused filters stay null but still hold their positions. The array therefore always
            // has the nine entries that the count check in RestQuery expects.
            return PerformRequest<List<MeasureCollection>>(nameof(OpxMeasurementFilter), new object[] { Session, IdLocation, SerialNbr, IdMeter, IdDataType, Time, topCount, customWhereClause, commandTimeout });
        }

        public void OpxDeleteTaskAttachment(Int32 idTask, Int64[] IdFile)
        {
            PerformRequest(nameof(OpxDeleteTaskAttachment), new object[] { Session, idTask, IdFile });
        }

        public byte[] OpxExportTask(ColumnInfo[] Columns, String CustomWhereClause, String DllName)
        {
            // The exported file comes back whole as bytes in the JSON reply. Newtonsoft reads a
            // byte[] from its Base64 string form.
            return PerformRequest<byte[]>(nameof(OpxExportTask), new object[] { Session, Columns, CustomWhereClause, DllName });
        }

        public List<OpView> OpxGetActiveView(ReferenceType[] IdReferenceType)
        {
            return PerformRequest<List<OpView>>(nameof(OpxGetActiveView), new object[] { Session, IdReferenceType });
        }

        public Int32 GetDictVersion()
        {
            // Returns 0 when the reply has no result, the same value as a server answer of zero.
            return PerformRequest<Int32>(nameof(GetDictVersion), new object[] { Session });
        }

        public Object[] GetDictionaries(ReferenceType[] DictionariesTypes)
        {
            // No per-position types are passed, so ParseResult builds an all-null type list sized
            // to the returned array.
            return PerformRequest<Object[]>(nameof(GetDictionaries), new object[] { Session, DictionariesTypes });
        }

        public object[] GetAllowedList(ReferenceType[] ReferenceTypes)
        {
            return PerformRequest<Object[]>(nameof(GetAllowedList), new object[] { Session, ReferenceTypes });
        }

        public List<object> GetReferenceObjectList(ReferenceType ReferenceType, Object[] ReferenceValues, ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, Int64? ContextIdDataType, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<object>>(nameof(GetReferenceObjectList), new object[] { Session, ReferenceType, ReferenceValues, Columns, PageNbr, PageSize, CustomWhereClause, ContextIdDataType });
        }

        public object[] GetContextList(ReferenceType SourceType, ReferenceType DestinationType, Object[] sourceReferenceValues)
        {
            return PerformRequest<object[]>(nameof(GetContextList), new object[] { Session, SourceType, DestinationType, sourceReferenceValues });
        }

        /// <summary>
        /// Initialize dictionaray on client
        /// </summary>
        public void InitDictionary()
        {
            PerformRequest(nameof(InitDictionary), new object[] { Session });
        }

        public Boolean ConnectionDBCheck()
        {
            // Returns false for an empty reply as well as for a real false answer; the two cases
            // look the same to the caller.
            return PerformRequest<Boolean>(nameof(ConnectionDBCheck), new object[] { Session });
        }

        public Boolean KeepAlive()
        {
            // The request is sent with the current Session. A session in the reply replaces it,
            // just as for any other call.
            return PerformRequest<Boolean>(nameof(KeepAlive), new object[] { Session });
        }

        public void SetForceLocal(Boolean forceLocal)
        {
            PerformRequest(nameof(SetForceLocal), new object[] { Session, forceLocal });
        }

        public Object[] GetDBCollectorProperties(Object[] parameters, System.Type[] resultType)
        {
            // resultType lists the element type for each returned position so that array elements
            // are deserialized to it.
            return PerformRequest<Object[]>(nameof(GetDBCollectorProperties), resultType, false, new object[] { Session, parameters });
        }

        public bool CheckIfStoredProcedureExists(String storedProcedure, DatabaseType dbType, int? idServer)
        {
            return PerformRequest<bool>(nameof(CheckIfStoredProcedureExists), new object[] { Session, storedProcedure, dbType, idServer });
        }

        public byte[] GenerateReport(string ReportName, object[] parameters)
        {
            return PerformRequest<byte[]>(nameof(GenerateReport), new object[] { Session, ReportName, parameters });
        }
        public byte[] OpxExportLocation(ColumnInfo[] Columns, String CustomWhereClause, String DllName)
        {
            return PerformRequest<byte[]>(nameof(OpxExportLocation), new object[] { Session, Columns, CustomWhereClause, DllName });
        }

        public List<LORROTEC.Suite.UI.Business.Objects.CORE.OpData> OpxLatestMeasurementFilter(Int64[] IdLocation, Int64[] SerialNbr, Int64[] IdMeter, Int64[] IdDataType, Int64? topCount, String customWhereClause, Int32 commandTimeout)
        {
            return PerformRequest<List<LORROTEC.Suite.UI.Business.Objects.CORE.OpData>>(nameof(OpxLatestMeasurementFilter), new object[] { Session, IdLocation, SerialNbr, IdMeter, IdDataType, topCount, customWhereClause, commandTimeout });
        }

        #endregion DataWrapper

        #region MeterWrapper

        public List<OpMeter> OpxMeterFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpMeter>>(nameof(OpxMeterFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public OpMeter OpxGetMeter(Int64 IdMeter)
        {
            return PerformRequest<OpMeter>(nameof(OpxGetMeter), new object[] { Session, IdMeter });
        }

        public List<OpAlarmDef> OpxGetMeterAlarmDef(Int64 IdMeter)
        {
            return PerformRequest<List<OpAlarmDef>>(nameof(OpxGetMeterAlarmDef), new object[] { Session, IdMeter });
        }

        public List<OpAlarmGroup> OpxGetMeterAlarmGroup(Int64 IdMeter)
        {
            return PerformRequest<List<OpAlarmGroup>>(nameof(OpxGetMeterAlarmGroup), new object[] { Session, IdMeter });
        }

        public void OpxDeleteMeter(OpMeter ToBeDeleted)
        {
            // A void call still parses the reply, so a session in it replaces Session. The parsed
            // result value is dropped.
            PerformRequest(nameof(OpxDeleteMeter), new object[] { Session, ToBeDeleted });
        }

        public OpMeter OpxSaveMeter(OpMeter ToBeSaved)
        {
            // The returned meter is the object built from the reply, not the argument passed in,
            // so server-side changes show up only in the return value.
            return PerformRequest<OpMeter>(nameof(OpxSaveMeter), new object[] { Session, ToBeSaved });
        }

        public byte[] OpxExportMeter(ColumnInfo[] Columns, String CustomWhereClause, String DllName)
        {
            return PerformRequest<byte[]>(nameof(OpxExportMeter), new object[] { Session, Columns, CustomWhereClause, DllName });
        }

        #endregion MeterWrapper

        #region OperatorWrapper

        public OpOperator OpxGetOperator(Int32 IdOperator)
        {
            return PerformRequest<OpOperator>(nameof(OpxGetOperator), new object[] { Session, IdOperator });
        }

        public OpOperator OpxGetLoggedOperator()
        {
            return PerformRequest<OpOperator>(nameof(OpxGetLoggedOperator), new object[] { Session });
        }

        public List<OpOperator> OpxOperatorFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpOperator>>(nameof(OpxOperatorFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public List<OpDashboard> OpxGetOperatorDashboardTemplate(Int32 IdOperator)
        {
            return PerformRequest<List<OpDashboard>>(nameof(OpxGetOperatorDashboardTemplate), new object[] { Session, IdOperator });
        }

        public List<OpDashboard> OpxGetOperatorDashboardConf(Int32 IdOperator)
        {
            return PerformRequest<List<OpDashboard>>(nameof(OpxGetOperatorDashboardConf), new object[] { Session, IdOperator });
        }

        public List<OpDashboardControl> OpxGetOperatorDashboardData(Int32 IdOperator, Int32 IdDashboard, Int32 IdGroup, DashboardItemClass? DashboardItemClass, List<Int64> IdTypes)
        {
            // Reply items are created through OpDashboardControlConverter. An item whose "__type"
            // matches the tile type string comes back as OpTileControl, and any other item comes
            // back as a plain OpDashboardControl.
            return PerformRequest<List<OpDashboardControl>>(nameof(OpxGetOperatorDashboardData), new object[] { Session, IdOperator, IdDashboard, IdGroup, DashboardItemClass, IdTypes });
        }

        public void OpxDeleteOperator(OpOperator ToBeDeleted)
        {
            PerformRequest(nameof(OpxDeleteOperator), new object[] { Session, ToBeDeleted });
        }

        public OpOperator OpxSaveOperator(OpOperator ToBeSaved)
        {
            return PerformRequest<OpOperator>(nameof(OpxSaveOperator), new object[] { Session, ToBeSaved });
        }

        public void OpxResetOperatorPassword(string user, Module idModule, bool autoGeneratePassword)
        {
            // The culture is sent as an empty string.
            PerformRequest(nameof(OpxResetOperatorPassword), new object[] { Session, user, String.Empty, idModule, autoGeneratePassword });
        }

        public void OpxChangeOperatorPassword(int? idOperator, String guid, String newPassword, String oldPassword)
        {
            // The culture is sent as an empty string after the passwords.
            PerformRequest(nameof(OpxChangeOperatorPassword), new object[] { Session, idOperator, guid, newPassword, oldPassword, String.Empty });
        }

        #endregion OperatorWrapper

        #region EquipmentWapper

        public List<OpLocationEquipment> OpxChangeLocationEquipment(List<OpLocationEquipment> EquipmentToChange)
        {
            // The returned list is built from the reply, so it reflects the equipment as the
            // server reports it after the change.
            return PerformRequest<List<OpLocationEquipment>>(nameof(OpxChangeLocationEquipment), new object[] { Session, EquipmentToChange });
        }

        #endregion EquipmentWapper

        #region OperatorSettingsWrapper

        public object[] OpxGetOperatorSettings(int idOperator, long[] settings)
        {
            // Without item types, ParseResult builds an all-null type list sized to the returned
            // object array.
            return PerformRequest<Object[]>(nameof(OpxGetOperatorSettings), new object[] { Session, idOperator, settings });
        }
        public object[] OpxGetOperatorSettings(int idOperator, long[] settings, System.Type[] typeArray)
        {
            // typeArray gives one element type for each returned position. With returnJson false,
            // the post-processed array is returned.
            return PerformRequest<Object[]>(nameof(OpxGetOperatorSettings), typeArray, false, new object[] { Session, idOperator, settings });
        }
        public JObject GetLORROTECEvaDatabase(int idOperator, long[] settings, System.Type[] typeArray)
        {
            // This sends the same remote operation as OpxGetOperatorSettings and returns the
            // whole reply as a JObject.
            return PerformRequest<JObject>(nameof(OpxGetOperatorSettings), typeArray, true, new object[] { Session, idOperator, settings });
        }
        public void OpxSaveOperatorSettings(int idOperator, List<OpOperatorData> settings)
        {
            PerformRequest(nameof(OpxSaveOperatorSettings), new object[] { Session, idOperator, settings });
        }

        #endregion OperatorSettingsWrapper

        #region Role & Route WrapperPair

        public OpRole OpxGetRole(int idRole)
        {
            return PerformRequest<OpRole>(nameof(OpxGetRole), new object[] { Session, idRole });
        }
        public List<OpRole> OpxRoleFilter(bool loadNavigationProperties, bool mergeIntoCache, Int32[] IdRole, String Name, Int32[] IdModule, Int64[] IdDescr, Int64? topCount, String customWhereClause, Boolean autoTransaction, IsolationLevel transactionLevel, Int32 commandTimeout)
        {
            return PerformRequest<List<OpRole>>(nameof(OpxRoleFilter), new object[] { Session, loadNavigationProperties, mergeIntoCache, IdRole, Name, IdModule, IdDescr, topCount, customWhereClause, autoTransaction, transactionLevel, commandTimeout });
        }
        public List<OpRoute> OpxRouteFilter(ColumnInfo[] Columns, int PageNbr, int PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpRoute>>(nameof(OpxRouteFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public OpRoute OpxGetRoute(long idRoute)
        {
            return PerformRequest<OpRoute>(nameof(OpxGetRoute), new object[] { Session, idRoute });
        }
        
        public OpRoute OpxSaveRoute(OpRoute ToBeSaved)
        {
            return PerformRequest<OpRoute>(nameof(OpxSaveRoute), new object[] { Session, ToBeSaved });
        }

        public void OpxDeleteRoute(OpRoute ToBeDeleted)
        {
            PerformRequest(nameof(OpxDeleteRoute), new object[] { Session, ToBeDeleted });
        }
        
        public string OpxImportRouteInitialize(object ImportData, string dllName)
        {
            return PerformRequest<string>(nameof(OpxImportRouteInitialize), new object[] { Session, ImportData, dllName });
        }
        public void OpxImportRouteStopImport(string ImportGuid)
        {
            PerformRequest(nameof(OpxImportRouteStopImport), new object[] { Session, ImportGuid });
        }

        #endregion

        #region SimCardWrapper

        public OpSimCard OpxSaveSimCard(OpSimCard ToBeSaved)
        {
            return PerformRequest<OpSimCard>(nameof(OpxSaveSimCard), new object[] { Session, ToBeSaved });
        }

        public List<OpSimCard> OpxSimCardFilter(ColumnInfo[] Columns, int PageNbr, int PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpSimCard>>(nameof(OpxSimCardFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public OpSimCard OpxGetSimCard(int IdSimCard)
        {
            return PerformRequest<OpSimCard>(nameof(OpxGetSimCard), new object[] { Session, IdSimCard });
        }

        public void OpxDeleteSimCard(OpSimCard ToBeDeleted)
        {
            PerformRequest(nameof(OpxDeleteSimCard), new object[] { Session, ToBeDeleted });
        }
        public string OpxImportSimCardInitialize(object ImportData, string dllName)
        {
            return PerformRequest<string>(nameof(OpxImportSimCardInitialize), new object[] { Session, ImportData, dllName });
        }
        public ImportStatus OpxImportSimCardStartImport(string ImportGuid)
        {
            return PerformRequest<ImportStatus>(nameof(OpxImportSimCardStartImport), new object[] { Session, ImportGuid });
        }
        public void OpxImportSimCardStopImport(string ImportGuid)
        {
            PerformRequest(nameof(OpxImportSimCardStopImport), new object[] { Session, ImportGuid });
        }

        #endregion

        #region TaskWrapper

        public List<OpTask> OpxTaskFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpTask>>(nameof(OpxTaskFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public OpTask OpxGetTask(int IdTask)
        {
            return PerformRequest<OpTask>(nameof(OpxGetTask), new object[] { Session, IdTask });
        }

        public List<OpTaskStatus> OpxGetTaskStatusChangeList(int[] IdTaskStatus)
        {
            return PerformRequest<List<OpTaskStatus>>(nameof(OpxGetTaskStatusChangeList), new object[] { Session, IdTaskStatus });
        }

        public OpTask[] OpxChangeTaskStatus(int[] IdTask, int IdTaskStatus)
        {
            // All listed task ids get the same IdTaskStatus in one request, and the reply is read
            // as OpTask[].
            return PerformRequest<OpTask[]>(nameof(OpxChangeTaskStatus), new object[] { Session, IdTask, IdTaskStatus });
        }

        public OpTask OpxSaveTask(OpTask ToBeSaved)
        {
            return PerformRequest<OpTask>(nameof(OpxSaveTask), new object[] { Session, ToBeSaved });
        }

        public OpTask[] OpxSaveTasks(OpTask[] ToBeSaved)
        {
            return PerformRequest<OpTask[]>(nameof(OpxSaveTasks), new object[] { Session, ToBeSaved });
        }

        /// <summary>
        /// Both dates inside the argument are re-stamped as UTC in RestQuery before sending.
        /// </summary>
        public String ReturnDate1(TypeDateTimeCode dtc)
        {
            return PerformRequest<String>(nameof(ReturnDate1), new object[] { Session, dtc });
        }

        /// <summary>
        /// A DateTime argument is re-stamped as UTC in RestQuery before sending.
        /// </summary>
        public String ReturnDate2(DateTime dtc)
        {
            return PerformRequest<String>(nameof(ReturnDate2), new object[] { Session, dtc });
        }

        #endregion TaskWrapper

        #region WorkflowWrapper

        public OpAction OpxGetAction(Int64 IdAction)
        {
            return PerformRequest<OpAction>(nameof(OpxGetAction), new object[] { Session, IdAction });
        }

        public List<OpAction> OpxActionFilter(ColumnInfo[] Columns, int PageNbr, int PageSize, int FilterStyle, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            // FilterStyle is an int sent between PageSize and CustomWhereClause, matching the six
            // names registered for this call.
            return PerformRequest<List<OpAction>>(nameof(OpxActionFilter), new object[] { Session, Columns, PageNbr, PageSize, FilterStyle, CustomWhereClause });
        }

        public OpAction OpxSaveAction(OpAction ToBeSaved)
        {
            return PerformRequest<OpAction>(nameof(OpxSaveAction), new object[] { Session, ToBeSaved });
        }

        public List<OpActionType> OpxGetCorrespondingActionType(Int64[] ReferenceValue, ReferenceType ReferenceType)
        {
            return PerformRequest<List<OpActionType>>(nameof(OpxGetCorrespondingActionType), new object[] { Session, ReferenceValue, ReferenceType });
        }

        public OpActivity OpxGetActivity(Int32 idActivity)
        {
            return PerformRequest<OpActivity>(nameof(OpxGetActivity), new object[] { Session, idActivity });
        }

        public List<OpActivity> OpxActivityFilter(bool loadNavigationProperties, bool mergeIntoCache, Int32[] IdActivity, String Name, Int64[] IdDescr, Int32[] IdReferenceType, Int64? topCount, String customWhereClause, Boolean autoTransaction, IsolationLevel transactionLevel, Int32 commandTimeout)
        {
            return PerformRequest<List<OpActivity>>(nameof(OpxActivityFilter), new object[] { Session, loadNavigationProperties, mergeIntoCache, IdActivity, Name, IdDescr, IdReferenceType, topCount, customWhereClause, autoTransaction, transactionLevel, commandTimeout });
        }

        public OpActor OpxSaveActor(OpActor ToBeSaved)
        {
            return PerformRequest<OpActor>(nameof(OpxSaveActor), new object[] { Session, ToBeSaved });
        }

        public List<OpActor> OpxActorFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpActor>>(nameof(OpxActorFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public OpActor OpxGetActor(Int32 IdActor)
        {
            return PerformRequest<OpActor>(nameof(OpxGetActor), new object[] { Session, IdActor });
        }

        public void OpxDeleteActor(OpActor ToBeDeleted)
        {
            PerformRequest(nameof(OpxDeleteActor), new object[] { Session, ToBeDeleted });
        }

        public List<OpActorGroup> OpxActorGroupFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause)
        {
            // No TotalCount out value here; the four arguments after the session match the
            // registered names directly.
            return PerformRequest<List<OpActorGroup>>(nameof(OpxActorGroupFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public List<OpAlarmDef> OpxAlarmDefFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpAlarmDef>>(nameof(OpxAlarmDefFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public OpAlarmDef OpxSaveAlarmDef(OpAlarmDef ToBeSaved)
        {
            return PerformRequest<OpAlarmDef>(nameof(OpxSaveAlarmDef), new object[] { Session, ToBeSaved });
        }

        public void OpxDeleteAlarmDef(OpAlarmDef ToBeDeleted)
        {
            PerformRequest(nameof(OpxDeleteAlarmDef), new object[] { Session, ToBeDeleted });
        }

        public OpAlarmGroup OpxGetAlarmGroup(Int32 IdAlarmGroup)
        {
            return PerformRequest<OpAlarmGroup>(nameof(OpxGetAlarmGroup), new object[] { Session, IdAlarmGroup });
        }

        public List<OpAlarmGroup> OpxAlarmGroupFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpAlarmGroup>>(nameof(OpxAlarmGroupFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public OpAlarmGroup OpxSaveAlarmGroup(OpAlarmGroup ToBeSaved)
        {
            return PerformRequest<OpAlarmGroup>(nameof(OpxSaveAlarmGroup), new object[] { Session, ToBeSaved });
        }

        public void OpxDeleteAlarmGroup(OpAlarmGroup ToBeDeleted)
        {
            PerformRequest(nameof(OpxDeleteAlarmGroup), new object[] { Session, ToBeDeleted });
        }

        #endregion WorkflowWrapper WorkflowWrapper

        #region ReaderWrapper

        public List<OpDataFormatGroupDetails> OpxGetDataTypeFormatGroup(Int64[] idDataType)
        {
            return PerformRequest<List<OpDataFormatGroupDetails>>(nameof(OpxGetDataTypeFormatGroup), new object[] { Session, idDataType });
        }

        public OpDevice OpxSaveDevice(OpDevice ToBeSaved)
        {
            return PerformRequest<OpDevice>(nameof(OpxSaveDevice), new object[] { Session, ToBeSaved });
        }

        public OpDevice OpxGetDevice(Int64 SerialNbr)
        {
            // The device is looked up by serial number, and a reply without a result gives null.
            return PerformRequest<OpDevice>(nameof(OpxGetDevice), new object[] { Session, SerialNbr });
        }

        public List<OpDevice> OpxDeviceFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpDevice>>(nameof(OpxDeviceFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public List<LORROTEC.Suite.UI.Business.Objects.CORE.OpData> OpxGetDeviceConfigurationInconsistency(Int64 SerialNbr, Int32 Result)
        {
            return PerformRequest<List<LORROTEC.Suite.UI.Business.Objects.CORE.OpData>>(nameof(OpxGetDeviceConfigurationInconsistency), new object[] { Session, SerialNbr, Result });
        }

        public byte[] OpxExportDevice(ColumnInfo[] Columns, String CustomWhereClause, String DllName)
        {
            return PerformRequest<byte[]>(nameof(OpxExportDevice), new object[] { Session, Columns, CustomWhereClause, DllName });
        }

        public List<OpDistributor> OpxDistributorFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause)
        {
            return PerformRequest<List<OpDistributor>>(nameof(OpxDistributorFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public OpDistributor OpxGetDistributor(Int32 idDistributor)
        {
            return PerformRequest<OpDistributor>(nameof(OpxGetDistributor), new object[] { Session, idDistributor });
        }

        public OpDistributor OpxSaveDistributor(OpDistributor ToBeSaved)
        {
            return PerformRequest<OpDistributor>(nameof(OpxSaveDistributor), new object[] { Session, ToBeSaved });
        }

        public void OpxDeleteDistributor(OpDistributor ToBeDeleted)
        {
            PerformRequest(nameof(OpxDeleteDistributor), new object[] { Session, ToBeDeleted });
        }

        public OpIssue OpxGetIssue(int IdIssue)
        {
            return PerformRequest<OpIssue>(nameof(OpxGetIssue), new object[] { Session, IdIssue });
        }

        public List<OpIssue> OpxIssueFilter(ColumnInfo[] Columns, Int32 PageNbr, Int32 PageSize, String CustomWhereClause, out Int64 TotalCount)
        {
            TotalCount = 0;
            return PerformRequest<List<OpIssue>>(nameof(OpxIssueFilter), new object[] { Session, Columns, PageNbr, PageSize, CustomWhereClause });
        }

        public OpIssue OpxSaveIssue(OpIssue ToBeSaved)
        {
            return PerformRequest<OpIssue>(nameof(OpxSaveIssue), new object[] { Session, ToBeSaved });
        }

        public OpFile OpxSaveIssueAttachment(Int32 IdIssue, OpFile file)
        {
            return PerformRequest<OpFile>(nameof(OpxSaveIssueAttachment), new object[] { Session, IdIssue, file });
        }

        public void OpxDeleteIssueAttachment(int idIssue, long[] IdFile)
        {
            PerformRequest(nameof(OpxDeleteIssueAttachment), new object[] { Session, idIssue, IdFile });
        }

        public OpLocation OpxSaveLocation(OpLocation ToBeSaved)
        {
            return PerformRequest<OpLocation>(nameof(OpxSaveLocation), new object[] { Session, ToBeSaved });
        }

        public OpLocation[] OpxSaveLocations(OpLocation[] ToBeSaved)
        {
            // The whole array is sent under ToBeSaved, and the reply's array is returned as
            // OpLocation[].
            return PerformRequest<OpLocation[]>(nameof(OpxSaveLocations), new object[] { Session, ToBeSaved });
        }

        public List<OpLocationEquipment> OpxGetLocationEquipment(long IdLocation, bool OnlyCurrent)
        {
            return PerformRequest<List<OpLocationEquipment>>(nameof(OpxGetLocationEquipment), new object[] { Session, IdLocation, OnlyCurrent });
        }

        public string OpxImportLocationInitialize(object ImportData, string dllName)
        {
            return PerformRequest<string>(nameof(OpxImportLocationInitialize), new object[] { Session, ImportData, dllName });
        }

        public void OpxImportLocationStopImport(string ImportGuid)
        {
            PerformRequest(nameof(OpxImportLocationStopImport), new object[] { Session, ImportGuid });
        }

        public OpOperator OpxRegisterOperator(string contactString, string cultureName, List<OpRegisterOperatorParam> args)
        {
            return PerformRequest<OpOperator>(nameof(OpxRegisterOperator), new object[] { Session, contactString, cultureName, args });
        }

        public OpTask OpxChangeTaskUsedEquipment(int idTask, List<OpLocationEquipment> equipment)
        {
            return PerformRequest<OpTask>(nameof(OpxChangeTaskUsedEquipment), new object[] { Session, idTask, equipment });
        }

        public OpFile OpxSaveTaskAttachment(Int32 idTask, OpFile file)
        {
            return PerformRequest<OpFile>(nameof(OpxSaveTaskAttachment), new object[] { Session, idTask, file });
        }

        public List<OpTaskDataLatch> OpxSaveTaskDataLatch(List<OpTaskDataLatch> taskDataLatch)
        {
            return PerformRequest<List<OpTaskDataLatch>>(nameof(OpxSaveTaskDataLatch), new object[] { Session, taskDataLatch });
        }               

        public byte[] OpxGetOperatorDatabaseFile()
        {
            // The file content travels inside the JSON reply, so large files make the reply text
            // large. Newtonsoft reads the byte[] from its Base64 string.
            return PerformRequest<byte[]>(nameof(OpxGetOperatorDatabaseFile), new object[] { Session });
        }

        public string OpxGetOperatorDatabaseFileUrl()
        {
            // Returns a string in place of the file content, read through
            // OpxGetOperatorDatabaseFileUrlResult.
            return PerformRequest<string>(nameof(OpxGetOperatorDatabaseFileUrl), new object[] { Session });
        }

        public bool OpxIsTaskAttachmentSaved(Int32 idTask, string physicalFileName, byte[] fileMd5)
        {
            // The checksum is sent as a byte array under the "fileMd5Base64" name.
            return PerformRequest<bool>(nameof(OpxIsTaskAttachmentSaved), new object[] { Session, idTask, physicalFileName, fileMd5 });
        }

        public bool OpxIsIssueAttachmentSaved(Int32 idIssue, string physicalFileName, byte[] fileMd5)
        {
            return PerformRequest<bool>(nameof(OpxIsIssueAttachmentSaved), new object[] { Session, idIssue, physicalFileName, fileMd5 });
        }
        #endregion ReaderWrapper ReaderWrapper
        #endregion

        #region Private Methods

        /// <summary>
        /// Turns one call into an HTTP POST and returns the raw reply text. It does no session
        /// status checking; PerformRequest does that around it.
        /// </summary>
        private String RestQuery(String methodName, params object[] args)
        {
            // Before the session has a Guid, PerformRequest, RestQuery and ParseResult each draw
            // their own random tag, so their log lines for one request do not share one.
            var logHash = GetHash(Session);
            try
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.RestQuery.EnterFunction, Params(logHash, nameof(RestQuery)));

                if (!MethodParameters.ContainsKey(methodName))
                {
                    MobileLogger.Log(EventID.DBCollectorWrapper.RestQuery.MethodNotSupported, Params(logHash, methodName));
                    // An unregistered name fails before any network traffic.
                    throw new ArgumentException("Missing method definition");
                }

                String[] methodParameters = MethodParameters[methodName];

                // The argument count must equal the registered name list. Names are matched to
                // arguments by position, so the order in MethodParameters must follow the order
                // each wrapper method passes its values.
                if (methodParameters.Length != (args == null ? 0 : args.Length))
                {
                    MobileLogger.Log(EventID.DBCollectorWrapper.RestQuery.InvalidParameterCount, Params(logHash, methodParameters.Length, (args == null ? "<null>" : args.Length.ToString())));
                    throw new ArgumentException("Invalid parameters count, expected: " + methodParameters.Length + ", got: " + (args == null ? "<null>" : args.Length.ToString()));
                }

                // The registered names become the JSON property names of the request body. For
                // example, Logout sends {"session":{...}}.
                Dictionary<String, Object> parameters = new Dictionary<String, Object>();

                // Index i walks the names and the arguments together. This is safe because the
                // count check above made the two lengths equal.
                for (int i = 0; i < methodParameters.Length; i++)
                {
                    // An exact type test. A boxed DateTime? with a value arrives here as a plain
                    // DateTime and is caught, but a DateTime nested inside another argument object
                    // is not handled by this loop.
                    if (args[i] != null && args[i].GetType().Equals(typeof(DateTime)))
                    {
                        // The same ticks are re-stamped as UTC without any clock conversion. A
                        // local 10:00 goes out as 10:00 UTC, so the server receives the wall-clock
                        // value the caller passed.
                        parameters[methodParameters[i].ToString()] = new DateTime(((DateTime)args[i]).Ticks, DateTimeKind.Utc);
                    }
                    else if (args[i] != null && args[i].GetType().Equals(typeof(TypeDateTimeCode)))
                    {
                        // A new TypeDateTimeCode is built rather than changing the caller's
                        // instance, so the caller's object keeps its original DateTimeKind.
                        DateTime? dateTime1 = ((TypeDateTimeCode)args[i]).DateTime1;
                        DateTime? dateTime2 = ((TypeDateTimeCode)args[i]).DateTime2;

                        if (dateTime1 != null)
                        {
                            dateTime1 = new DateTime(dateTime1.Value.Ticks, DateTimeKind.Utc);
                        }

                        if (dateTime2 != null)
                        {
                            dateTime2 = new DateTime(dateTime2.Value.Ticks, DateTimeKind.Utc);
                        }

                        parameters[methodParameters[i].ToString()] = new TypeDateTimeCode()
                        {
                            DateTime1 = dateTime1,
                            DateTime2 = dateTime2,
                            Mode = ((TypeDateTimeCode)args[i]).Mode
                        };
                    }
                    else
                    {
                        // Everything else, including the SESSION object and ColumnInfo arrays,
                        // goes into the body unchanged. The serializer and its converters shape it
                        // later.
                        parameters[methodParameters[i].ToString()] = args[i];
                    }
                }

                // The same variable holds the request body first and then the reply text.
                String json = null;

                try
                {
                    // Serialization failures are wrapped so that the caller sees an
                    // InvalidOperationException with the original as inner exception.
                    json = JsonSerializer.Serialize(parameters);
                }
                catch (Exception ex)
                {
                    MobileLogger.Log(EventID.DBCollectorWrapper.RestQuery.Exception, ex, Params(logHash));
                    throw new InvalidOperationException("Failed to serialize object to json", ex);
                }

                try
                {
                    // A new handler and client are created and disposed for every call. Nothing
                    // such as headers or the timeout carries over from one request to the next.
                    using (var handler = new HttpClientHandler())
                    using (var httpClient = new HttpClient(handler))
                    {
                        // The header is only set when credentials were supplied to
                        // CreateConnection. Otherwise the request goes out without Authorization.
                        var authenticationHeader = GetAuthenticationHeader();

                        // Each request gets a new client with a 60 second limit. A slower reply
                        // ends the wait with an exception, which is logged and rethrown.
                        httpClient.Timeout = new TimeSpan(0, 0, DefaultTimeout);
                        if (authenticationHeader != null)
                        {
                            httpClient.DefaultRequestHeaders.Authorization = authenticationHeader;
                        }

                        // The URL is the address, then the optional prefix, then the method name.
                        // Address "srv", prefix "general" and method "Login" give
                        // "srv/general/Login"; a blank prefix gives "srv/Login".
                        using (HttpContent stringContent = new StringContent(json, Encoding.UTF8, "application/json"))
                        using (HttpResponseMessage response = httpClient.PostAsync($"{WebServiceAddress}/{(string.IsNullOrWhiteSpace(WebServicePrefix) ? string.Empty : $"{WebServicePrefix}/")}{methodName}", stringContent).Result)
                        using (HttpContent responseContent = response.Content)
                        {
                            // The body is read whatever the HTTP status is, and errors are
                            // expected inside the session part of the reply.
                            json = responseContent.ReadAsStringAsync().Result;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MobileLogger.Log(EventID.DBCollectorWrapper.RestQuery.Exception, ex, Params(logHash));
                    // Rethrown after logging. The outer catch logs the same exception again before
                    // it reaches PerformRequest.
                    throw ex;
                }

                // After a successful post this holds the reply body text, not the request JSON.
                return json;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.RestQuery.Exception, ex, Params(logHash));
                throw ex;
            }
            finally
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.RestQuery.ExitFunction, Params(logHash, nameof(RestQuery)));
            }
        }

        /// <summary>
        /// For calls without a result. The reply is parsed as Object only to pick up a session, and
        /// the parsed value is dropped.
        /// </summary>
        private void PerformRequest(string methodName, params object[] args)
        {
            var logHash = GetHash(Session);
            try
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.PerformRequest.EnterFunction, Params(logHash, "PerformRequest"));

                // Starts null. Unless the reply carries a session, nothing replaces Session.
                SESSION tempSession = null;
                var timeLast = DateTime.Now;

                // Reconnects first if an earlier reply left the session in a non-OK state.
                ValidateConnectionState(args);
                _ = DateTime.Now - timeLast;

                timeLast = DateTime.Now;
                // ValidateConnectionState has already swapped a stale session in args, so the
                // request body carries the current one.
                String json = RestQuery(methodName, args);
                _ = DateTime.Now - timeLast;

                timeLast = DateTime.Now;
                ParseResult<Object>(methodName, json, ref tempSession);
                _ = DateTime.Now - timeLast;

                // The session is replaced only when the reply carried one, so a reply without a
                // session keeps the current Session.
                if (tempSession != null)
                {
                    Session = tempSession;
                }
                return;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.PerformRequest.Exception, Params(logHash, ex.ToString()));
                // The finally block still runs CheckSessionState. If that throws, its exception
                // replaces this one for the caller.
                throw ex;
            }
            finally
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.PerformRequest.ExitFunction, Params(logHash, "PerformRequest"));
                // Runs after both success and failure and raises any error status the server put
                // into the session.
                CheckSessionState(Session);
            }
        }

        /// <summary>
        /// The same flow as the void overload, but it returns the parsed result as T.
        /// </summary>
        private T PerformRequest<T>(string methodName, params object[] args)
        {
            var logHash = GetHash(Session);
            try
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.PerformRequestT.EnterFunction, Params(logHash, nameof(PerformRequest)));

                SESSION tempSession = null;

                // Runs before the timing block, so the time spent on a reconnect does not count
                // against the 10000 ms threshold.
                ValidateConnectionState(args);

                // A warning event is logged when the call takes longer than 10000 ms.
                using (var ts = new TraceExecutionTime($"Method name: {nameof(PerformRequest)}", logHash, 10000, EventID.DBCollectorWrapper.PerformRequestT.ExecutionExceeded))
                {
                    String json = RestQuery(methodName, args);
                    ts.Add("After RestQuery");

                    T output = ParseResult<T>(methodName, json, ref tempSession);
                    ts.Add("After ParseResult");

                    if (tempSession != null)
                    {
                        Session = tempSession;
                    }

                    // A null result is returned as default(T).
                    return output == null ? default(T) : output;
                }
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.PerformRequestT.Exception, Params(logHash, ex.ToString()));
                throw ex;
            }
            finally
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.PerformRequestT.ExitFunction, Params(logHash, nameof(PerformRequest)));
                // With no CreateConnection done, Session is null and this throws
                // ArgumentNullException. That exception replaces whatever the try block raised.
                CheckSessionState(Session);
            }
        }

        /// <summary>
        /// Adds two inputs. arrayItemType gives per-position types for an object[] result, and
        /// returnJson returns the whole reply as a JObject.
        /// </summary>
        private T PerformRequest<T>(string methodName, Type[] arrayItemType, bool returnJson = false, params object[] args)
        {
            var logHash = GetHash(Session);
            // This overload warns above 1000 ms and passes per-element result types on to
            // ParseResult.
            using (var ts = new TraceExecutionTime($"Method name: {nameof(PerformRequest)}", logHash, 1000, EventID.DBCollectorWrapper.PerformRequestT.ExecutionExceeded))
            {
                try
                {
                    MobileLogger.Log(EventID.DBCollectorWrapper.PerformRequestT.EnterFunction, Params(logHash, nameof(PerformRequest)));

                    SESSION tempSession = null;

                    ValidateConnectionState(args);

                    String json = RestQuery(methodName, args);
                    ts.Add("After RestQuery");

                    // Parsing runs even when returnJson is set, so the session in the reply is
                    // still picked up and stored.
                    T output = ParseResult<T>(methodName, json, arrayItemType, ref tempSession);
                    if (returnJson && !String.IsNullOrEmpty(json))
                    {
                        var rawJson = JsonSerializer.Deserialize(json);
                        // The raw reply is kept only when T is JObject; any other T gives
                        // default(T) when returnJson is set. JObject.Parse throws when the reply
                        // text is not a JSON object.
                        output = rawJson is T ? (T)rawJson : default(T);
                    }
                    ts.Add("After ParseResult");

                    if (tempSession != null)
                    {
                        Session = tempSession;
                    }

                    return output == null ? default(T) : output;
                }
                catch (Exception ex)
                {
                    MobileLogger.Log(EventID.DBCollectorWrapper.PerformRequestT.Exception, Params(logHash, ex.ToString()));
                    throw ex;
                }
                finally
                {
                    MobileLogger.Log(EventID.DBCollectorWrapper.PerformRequestT.ExitFunction, Params(logHash, nameof(PerformRequest)));
                    CheckSessionState(Session);
                }
            }
        }

        /// <summary>
        /// Typed front end to the object-returning ParseResult with no item types. It logs and
        /// rethrows any failure.
        /// </summary>
        private T ParseResult<T>(string methodName, String json, ref SESSION session)
        {
            var logHash = GetHash(Session);
            try
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResultT.EnterFunction, Params(logHash, nameof(ParseResult)));
                var rc = ParseResult(methodName, json, typeof(T), null, ref session);
                // A result that is not of type T also yields default(T) instead of a cast
                // exception.
                return rc is T ? (T)rc : default(T);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResultT.Exception, Params(logHash, ex.ToString()));
                throw ex;
            }
            finally
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResultT.ExitFunction, Params(logHash, nameof(ParseResult)));
            }
        }

        /// <summary>
        /// Same as the overload above, but it passes the caller's per-position types on to
        /// ParseResult.
        /// </summary>
        private T ParseResult<T>(string methodName, String json, Type[] arrayItemType, ref SESSION session)
        {
            var logHash = GetHash(Session);
            try
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResultT.EnterFunction, Params(logHash, nameof(ParseResult)));
                var rc = ParseResult(methodName, json, typeof(T), arrayItemType, ref session);
                return rc is T ? (T)rc : default(T);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResultT.Exception, Params(logHash, ex.ToString()));
                throw ex;
            }
            finally
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResultT.ExitFunction, Params(logHash, nameof(ParseResult)));
            }
        }

        /// <summary>
        /// Core parser. It reads the reply text into MethodResult, hands back a session through the
        /// ref argument, and post-processes object[] results.
        /// </summary>
        private Object ParseResult(string methodName, String json, Type returnType, Type[] arrayItemType, ref SESSION session)
        {
            var logHash = GetHash(Session);
            try
            {
                object output = null;
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResult.EnterFunction, Params(logHash, nameof(ParseResult)));

                // An empty body or a bare "{}" gives null, which PerformRequest turns into
                // default(T): null, 0 or false.
                if (String.IsNullOrEmpty(json) || json.Equals(EmptyJson))
                {
                    // The empty case is logged under the ThrowErrorCodeException event, but
                    // nothing is thrown.
                    MobileLogger.Log(EventID.DBCollectorWrapper.ThrowErrorCodeException.Exception);
                    return null;
                }

                // Whatever "<Method>Result" key the server uses lands in MethodResult.Result
                // through that class's forwarding properties.
                MethodResult result = JsonSerializer.Deserialize(json, typeof(MethodResult)) as MethodResult;

                // The session is taken from the reply only when the raw text holds a quoted
                // "SESSION" key in any letter case. Otherwise the ref argument stays as passed in,
                // which is null from every PerformRequest, so the caller's current Session is
                // kept.
                if (json.ToUpper().Contains("\"SESSION\""))
                {
                    // If deserialization gives no MethodResult, this sets the ref session to null.
                    // PerformRequest stores only non-null sessions, so Session is then kept.
                    session = result?.session;
                }
                if (returnType == typeof(SESSION))
                {
                    // For login-style calls the session itself is the result. It is also handed
                    // back through the ref argument, so PerformRequest stores it as the new
                    // Session.
                    output = session = result?.session;
                }
                else
                {
                    output = result?.Result;
                    if (arrayItemType == null)
                    {
                        // With no item types given, this builds an all-null type array, one slot
                        // per element of an object[] result or a single slot otherwise. For
                        // example, a three-element result gives Type[3] { null, null, null }, so
                        // ParseArrayOfObject can index it without a bounds check.
                        int count = 1;
                        // Only an exact object[] counts here. A typed array such as OpTask[] keeps
                        // the count at 1.
                        if (output != null && output.GetType() == typeof(object[]))
                        {
                            count = (output as object[]).Length;
                        }
                        arrayItemType = new Type[count];
                        for (int i = 0; i < count; i++)
                            arrayItemType[i] = null;
                    }
                    // Only a plain object[] result is post-processed. Typed arrays and lists come
                    // back as the serializer produced them.
                    if (output != null && output.GetType().IsArray && output.GetType() == typeof(object[]) && arrayItemType != null)
                    {
                        //Parse Array of ViewColumnData by getting the type of the viewcolumn
                        output = ParseArrayOfObject(output as object[], arrayItemType);
                    }
                }
                return output;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResult.Exception, Params(logHash, ex.ToString()));
                throw ex;
            }
            finally
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResult.ExitFunction, Params(logHash, nameof(ParseResult)));
            }
        }


        /// <summary>
        /// For each element in the array, get the type and assign it to the element in the returnTypeArray
        /// </summary>
        /// <param name="jsonArray"></param>
        /// <param name="returnTypeArray"></param>
        /// <returns></returns>
        public object ParseArrayOfObject(object[] jsonArray, Type[] returnTypeArray)
        {
            // Null elements and non-array elements are copied through unchanged. Each JArray
            // element is deserialized item by item into the type at the matching position of
            // returnTypeArray.
            var logHash = GetHash(Session);

            // This method is public, so a caller may pass its own type list. That list needs an
            // entry at every index that holds a JArray.
            try
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResult.EnterFunction);
                // The output array has the same length as the input.
                object[] outputArray = new object[jsonArray.Length];
                //Compute the outputArray[i] that will be composed by 1 or more objects
                //Keep track of the actual index which may differ than i
                int j = 0;
                // j rises by one per element in every branch, so j equals i on each pass and
                // returnTypeArray[j] is the type for element i. For example, {null, JArray of two
                // items, entity} with types {null, typeof(OpView), null} gives {null, object[2] of
                // OpView, entity}.
                for (int i = 0; i < jsonArray.Length; i++)
                {
                    //Check if this is null or an entity

                    if (jsonArray[i] == null)
                        outputArray[j++] = jsonArray[i];
                    else
                    {
                        JArray arr = null;
                        // Only an exact JArray is treated as a list; any other non-null value is
                        // kept as the entity already parsed.
                        if (jsonArray[i].GetType().Equals(typeof(JArray)))
                            arr = (JArray)jsonArray[i];
                        else
                        {
                            //if its not a jArray, then its an entity
                            outputArray[j++] = jsonArray[i];
                            continue;
                        }
                        // The result array for one element has as many slots as the JArray has
                        // items.
                        object[] currentType = new object[arr.Count];
                        // k counts the filled slots. The array size equals arr.Count, so every
                        // slot gets an item.
                        int k = 0;
                        //this element is an array of elements that we need to deserialize into returnTypeArray[i]
                        foreach (JToken row in arr)
                            currentType[k++] = JsonConvert.DeserializeObject(row.ToString(Formatting.None), returnTypeArray[j]);

                        // The element becomes an object[] of typed items, not a typed array or a
                        // list.
                        outputArray[j++] = currentType;
                    }
                }
                return outputArray;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResult.Exception, Params(logHash, ex.ToString()));
                throw ex;
            }
            finally
            {
                MobileLogger.Log(EventID.DBCollectorWrapper.ParseResult.ExitFunction);
            }
        }

        /// <summary>
        /// Called in the finally block of every PerformRequest overload, at the end of both
        /// CreateConnection overloads, and by ValidateConnectionState when a reconnect fails.
        /// </summary>
        private void CheckSessionState(SESSION session)
        {
            var logHash = GetHash(Session);
            MobileLogger.Log(EventID.DBCollectorWrapper.CheckSessionState.EnterFunction, Params(logHash, nameof(CheckSessionState)));

            // A null session is rejected here, and every PerformRequest runs this check in its
            // finally block, so Session must not be null once a request is made.
            if (session == null)
            {
                throw new ArgumentNullException("Session is null");
            }

            // A status value outside the declared members matches no case below and passes like
            // OK.
            var status = session.Status;
            var error = session.Error;

            // Status and error are kept, so ValidateConnectionState sees the non-OK status on the
            // next call and reconnects.

            // Any status other than OK ends in an exception, so a method returning normally means
            // the session was OK after the call.
            switch (status)
            {
                case SESSION_STATUS.SESSION_ALREADY_STARTED:
                    // A null Error gives a null message here, and the base Exception then supplies
                    // its default text.
                    throw new SessionAlreadyStartedException(error?.Msg);

                case SESSION_STATUS.LOGIN_NOT_VALID:
                    throw new LoginNotValidException(error?.Msg);

                case SESSION_STATUS.SESSION_NOT_VALID:
                    throw new SessionNotValidException(error?.Msg);

                case SESSION_STATUS.PWD_VALIDATION_FAILED:
                    throw new PwdValidationFailedException(error?.Msg);

                case SESSION_STATUS.ERROR:
                    {
                        // ERROR goes through the code mapping, which throws in every case, so the
                        // break is not reached.
                        ThrowErrorCodeException(error);
                        break;
                    }
                case SESSION_STATUS.OK:
                    break;
            }

            MobileLogger.Log(EventID.DBCollectorWrapper.CheckSessionState.ExitFunction, Params(logHash, nameof(CheckSessionState)));
        }

        #region Exceptions

        /// <summary>
        /// Turns the error object of an ERROR session into an exception type. It never returns
        /// normally: it either throws itself or calls the overload below, which throws.
        /// </summary>
        private void ThrowErrorCodeException(SESSION_ERROR sessionError)
        {
            var logHash = GetHash(Session);
            MobileLogger.Log(EventID.DBCollectorWrapper.ThrowErrorCodeException.EnterFunction, Params(logHash, nameof(ThrowErrorCodeException)));

            ERROR_CODE errorCode = ERROR_CODE.ExceptionOccurred;
            // When the server sends no message, "Unknown error" becomes the exception text.
            var msg = sessionError == null || sessionError.Msg == null ? "Unknown error" : sessionError.Msg;
            
            // A missing error, a null code, or a code that is neither an Int32, an ERROR_CODE nor
            // a name or number Enum.TryParse accepts ends as UnknownErrorCodeException.
            if (sessionError == null || sessionError.Code == null || !(sessionError.Code is Int32 || sessionError.Code is ERROR_CODE || Enum.TryParse(sessionError.Code.ToString(), out errorCode)))
            {
                throw new UnknownErrorCodeException(msg);
            }

            MobileLogger.Log(EventID.DBCollectorWrapper.ThrowErrorCodeException.ExitFunction, Params(logHash, nameof(ThrowErrorCodeException)));
            // Newtonsoft reads a JSON integer into an object property as Int64. A numeric code 10
            // therefore reaches Enum.TryParse as "10" and maps to ServerNotFound. A value with no
            // member, such as 42, also parses, and it ends in the default branch below.
            ThrowErrorCodeException(errorCode, msg);
        }

        /// <summary>
        /// Every case of the switch throws. The twelve declared codes get their own exception
        /// types, and any other value falls to the default branch.
        /// </summary>
        private void ThrowErrorCodeException(ERROR_CODE errorCode, String msg)
        {
            var logHash = GetHash(Session);
            MobileLogger.Log(EventID.DBCollectorWrapper.ThrowErrorCodeException.EnterFunction, Params(logHash, nameof(ThrowErrorCodeException)));

            // Each server error code maps to its own exception type so callers can catch a
            // specific failure. Codes outside this list become UnknownErrorCodeException.
            switch (errorCode)
            {
                case ERROR_CODE.SqlError:
                    throw new SqlErrorException(msg);
                case ERROR_CODE.AccountBlocked:
                    throw new AccountBlockedException(msg);
                case ERROR_CODE.InvalidAccountNameOrPassword:
                    throw new InvalidAccountNameOrPasswordException(msg);
                case ERROR_CODE.AccountLoginPermissionDenied:
                    throw new AccountLoginPermissionDeniedException(msg);
                case ERROR_CODE.MissingParameters:
                    throw new MissingParametersException(msg);
                case ERROR_CODE.ExceptionOccurred:
                    throw new ExceptionOccurredException(msg);
                case ERROR_CODE.InsufficientPermissions:
                    throw new InsufficientPermissionsException(msg);
                case ERROR_CODE.UnknownComponent:
                    throw new UnknownComponentException(msg);
                case ERROR_CODE.InitializationError:
                    throw new InitializationErrorException(msg);
                case ERROR_CODE.IdsNotMapped:
                    throw new IdsNotMappedException(msg);
                case ERROR_CODE.ServerNotFound:
                    throw new ServerNotFoundException(msg);
                case ERROR_CODE.MSMQParamsNotFound:
                    throw new MSMQParamsNotFoundException(msg);
                default:
                    MobileLogger.Log(EventID.DBCollectorWrapper.ThrowErrorCodeException.ExitFunction, Params(logHash, nameof(ThrowErrorCodeException)));
                    throw new UnknownErrorCodeException(msg);
            }
        }

        #endregion Exceptions

        /// <summary>
        /// Called before every request with that request's argument array, which it may change in
        /// place.
        /// </summary>
        private void ValidateConnectionState(object[] args)
        {
            String errorMsg;
            // Remembered so the loop below can find the stale session by reference after a
            // reconnect.
            SESSION before = Session;
            // Reconnection is attempted only after a successful connect and only when the stored
            // status is not OK. CreateConnection first sets IsWebServiceConnected to false, so the
            // requests it makes do not re-enter this reconnect. If reconnecting fails, the stored
            // session error is raised.
            if (IsWebServiceConnected && Session != null && Session.Status != SESSION_STATUS.OK && !CreateConnection(WebServiceAddress, WebServiceLogin, WebServicePassword, WebServiceDistributorFilter, out errorMsg, Module, Culture, WebServiceConnectionParams))
            {
                // Reports the Session left by the failed attempt. If that session is OK, nothing
                // is thrown here and the request goes ahead.
                CheckSessionState(Session);
            }
            // The call's arguments were made with the session that was just renewed; it is sent
            // with the new one.
            for (int i = 0; args != null && Session != before && i < args.Length; i++)
            {
                // A reference comparison. Only the exact old SESSION object is replaced; a
                // different SESSION with the same Guid is left alone. For example, {oldSession,
                // 42} becomes {newSession, 42}.
                if (args[i] == before)
                {
                    args[i] = Session;
                }
            }
        }

        /// <summary>
        /// Only gathers the log arguments into an array for MobileLogger.Log.
        /// </summary>
        private Object[] Params(params Object[] args)
        {
            return args;
        }

        private AuthenticationHeaderValue GetAuthenticationHeader()
        {
            if (!string.IsNullOrEmpty(WebServiceCredentials))
            {
                // The credential string is Base64-encoded exactly as given, so it should already
                // be in "user:password" form. For example, "a:b" is sent as "Basic YTpi".
                return new AuthenticationHeaderValue(DefaultAuthenticationMethodName, Convert.ToBase64String(Encoding.UTF8.GetBytes(WebServiceCredentials)));
            }

            return null;
        }

        private string GetHash(SESSION session)
        {
            // Only the first dash-separated part of the session Guid is used as a log tag, e.g.
            // "3f2a9c10-..." gives "3f2a9c10". With no session, a fresh random Guid is used, so
            // all lines of one call share a tag.
            return (session == null || string.IsNullOrWhiteSpace(session.Guid) ? Guid.NewGuid().ToString() : session.Guid).Split('-').First();
        }

        /// <summary>
        /// Initialize Serilizer to optimize the first Serilizer
        /// this helps avoids the extra time from the first Serilizer
        /// </summary>
        public void InitializeSerializer()
        {
            #region Methods time

            //Method 1
            DateTime method1Start = DateTime.Now;

            // Warm-up is independent of the connection and only serializes local objects, so it
            // can run before CreateConnection.
            string ilHash = GetHash(null);
            MobileLogger.Log(EventID.DBCollectorWrapper.InitializeSerializer.EnterFunction, Params(ilHash, nameof(InitializeSerializer)));

            //For each of the Op Object we need to preapre the serilizer

            //Method 2
            DateTime method2Start = DateTime.Now;

            // One default instance of each listed type. Serializing each once makes Newtonsoft
            // build and cache the contract for that type, so the first real request does not pay
            // that cost.
            List<Object> ListObject = new List<object>();
            ListObject.Add(new OpActivity());
            ListObject.Add(new OpDataFormatGroup());
            ListObject.Add(new OpDataFormatGroupDetails());
            ListObject.Add(new OpOperator());
            ListObject.Add(new OpOperatorActivity());
            ListObject.Add(new OpOperatorData());
            ListObject.Add(new OpOperatorRole());
            ListObject.Add(new OpView());
            ListObject.Add(new OpViewColumn());
            ListObject.Add(new OpViewColumnData());
            ListObject.Add(new OpDataList<OpViewColumnData>());
            ListObject.Add(new OpViewColumnSource());
            ListObject.Add(new OpViewColumnType());
            ListObject.Add(new OpViewData());
            // SESSION is included because every request body except the two registered without a
            // session carries one.
            ListObject.Add(new SESSION());

            DateTime method2End = DateTime.Now;

            //Method 3
            DateTime method3Start = DateTime.Now;

            // A failure on one sample does not stop the rest.
            for (int i = 0; i < ListObject.Count; i++)
            {
                try
                {
                    // The output text is discarded. Only the side effect of building the contracts
                    // matters.
                    JsonSerializer.Serialize(ListObject[i]);
                }
                catch (Exception ex)
                {
                    MobileLogger.Log(EventID.DBCollectorWrapper.InitializeSerializer.Exception, Params(ilHash, ex.ToString()));
                }
            }

            // method1 spans the whole warm-up, method2 only the creation of the instances, and
            // method3 only the serializing. All three are logged in seconds.
            DateTime method3End = DateTime.Now;

            //Method 1
            DateTime method1End = DateTime.Now;

            //write log
            MobileLogger.Log(
                EventID.DBCollectorWrapper.InitializeSerializer.ExitFunction,
                Params(ilHash,
                nameof(InitializeSerializer),
                (method1End - method1Start).TotalSeconds,
                (method2End - method2Start).TotalSeconds,
                (method3End - method3Start).TotalSeconds
                )
            );

            #endregion
        }

        #endregion Private Methods

        #region Internal Classes

        /// <summary>
        /// Column selection and sort order for the paged filter calls; the values are set only
        /// through the constructor, except Filter and BaseObjectValueFill.
        /// </summary>
        public class ColumnInfo
        {
            /// <summary>
            /// How to sort the column
            /// </summary>
            public SortType SortType { get; private set; }

            /// <summary>
            /// Column identifier
            /// </summary>
            public Int64 IdDataType { get; private set; }

            /// <summary>
            /// Group level
            /// </summary>
            public int? GroupLevel { get; private set; }

            /// <summary>
            /// Not set by the constructor, so it stays null unless a caller assigns it.
            /// </summary>
            public string[] Filter { get; set; }

            public string Name { get; private set; }
            /// <summary>
            /// Defaults to false. A caller sets it after construction, as with Filter.
            /// </summary>
            public bool BaseObjectValueFill { get; set; }

            /// <summary>
            /// GroupLevel and name are optional. For example, new ColumnInfo(7, SortType.Desc, 1)
            /// gives GroupLevel 1, SortType Desc and Name "7".
            /// </summary>
            public ColumnInfo(long IdDataType, SortType SortType, int? GroupLevel = null, string name = null)
            {
                this.GroupLevel = GroupLevel;
                this.IdDataType = IdDataType;
                this.SortType = SortType;
                // When no name is given, the column name is the data type id as text, e.g. 42
                // gives "42".
                this.Name = String.IsNullOrEmpty(name) ? IdDataType.ToString() : name;
            }
        }

        /// <summary>
        /// The members have the numbers 0, 1 and 2, and the aliases share them. The serializer here
        /// has no string enum converter, so values travel as these numbers, and a column with None
        /// (0) has its SortType field left out because default values are ignored.
        /// </summary>
        public enum SortType
        {
            None,
            Asc,
            Desc,
            // Other names the callers use for the same three wire values.
            NoSort = None,
            Ascending = Asc,
            Descending = Desc,
            ASC = Asc,
            DESC = Desc
        }

        /// <summary>
        /// One series of values for a single data type of a location, meter or device, as returned
        /// by OpxMeasurementFilter.
        /// </summary>
        public class MeasureCollection
        {
            /// <summary>
            /// Measures is a property while the other members are public fields. Newtonsoft reads
            /// and writes both.
            /// </summary>
            public List<Measure> Measures { get; set; }
            /// <summary>
            /// The three ids are nullable, so a series may carry any of them. IdDataType and
            /// IndexNbr are plain values that default to 0.
            /// </summary>
            public long? SerialNbr;
            public long? IdMeter;
            public long? IdLocation;
            public long IdDataType;
            public int IndexNbr;
        }

        /// <summary>
        /// The parameterless constructor lets the deserializer create the object. Time is read
        /// through DataTimeConvert, which keeps the clock time and drops any offset.
        /// </summary>
        public class Measure
        {
            public DateTime Time;
            /// <summary>
            /// Typed as Object, so Newtonsoft fills it with a primitive value or a JToken,
            /// depending on the JSON.
            /// </summary>
            public Object Value;
            public Measure() { }

            public Measure(DateTime Time, Object Value)
            {
                this.Time = Time;
                this.Value = Value;
            }
        }


        /// <summary>
        /// Session information
        /// </summary>
        public class SESSION
        {
            /// <summary>
            /// Session identifier
            /// </summary>
            public string Guid { get; set; }

            /// <summary>
            /// Date of session creation
            /// </summary>
            public DateTime Time { get; set; }

            /// <summary>
            /// Address encoded into string
            /// </summary>
            public string LorrotecWcfAddress { get; set; }

            /// <summary>
            /// Information about session status
            /// </summary>
            public SESSION_STATUS Status { get; set; }

            /// <summary>
            /// Error informationif session status is not OK
            /// </summary>
            public SESSION_ERROR Error { get; set; }
        }

        /// <summary>
        /// Contain session errors
        /// </summary>
        public class SESSION_ERROR
        {
            /// <summary>
            /// Error code
            /// </summary>
            public object Code { get; set; }

            /// <summary>
            /// Error message
            /// </summary>
            public String Msg { get; set; }
        }

        /// <summary>
        /// OK is the first member, so a SESSION built without a status counts as OK.
        /// </summary>
        public enum SESSION_STATUS
        {
            OK,
            SESSION_ALREADY_STARTED,
            LOGIN_NOT_VALID,
            SESSION_NOT_VALID,
            PWD_VALIDATION_FAILED,
            /// <summary>
            /// Only ERROR goes on to the error-code mapping. Each other non-OK member maps directly
            /// to one exception in CheckSessionState.
            /// </summary>
            ERROR
        }

        /// <summary>
        /// Numeric codes follow declaration order from 0: SqlError is 0, ServerNotFound is 10 and
        /// MSMQParamsNotFound is 11.
        /// </summary>
        internal enum ERROR_CODE
        {
            SqlError = 0, // Error message: Message from sql server
            AccountBlocked, // Error message: Your account is blocked
            InvalidAccountNameOrPassword, // Error message: Invalid account name or password
            AccountLoginPermissionDenied, // Error message: Account login permission denied
            MissingParameters, // Error message: Missing parameters
            ExceptionOccurred, // Error message: Exception occured
            InsufficientPermissions, // Error message: Insufficient permissions
            UnknownComponent, // Error message: Unknown component
            InitializationError, // Error message: Initialization error
            IdsNotMapped, // Error message: IDs not mapped
            ServerNotFound, // Error message: Server not found
            MSMQParamsNotFound // When collection does not contain params for action server
        }

        /// <summary>
        /// Raised by CheckSessionState for SESSION_ALREADY_STARTED. Like the other exception types
        /// below, it carries only the server's message and adds no fields.
        /// </summary>
        public class SessionAlreadyStartedException : Exception
        {
            public SessionAlreadyStartedException() : base() { }

            public SessionAlreadyStartedException(string msg) : base(msg) { }
        }

        /// <summary>
        /// Raised for LOGIN_NOT_VALID with the message from the session error.
        /// </summary>
        public class LoginNotValidException : Exception
        {
            public LoginNotValidException() : base() { }

            public LoginNotValidException(string msg) : base(msg) { }
        }

        /// <summary>
        /// Raised for SESSION_NOT_VALID. The stored session keeps that status, so the next call
        /// tries to reconnect.
        /// </summary>
        public class SessionNotValidException : Exception
        {
            public SessionNotValidException() : base() { }

            public SessionNotValidException(string msg) : base(msg) { }
        }

        /// <summary>
        /// Raised for PWD_VALIDATION_FAILED with the server's message.
        /// </summary>
        public class PwdValidationFailedException : Exception
        {
            public PwdValidationFailedException() : base() { }

            public PwdValidationFailedException(string msg) : base(msg) { }
        }

        /// <summary>
        /// Raised when the error object or its code is missing or unreadable, and for code values
        /// that have no ERROR_CODE member.
        /// </summary>
        public class UnknownErrorCodeException : Exception
        {
            public UnknownErrorCodeException() : base() { }

            public UnknownErrorCodeException(string msg) : base(msg) { }
        }

        /// <summary>
        /// Raised for error code 0, SqlError.
        /// </summary>
        public class SqlErrorException : Exception
        {
            public SqlErrorException() : base() { }

            public SqlErrorException(string msg) : base(msg) { }
        }

        /// <summary>
        /// Raised for error code 1, AccountBlocked.
        /// </summary>
        public class AccountBlockedException : Exception
        {
            public AccountBlockedException() : base() { }

            public AccountBlockedException(string msg) : base(msg) { }
        }

        public class InvalidAccountNameOrPasswordException : Exception
        {
            public InvalidAccountNameOrPasswordException() : base() { }

            public InvalidAccountNameOrPasswordException(string msg) : base(msg) { }
        }

        public class AccountLoginPermissionDeniedException : Exception
        {
            public AccountLoginPermissionDeniedException() : base() { }

            public AccountLoginPermissionDeniedException(string msg) : base(msg) { }
        }

        public class MissingParametersException : Exception
        {
            public MissingParametersException() : base() { }

            public MissingParametersException(string msg) : base(msg) { }
        }

        public class ExceptionOccurredException : Exception
        {
            public ExceptionOccurredException() : base() { }

            public ExceptionOccurredException(string msg) : base(msg) { }
        }

        public class InsufficientPermissionsException : Exception
        {
            public InsufficientPermissionsException() : base() { }

            public InsufficientPermissionsException(string msg) : base(msg) { }
        }

        public class UnknownComponentException : Exception
        {
            public UnknownComponentException() : base() { }

            public UnknownComponentException(string msg) : base(msg) { }
        }

        public class InitializationErrorException : Exception
        {
            public InitializationErrorException() : base() { }

            public InitializationErrorException(string msg) : base(msg) { }
        }

        public class IdsNotMappedException : Exception
        {
            public IdsNotMappedException() : base() { }

            public IdsNotMappedException(string msg) : base(msg) { }
        }

        /// <summary>
        /// Raised for error code 10, ServerNotFound.
        /// </summary>
        public class ServerNotFoundException : Exception
        {
            public ServerNotFoundException() : base() { }

            public ServerNotFoundException(string msg) : base(msg) { }
        }

        /// <summary>
        /// Raised for error code 11, MSMQParamsNotFound, the last declared code.
        /// </summary>
        public class MSMQParamsNotFoundException : Exception
        {
            public MSMQParamsNotFoundException() : base() { }

            public MSMQParamsNotFoundException(string msg) : base(msg) { }
        }
        #endregion Internal Classes

        #region Newtonsoft.JSON

        /// <summary>
        /// Reads JSON into IDictionary&lt;string, object&gt; targets, from either an object or an
        /// array of Key/Value pairs. Writing is switched off through CanWrite.
        /// </summary>
        internal class DynamicValuesConverter : JsonConverter
        {
            /// <summary>
            /// In the array branch every Value becomes text through ToString, so a pair with Key
            /// "a" and Value 5 gives "a" mapped to "5". In the object branch the serializer keeps
            /// the original value types.
            /// </summary>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                try
                { 
                    // An array of {"Key":..,"Value":..} pairs becomes a dictionary with string
                    // values, and an object becomes a dictionary directly. A duplicate key or any
                    // other failure gives null instead of an exception.
                    return (reader.TokenType == JsonToken.StartArray)
                        ? ((JArray)JToken.ReadFrom(reader)).ToDictionary(
                            el => el["Key"].ToString(),
                            el => (object)el["Value"].ToString())
                        : serializer.Deserialize<IDictionary<string, object>>(reader);
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public override bool CanConvert(Type objectType)
            {
                // This applies to any type assignable to IDictionary<string, object>.
                return typeof(IDictionary<string, object>).GetTypeInfo().IsAssignableFrom(objectType.GetTypeInfo());
            }

            /// <summary>
            /// The converter is never used for writing, so WriteJson is not reached.
            /// </summary>
            public override bool CanWrite => false;
        }

        /// <summary>
        /// Json convert for datetime
        /// </summary>
        internal class DataTimeConvert : JsonConverter
        {
            /// <summary>
            /// Matches only when the target type is exactly DateTime.
            /// </summary>
            public override Boolean CanConvert(Type objectType)
            {
                if (objectType == typeof(DateTime))
                {
                    return true;
                }

                return false;
            }

            public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
            {
                // Only date tokens are accepted. Because the serializer parses dates as
                // DateTimeOffset, the first branch is the usual path.
                if (reader.TokenType != JsonToken.Date)
                    throw new Exception(String.Format("Unexpected token parsing date. Expected Integer, got {0}.", reader.TokenType));

                Type tokenType = reader.ValueType;


                if (tokenType == typeof(DateTimeOffset))
                {
                    // The clock time is kept and the offset dropped, so 10:00+02:00 is read as
                    // 10:00 with an unspecified kind.
                    return new DateTime(((DateTimeOffset)reader.Value).Ticks);
                }
                else if (tokenType == typeof(DateTime))
                {
                    // A value that is already a DateTime is returned unchanged, with whatever Kind
                    // the reader gave it.
                    return (DateTime)reader.Value;
                }
                else
                {
                    // Any other value type gives default(DateTime), which is DateTime.MinValue.
                    return default(DateTime);
                }
            }

            public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
            {
                // The unboxing cast is safe because CanConvert matches only DateTime, so only
                // DateTime values reach this method.
                DateTime dt = (DateTime)value;
                // DateTime.MinValue is written as JSON null, so an unset date reaches the server
                // as null.
                if (dt == DateTime.MinValue)
                {
                    writer.WriteNull();
                }
                else
                {
                    // The ticks are re-stamped as UTC without conversion, matching how RestQuery
                    // prepares request dates.
                    DateTime utc = new DateTime(dt.Ticks, DateTimeKind.Utc);

                    // Written in the Microsoft date form chosen by the serializer settings.
                    // Re-stamping a value that is already marked UTC, as RestQuery's values are,
                    // leaves its ticks unchanged.
                    writer.WriteValue(utc);
                }
            }

            /// <summary>
            /// Both directions are enabled for dates, unlike the dictionary and dashboard
            /// converters, which only read.
            /// </summary>
            public override Boolean CanWrite
            {
                get
                {
                    return true;
                }
            }

            public override Boolean CanRead
            {
                get
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Subclasses choose the concrete type from the JSON content, and writing is not supported.
        /// </summary>
        public abstract class CustomJsonConverter<T> : JsonConverter
        {
            /// <summary>
            /// Receives the whole JSON object, so a subclass can pick the concrete type from any
            /// field. It returns an empty instance, which ReadJson then fills.
            /// </summary>
            protected abstract T Create(Type objectType, JObject jsonObject);

            /// <summary>
            /// Matches T and every type assignable to it, so a target declared as OpTileControl is
            /// handled too.
            /// </summary>
            public override bool CanConvert(Type objectType)
            {
                return typeof(T).GetTypeInfo().IsAssignableFrom(objectType.GetTypeInfo());
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // The object is loaded whole so that Create can inspect it before the fields are
                // filled.
                JObject jsonObject = JObject.Load(reader);
                T target = Create(objectType, jsonObject);
                // Populate fills the instance chosen by Create, so the concrete subtype keeps the
                // JSON fields.
                serializer.Populate(jsonObject.CreateReader(), target);
                return target;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Dashboard control conver implementation
        /// </summary>
        public class OpDashboardControlConverter : CustomJsonConverter<OpDashboardControl>
        {
            protected override OpDashboardControl Create(Type objectType, JObject jsonObject)
            {
                // The reply must carry a "__type" field on each dashboard control; without it this
                // line throws. Only the tile type is matched, and every other name becomes a plain
                // OpDashboardControl.
                String jsonTypeString = jsonObject["__type"].ToString();

                // jsonObject["__type"] is a JToken whose ToString gives the string value without
                // quotes, so it compares directly with the case label.
                switch (jsonTypeString)
                {
                    case "OpTileControl:#LORROTEC.Suite.UI.Business.Objects.Custom":
                        return new OpTileControl();
                    // Matching is on the exact type string, including the namespace part after
                    // '#'.
                    default:
                        return new OpDashboardControl();
                }
            }
        }

        /// <summary>
        /// Wraps one configured JsonSerializer. Each wrapper instance creates it once and reuses it
        /// for every call.
        /// </summary>
        internal class NewtonsoftJsonSerializer
        {
            /// <summary>
            /// ReferenceLoopHandling.Ignore skips a reference that loops back to an object already
            /// being written instead of failing. TypeNameHandling.None writes no type names, so
            /// replies are typed only by the target type and the converters.
            /// </summary>
            private readonly JsonSerializer serializer;

            public NewtonsoftJsonSerializer()
            {
                // Null and default values are left out of the output, so arguments such as 0,
                // false or null are not sent at all and the server sees them as missing. Dates use
                // the "\/Date(ms)\/" form in UTC.
                serializer = new JsonSerializer()
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    TypeNameHandling = TypeNameHandling.None,
                    DefaultValueHandling = DefaultValueHandling.Ignore,
                    ObjectCreationHandling = ObjectCreationHandling.Replace,
                    PreserveReferencesHandling = PreserveReferencesHandling.None,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Full,
                    DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                    DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                    DateParseHandling = DateParseHandling.DateTimeOffset
                };
                // The converter order decides which one handles a type first; each one here covers
                // a different type.
                serializer.Converters.Add(new DataTimeConvert());
                serializer.Converters.Add(new OpDashboardControlConverter());
                serializer.Converters.Add(new DynamicValuesConverter());
            }

            /// <summary>
            /// Writes into a StringWriter and returns its text, without indentation.
            /// </summary>
            public String Serialize(Object obj)
            {
                using (var textWriter = new StringWriter())
                {
                    using (var jsonWriter = new JsonTextWriter(textWriter))
                    {
                        serializer.Serialize(jsonWriter, obj);

                        return textWriter.ToString();
                    }
                }
            }

            /// <summary>
            /// Reads with the configured settings and converters into the given type. ParseResult
            /// uses this with MethodResult for every reply.
            /// </summary>
            public Object Deserialize(String content, Type type)
            {
                using (var textReader = new StringReader(content))
                {
                    using (var jsonReader = new JsonTextReader(textReader))
                    {
                        return serializer.Deserialize(jsonReader, type);
                    }
                }
            }

            public object Deserialize(string json)
            {
                // This parses into a JObject without the configured settings or converters.
                return JObject.Parse(json);
            }
        }
        #endregion

        /// <summary>
        /// Key/value pair used in the args list of OpxRegisterOperator. It has no setters, so its
        /// values are fixed once constructed.
        /// </summary>
        [DataContract]
        [Serializable]
        public class OpRegisterOperatorParam
        {
            /// <summary>
            /// The values are set only in the constructor and are read through the getters when
            /// serialized.
            /// </summary>
            [DataMember]
            public string Key { get; }
            [DataMember]
            public object Value { get; }

            /// <summary>
            /// Both values are stored as given; null is accepted for either.
            /// </summary>
            public OpRegisterOperatorParam(string key, object value)
            {
                Key = key;
                Value = value;
            }

        }
        /// <summary>
        /// Shape of every server reply. Each "&lt;Method&gt;Result" property forwards to Result, so
        /// deserialization fills Result whichever method was called. The typed getters cast and
        /// throw if Result holds another type.
        /// </summary>
        private class MethodResult
        {
            /// <summary>
            /// The single slot behind all the *Result properties below. If a reply held several
            /// such keys, the last one read would win.
            /// </summary>
            public Object Result { get; set; }

            /// <summary>
            /// Execution result
            /// </summary>
            public SESSION LoginResult
            {
                // LoginResult reads and writes session, not Result, so a Login reply under
                // "LoginResult" lands where ParseResult looks for a session. If a reply has both a
                // LoginResult key and a session key, the one later in the text wins.
                get
                {
                    return session;
                }
                set
                {
                    session = value;
                }
            }

            /// <summary>
            /// More informations
            /// </summary>
            public SESSION session { get; set; }

            /// <summary>
            /// Execution result
            /// </summary>
            public DB_ACTION_TYPE[] GetActionTypeFilterResult
            {
                get
                {
                    return (DB_ACTION_TYPE[])Result;
                }
                // The setter's declared type decides how the JSON is read: here the array is built
                // as DB_ACTION_TYPE[]. The later rc is T test in ParseResult<T> therefore succeeds
                // for the matching wrapper.
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public DB_ACTION[] GetActionFilterResult
            {
                get
                {
                    return (DB_ACTION[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public Int64 SaveDataArchDWResult
            {
                get
                {
                    // The unboxing cast works because the setter stored an Int64. A JSON number
                    // under SaveDataArchDWResult is read as Int64 before boxing.
                    return (Int64)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public OpLocation OpxGetLocationResult
            {
                get
                {
                    return (OpLocation)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public List<OpLocation> OpxLocationFilterResult
            {
                get
                {
                    return (List<OpLocation>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public List<MeasureCollection> OpxMeasurementFilterResult
            {
                get
                {
                    return (List<MeasureCollection>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public byte[] OpxExportTaskResult
            {
                get
                {
                    return (byte[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpView> OpxGetActiveViewResult
            {
                get
                {
                    return (List<OpView>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public Int32 GetDictVersionResult
            {
                get
                {
                    // A JSON number under this key is converted to Int32 before boxing, so both
                    // this cast and the Int32 type test in ParseResult<T> match.
                    return (Int32)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public Object[] GetDictionariesResult
            {
                get
                {
                    // Declaring Object[] makes Newtonsoft keep nested JSON objects and arrays as
                    // JObject and JArray elements. ParseResult then passes the JArray elements to
                    // ParseArrayOfObject.
                    return (Object[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public Object[] GetAllowedListResult
            {
                get
                {
                    return (Object[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public List<Object> GetReferenceObjectListResult
            {
                get
                {
                    return (List<Object>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public Object[] GetContextListResult
            {
                get
                {
                    return (Object[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public Boolean ConnectionDBCheckResult
            {
                get
                {
                    return (Boolean)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public Boolean KeepAliveResult
            {
                get
                {
                    return (Boolean)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public Int64? GetObjectIdServerResult
            {
                get
                {
                    // The nullable setter accepts a JSON null and stores null in Result.
                    return (Int64?)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public Object[] GetDBCollectorPropertiesResult
            {
                get
                {
                    return (Object[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            public bool CheckIfStoredProcedureExistsResult
            {
                get
                {
                    return (bool)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public byte[] GenerateReportResult
            {
                get
                {
                    return (byte[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            public byte[] OpxExportLocationResult
            {
                get
                {
                    return (byte[])Result;
                }
                set
                {
                    Result = value;
                }
            }
            /// <summary>
            /// A reply key is matched to a property by name, falling back to a case-insensitive
            /// match. A key with no property here is skipped and leaves Result null.
            /// </summary>
            public OpLocationConfigurationProfile OpxGetLocationConfigurationProfileResult
            {
                get
                {
                    return (OpLocationConfigurationProfile)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpLocationConfigurationProfile OpxSaveLocationConfigurationProfileResult
            {
                get
                {
                    return (OpLocationConfigurationProfile)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<LORROTEC.Suite.UI.Business.Objects.CORE.OpData> OpxLatestMeasurementFilterResult
            {
                get
                {
                    return (List<LORROTEC.Suite.UI.Business.Objects.CORE.OpData>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public List<OpMeter> OpxMeterFilterResult
            {
                get
                {
                    return (List<OpMeter>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpMeter OpxGetMeterResult
            {
                get
                {
                    return (OpMeter)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpAlarmDef> OpxGetMeterAlarmDefResult
            {
                get
                {
                    return (List<OpAlarmDef>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpAlarmGroup> OpxGetMeterAlarmGroupResult
            {
                get
                {
                    return (List<OpAlarmGroup>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpMeter OpxSaveMeterResult
            {
                get
                {
                    return (OpMeter)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpHistory> OpxGetMeterHistoryResult
            {
                get
                {
                    return (List<OpHistory>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public byte[] OpxExportMeterResult
            {
                get
                {
                    return (byte[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpOperator OpxGetOperatorResult
            {
                get
                {
                    return (OpOperator)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpOperator OpxGetLoggedOperatorResult
            {
                get
                {
                    return (OpOperator)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpOperator> OpxOperatorFilterResult
            {
                get
                {
                    return (List<OpOperator>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDashboard> OpxGetOperatorDashboardTemplateResult
            {
                get
                {
                    return (List<OpDashboard>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDashboard> OpxGetOperatorDashboardConfResult
            {
                get
                {
                    return (List<OpDashboard>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDashboardControl> OpxGetOperatorDashboardDataResult
            {
                get
                {
                    return (List<OpDashboardControl>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpOperator OpxSaveOperatorResult
            {
                get
                {
                    return (OpOperator)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public object[] OpxGetOperatorSettingsResult
            {
                get
                {
                    return (object[])Result;
                }
                set
                {
                    Result = value;
                }
            }
            #region Role & Route
            public OpRole OpxGetRoleResult
            {
                get
                {
                    return (OpRole)Result;
                }
                set
                {
                    Result = value;
                }
            }
            public List<OpRole> OpxRoleFilterResult
            {
                get
                {
                    return (List<OpRole>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpRoute> OpxRouteFilterResult
            {
                get
                {
                    return (List<OpRoute>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpRoute OpxGetRouteResult
            {
                get
                {
                    return (OpRoute)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpRoute OpxSaveRouteResult
            {
                get
                {
                    return (OpRoute)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public String OpxImportRouteInitializeResult
            {
                get
                {
                    return (String)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpFile OpxExportRouteResult
            {
                get
                {
                    return (OpFile)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpFile> OpxGetRouteFileResult
            {
                get
                {
                    return (List<OpFile>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpReport> OpxReportFilterResult
            {
                get
                {
                    return (List<OpReport>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpReport OpxGetReportResult
            {
                get
                {
                    return (OpReport)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpReport OpxSaveReportResult
            {
                get
                {
                    return (OpReport)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Typed as Object, so the JSON is stored without conversion as a JObject, a JArray or
            /// a primitive. Because of the DateParseHandling setting, dates come back as
            /// DateTimeOffset.
            /// </summary>
            public Object OpxGenerateReportResult
            {
                get
                {
                    return Result;
                }
                set
                {
                    Result = value;
                }
            }
            #endregion

            public OpSimCard OpxSaveSimCardResult
            {
                get
                {
                    return (OpSimCard)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpSimCard> OpxSimCardFilterResult
            {
                get
                {
                    return (List<OpSimCard>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpSimCard OpxGetSimCardResult
            {
                get
                {
                    return (OpSimCard)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpHistory> OpxGetSimCardHistoryResult
            {
                get
                {
                    return (List<OpHistory>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public String OpxImportSimCardInitializeResult
            {
                get
                {
                    return (String)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpTask> OpxTaskFilterResult
            {
                get
                {
                    return (List<OpTask>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpTask OpxGetTaskResult
            {
                get
                {
                    return (OpTask)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpTaskStatus> OpxGetTaskStatusChangeListResult
            {
                get
                {
                    return (List<OpTaskStatus>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpTask[] OpxChangeTaskStatusResult
            {
                get
                {
                    return (OpTask[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpHistory> OpxGetTaskHistoryResult
            {
                get
                {
                    return (List<OpHistory>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpTask OpxSaveTaskResult
            {
                get
                {
                    return (OpTask)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpTask[] OpxSaveTasksResult
            {
                get
                {
                    return (OpTask[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpFile OpxSaveTaskAttachmentResult
            {
                get
                {
                    return (OpFile)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpFile> OpxGetTaskAttachmentResult
            {
                get
                {
                    return (List<OpFile>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public String ReturnDate1Result
            {
                get
                {
                    return (String)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public String ReturnDate2Result
            {
                get
                {
                    return (String)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpAction OpxGetActionResult
            {
                get
                {
                    return (OpAction)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpAction> OpxActionFilterResult
            {
                get
                {
                    return (List<OpAction>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpAction OpxSaveActionResult
            {
                get
                {
                    return (OpAction)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpActionResult> OpxSendActionResult
            {
                get
                {
                    return (List<OpActionResult>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpActionType> OpxGetCorrespondingActionTypeResult
            {
                get
                {
                    return (List<OpActionType>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpActivity OpxGetActivityResult
            {
                get
                {
                    return (OpActivity)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpActivity> OpxActivityFilterResult
            {
                get
                {
                    return (List<OpActivity>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpActor OpxSaveActorResult
            {
                get
                {
                    return (OpActor)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpActor> OpxActorFilterResult
            {
                get
                {
                    return (List<OpActor>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpActor OpxGetActorResult
            {
                get
                {
                    return (OpActor)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpActorGroup> OpxActorGroupFilterResult
            {
                get
                {
                    return (List<OpActorGroup>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDashboardControl> OpxGetAlarmEventSummaryResult
            {
                set
                {
                    Result = value;
                }

                get
                {
                    return (List<OpDashboardControl>)Result;
                }
            }

            public List<OpHistory> OpxGetAlarmHistoryResult
            {
                set
                {
                    Result = value;
                }

                get
                {
                    return (List<OpHistory>)Result;
                }
            }

            public List<OpAlarmDef> OpxAlarmDefFilterResult
            {
                get
                {
                    return (List<OpAlarmDef>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpAlarmDef OpxSaveAlarmDefResult
            {
                get
                {
                    return (OpAlarmDef)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpAlarmGroup OpxGetAlarmGroupResult
            {
                get
                {
                    return (OpAlarmGroup)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpAlarmGroup> OpxAlarmGroupFilterResult
            {
                get
                {
                    return (List<OpAlarmGroup>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpAlarmGroup OpxSaveAlarmGroupResult
            {
                get
                {
                    return (OpAlarmGroup)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDataFormatGroupDetails> OpxGetDataTypeFormatGroupResult
            {
                get
                {
                    return (List<OpDataFormatGroupDetails>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpDevice OpxSaveDeviceResult
            {
                get
                {
                    return (OpDevice)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpDevice OpxGetDeviceResult
            {
                get
                {
                    return (OpDevice)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDevice> OpxDeviceFilterResult
            {
                get
                {
                    return (List<OpDevice>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpHistory> OpxGetDeviceHistoryResult
            {
                get
                {
                    return (List<OpHistory>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDeviceHierarchy> OpxGetParentDevicesResult
            {
                get
                {
                    return (List<OpDeviceHierarchy>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDeviceHierarchy> OpxGetChildDevicesResult
            {
                get
                {
                    return (List<OpDeviceHierarchy>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public byte[] OpxExportDeviceResult
            {
                get
                {
                    return (byte[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDeviceConnection> OpxDeviceConnectionFilterResult
            {
                get
                {
                    return (List<OpDeviceConnection>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpDistributor> OpxDistributorFilterResult
            {
                get
                {
                    return (List<OpDistributor>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpDistributor OpxGetDistributorResult
            {
                get
                {
                    return (OpDistributor)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpDistributor OpxSaveDistributorResult
            {
                get
                {
                    return (OpDistributor)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpIssue OpxGetIssueResult
            {
                get
                {
                    return (OpIssue)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpIssue> OpxIssueFilterResult
            {
                get
                {
                    return (List<OpIssue>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpIssue OpxSaveIssueResult
            {
                get
                {
                    return (OpIssue)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpFile OpxSaveIssueAttachmentResult
            {
                get
                {
                    return (OpFile)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpFile> OpxGetIssueAttachmentResult
            {
                get
                {
                    return (List<OpFile>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpLocation OpxSaveLocationResult
            {
                get
                {
                    return (OpLocation)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpLocation[] OpxSaveLocationsResult
            {
                get
                {
                    return (OpLocation[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpHistory> OpxGetLocationHistoryResult
            {
                get
                {
                    return (List<OpHistory>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpLocationEquipment> OpxGetLocationEquipmentResult
            {
                get
                {
                    return (List<OpLocationEquipment>)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public String OpxImportLocationInitializeResult
            {
                get
                {
                    return (String)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public OpOperator OpxRegisterOperatorResult
            {
                get
                {
                    return (OpOperator)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// Execution result
            /// </summary>
            public OpTask OpxChangeTaskUsedEquipmentResult
            {
                get
                {
                    return (OpTask)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public List<OpTaskDataLatch> OpxSaveTaskDataLatchResult
            {
                get
                {
                    return (List<OpTaskDataLatch>)Result;
                }
                set
                {
                    Result = value;
                }
            }
            /// <summary>
            /// Newtonsoft reads the byte[] from a Base64 string in the reply. A null reply value
            /// leaves Result null.
            /// </summary>
            public byte[] OpxGetOperatorDatabaseFileResult
            {
                get
                {
                    return (byte[])Result;
                }
                set
                {
                    Result = value;
                }
            }

            public string OpxGetOperatorDatabaseFileUrlResult
            {
                get
                {
                    return (string)Result;
                }
                set
                {
                    Result = value;
                }
            }

            /// <summary>
            /// The wrapper gets false both for a false answer and for a reply without this key,
            /// because null fails the rc is T test.
            /// </summary>
            public bool OpxIsTaskAttachmentSavedResult
            {
                get
                {
                    return (bool)Result;
                }
                set
                {
                    Result = value;
                }
            }

            public bool OpxIsIssueAttachmentSavedResult
            {
                get
                {
                    return (bool)Result;
                }
                set
                {
                    Result = value;
                }
            }
        }
    }
}
