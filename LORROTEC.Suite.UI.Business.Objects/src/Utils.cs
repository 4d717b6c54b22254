/*
 * Holds shared static helpers for the business objects. GetHelperType maps a data type id to a CLR
 * type. When asked for the referenced type, kinds that point at another entity resolve to that
 * entity's Op class, and otherwise resolve to the key's integer type. Scalar kinds give their
 * value type either way, and unknown ids give null. GetTranslatedText reads strings from the
 * ResourcesText resources and falls back to the key or a caller default. The static CultureInfo
 * property and the ResourcesText culture are set together, and that state is shared by every
 * caller in the process.
 */
using System;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Text.RegularExpressions;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects
{
    public class Utils
    {
        private static System.Globalization.CultureInfo _CultureInfo { get; set; }
        /// <summary>
        /// The setter also pushes the value into ResourcesText.Culture, so code using the generated
        /// resource class follows the same culture. GetTranslatedText does not read this property
        /// and takes its culture as a parameter instead.
        /// </summary>
        public static System.Globalization.CultureInfo CultureInfo { get { return _CultureInfo; } set { _CultureInfo = value; ResourcesText.Culture = value; } }
        /// <summary>
        /// A single static manager built over the ResourcesText type, shared by all translation
        /// calls.
        /// </summary>
        private static System.Resources.ResourceManager resourcesManager = new System.Resources.ResourceManager(typeof(LORROTEC.Suite.UI.Business.Objects.ResourcesText));
        public static ObjectCustomString CustomString = new ObjectCustomString();

        /// <summary>
        /// The id is a long, while the case labels are int enum values widened for comparison. For
        /// entity kinds, returnReferencedType picks between the Op class and the stored key type;
        /// for scalar kinds the flag is ignored. Example: LOCATION with true gives OpLocation, and
        /// with false gives Int64.
        /// </summary>
        public static Type GetHelperType(Int64 idDataType, bool returnReferencedType)
        {
            switch (idDataType)
            {
                case (int)DataType.IMRSERVER: //LORROTEC Server
                    // IMRSERVER resolves to OpSimCard as its referenced type, not to OpLorrotecServer,
                    // which master_imrserver uses further down.
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpSimCard) : typeof(int);
                // SIM card text fields such as serial number, phone, PIN, PUK and IP all resolve
                // to string regardless of the flag.
                case (int)DataType.SIMCARDSERIALNBR:
                    return typeof(string);
                case (int)DataType.SIMCARDPHONE:
                    return typeof(string);
                case (int)DataType.INT: //INT
                    return typeof(int);
                case (int)DataType.SIMCARDPIN:
                    return typeof(string);
                case (int)DataType.SIMCARDPUK:
                    return typeof(string);
                case (int)DataType.SIMCARDIP:
                    return typeof(string);
                case (int)DataType.LOCATION: //Location
                    // Key widths differ by kind: LOCATION and meter keys are Int64, while
                    // metertypeclass, SUPPLIER and most others are int. Callers converting keys
                    // must use the returned type rather than assume one width.
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpLocation) : typeof(Int64);
                case (int)DataType.meter: //Meter
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpMeter) : typeof(Int64);
                // Even though it sits among meter references, this kind always gives Int64 and
                // never an Op class.
                case (int)DataType.METERADDITIONALINFORMATION: //Meter Additional Information
                    return typeof(Int64);
                case (int)DataType.metertypeclass: //Meter Category
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpMeterTypeClass) : typeof(int);
                case (int)DataType.SUPPLIER: //Supplier
                    // SUPPLIER resolves to OpDistributor and CUSTOMER to OpConsumer, so the Op
                    // class name does not always echo the data type name.
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpDistributor) : typeof(int);
                case (int)DataType.CUSTOMER: //Customer
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumer) : typeof(int);
                case (int)DataType.locationtype: //Location Category
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpLocationType) : typeof(int);
                case (int)DataType.LOCATIONSTATUSID: //Location Status
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpLocationStateType) : typeof(int);
                case (int)DataType.LOCATIONMETERING:
                    return typeof(Boolean);
                case (int)DataType.DEVICECATEGORYID: //Device Category
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpDeviceType) : typeof(int);
                case (int)DataType.devicestatusid: //Device Status
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpDeviceStateType) : typeof(int);
                // devicetypeid resolves to OpDeviceOrderNumber, while DEVICECATEGORYID above
                // resolves to OpDeviceType.
                case (int)DataType.devicetypeid: //Device Type
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpDeviceOrderNumber) : typeof(int);
                case (int)DataType.METERTYPE: //Manufacturer
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpMeterType) : typeof(int);
                case (int)DataType.TEMPLATE: //Device Template
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpDeviceTemplate) : typeof(int);
                // Date-like kinds map to System.DateTime, here and in TASKEXPIRYDATE, finishdate,
                // DUEDATE, issuedate, the alarm and heartbeat times, lastroutedevicedate and UDT.
                case (int)DataType.DateTime: //dateTime
                    return typeof(System.DateTime);
                case (int)DataType.FILENAME: //filename
                    return typeof(string);
                case (int)DataType.TASK: //task
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpTask) : typeof(int);
                case (int)DataType.OPERATOR: //operator
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpOperator) : typeof(int);
                case (int)DataType.issue: //issue
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpIssue) : typeof(int);
                case (int)DataType.ACTOR: //Actor
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpActor) : typeof(int);
                case (int)DataType.DESCRIPTION: //description
                    return typeof(string);
                case (int)DataType.NAME: //name
                    return typeof(string);
                // Flag kinds here, LOCATIONMETERING and COLUMNENABLED give Boolean, so the helper
                // type can be used to parse a true/false value.
                case (int)DataType.OLD: //old
                    return typeof(Boolean);
                case (int)DataType.taskgroup: //Task Group
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpTaskGroup) : typeof(int);
                // These task fields give plain numeric types, and true for returnReferencedType
                // does not turn them into entity classes.
                case (int)DataType.taskidentificationcode: //Task Identification Code
                    return typeof(Int64);
                case (int)DataType.TASKPRIORITYID: //Task Priority
                    return typeof(int);
                case (int)DataType.tasksourceid: //Task Source
                    return typeof(int);
                case (int)DataType.taskstatusid: //Task Status
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpTaskStatus) : typeof(int);
                case (int)DataType.TASKEXPIRYDATE: //Task Endline Date
                    return typeof(System.DateTime);
                // tasktypeid gives Boolean, while tasktype further down gives OpTaskType or int;
                // the two ids are separate cases.
                case (int)DataType.tasktypeid: //Task Type
                    return typeof(Boolean);
                case (int)DataType.TIMEELAPSED: //Total Time
                    return typeof(int);
                case (int)DataType.finishdate: //finish date
                    return typeof(System.DateTime);
                case (int)DataType.note: //note
                    return typeof(string);
                case (int)DataType.DUEDATE: //due date
                    return typeof(System.DateTime);
                case (int)DataType.title: //title
                    return typeof(string);
                // Issue type and status each appear twice: issuetypeid gives int and issuestatus
                // gives long as plain values, while issuetype and issuestatusid resolve to
                // OpIssueType and OpIssueStatus.
                case (int)DataType.issuetypeid: //Issue Type
                    return typeof(int);
                case (int)DataType.issuestatus: //Issue Status
                    return typeof(long);
                case (int)DataType.tasktype: //Task Type
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpTaskType) : typeof(int);
                case (int)DataType.issuetype: //Issue Type
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpIssueType) : typeof(int);
                case (int)DataType.issuestatusid: //Issue Status
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpIssueStatus) : typeof(int);
                case (int)DataType.issuedate: //Issue Date
                    return typeof(System.DateTime);
                case (int)DataType.issuedetails: //Issue Details
                    return typeof(string);
                case (int)DataType.solution: //Solution
                    return typeof(string);
                case (int)DataType.issuesource: //Issue Source
                    return typeof(string);
                // The seven reserve slots are all typed as string.
                case (int)DataType.RESERVE1: //Reserve 1
                    return typeof(string);
                case (int)DataType.RESERVE2: //Reserve 2
                    return typeof(string);
                case (int)DataType.RESERVE3: //Reserve 3
                    return typeof(string);
                case (int)DataType.RESERVE4: //Reserve 4
                    return typeof(string);
                case (int)DataType.RESERVE5: //Reserve 5
                    return typeof(string);
                case (int)DataType.RESERVE6: //Reserve 6
                    return typeof(string);
                case (int)DataType.RESERVE7: //Reserve 7
                    return typeof(string);
                // languageid references OpLanguage, while languagename is plain text.
                case (int)DataType.languageid: //Language
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpLanguage) : typeof(int);
                case (int)DataType.languagename: //Language
                    return typeof(string);
                // BINARY is the only kind that yields an array type, byte[].
                case (int)DataType.BINARY: //Binary
                    return typeof(byte[]);
                case (int)DataType.desc: //Description
                    return typeof(string);
                case (int)DataType.master_imrserver: //Master LORROTEC Server
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpLorrotecServer) : typeof(int);
                // Serial numbers and alarm profile groups are Int64 values, not references.
                case (int)DataType.serialnumber: //Serial Number from Meter
                    return typeof(Int64);
                case (int)DataType.alarmprofilegroup: //Alarm Profile
                    return typeof(Int64);
                case (int)DataType.ALARMGROUPID: //Alarm Group
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpAlarmGroup) : typeof(int);
                case (int)DataType.alarmstatus: //Alarm Status
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpAlarmStatus) : typeof(int);
                // transmissiontypegroup and transmissiontypegroupid both resolve to
                // OpTransmissionType with an int key.
                case (int)DataType.transmissiontypegroup: //Transmission Type Group
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpTransmissionType) : typeof(int);
                // ROUTEID has an Int64 key, while ROUTEDEFID, ROUTESTATUSID and ROUTETYPEID use
                // int keys.
                case (int)DataType.ROUTEID: //Transmission Route
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpRoute) : typeof(Int64);
                case (int)DataType.ROUTEDEFID: //Transmission Route Definition
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpRouteDef) : typeof(int);
                // The alarm threshold ids in this block are plain ints, even with the flag set.
                case (int)DataType.alarmprofileid: //Transmission Task Definition
                    return typeof(int);
                case (int)DataType.TIMEDIFFALARMID: //Time Difference Trigger
                    return typeof(int);
                case (int)DataType.TIMEDIFFALARMID2: //Time Difference Warning
                    return typeof(int);
                case (int)DataType.CONTINUESTIMEALARMID: //Continuous Time Trigger
                    return typeof(int);
                case (int)DataType.CONTINUESTIMEALARMID2: //Continuous Time Warning
                    return typeof(int);
                case (int)DataType.LASTTIMEALARM: //Time of Last Alarm
                    return typeof(System.DateTime);
                case (int)DataType.LASTTIMEALARMCHECKED: //Time of Last Alarm Checking
                    return typeof(System.DateTime);
                case (int)DataType.LASTTIMEHEARTBEAT: //Time of Last Server Check
                    return typeof(System.DateTime);
                case (int)DataType.ROUTESTATUSID: //Transmission Route Status
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpRouteStatus) : typeof(int);
                case (int)DataType.ROUTETYPEID: //Transmission Route Type
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpRouteType) : typeof(int);
                case (int)DataType.lastroutedevicedate: //Transmission Last Device Date
                    return typeof(System.DateTime);
                case (int)DataType.ROUTEDEFALARMID: //Transmission Alarm Definition
                    // ROUTEDEFALARMID references OpAlarmDef, keyed by Int64.
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpAlarmDef) : typeof(Int64);
                // DATATYPE gives a bare Int64, while VALUE below gives OpDataType when a
                // referenced type is requested.
                case (int)DataType.DATATYPE: //Value Data Type
                    return typeof(Int64);
                case (int)DataType.activityid: //Activity
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpActivity) : typeof(int);
                case (int)DataType.alarmtype: //Alarm Type
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpAlarmType) : typeof(int);
                case (int)DataType.VALUE: //Data Type
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpDataType) : typeof(Int64);
                // metervalue and translationvalue give object whatever the flag, so callers must
                // handle the value's actual runtime type.
                case (int)DataType.metervalue: //Used to define anonymous function of queries that will have multiple resulting data types
                    return typeof(object);
                case (int)DataType.translationvalue: //Used to define anonymous function of queries that will have multiple resulting data types
                    return typeof(object);
                case (int)DataType.transmissiontypegroupid: //Transmission Type group
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpTransmissionType) : typeof(int);
                case (int)DataType.ROLEID: //Scope
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpRole) : typeof(int);
                // Report kinds resolve to classes in the DW namespace; every other referenced
                // class here comes from CORE.
                case (int)DataType.reportid: //Report
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.DW.OpReport) : typeof(int);
                case (int)DataType.reporttype: //Report Type
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.DW.OpReportType) : typeof(int);
                // ACTIONID and PARENTACTIONID both resolve to OpAction with an Int64 key, so a
                // parent reference is handled like any action reference.
                case (int)DataType.ACTIONID: //Action
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpAction) : typeof(Int64);
                case (int)DataType.actiontypegroup: //Action Type Group
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpActionType) : typeof(int);
                case (int)DataType.ACTIONSTATUSID: //Action Status
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpActionStatus) : typeof(int);
                case (int)DataType.ACTIONDATAID: //Action Additional Data ID
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpActionData) : typeof(Int64);
                case (int)DataType.PARENTACTIONID: //Parent Action
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpAction) : typeof(Int64);
                // DEFAULTADDITIONALINFORMATION resolves to OpModule with an int key.
                case (int)DataType.DEFAULTADDITIONALINFORMATION: //Default Additional Information
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpModule) : typeof(int);
                case (int)DataType.ACTORGROUPID: //Actor Group
                    return returnReferencedType ? typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpActorGroup) : typeof(int);
                case (int)DataType.COLUMNENABLED: //Is Column Enabled
                    return typeof(bool);
                // The alarm mask is kept as a string; SCALEDOWN, ALARMPROFILE, NEW and
                // METERINGREADSTATUSID are Int64 values.
                case (int)DataType.alarmmask: //Alarm Mask
                    return typeof(string);
                case (int)DataType.SCALEDOWN: //Scale Down
                    return typeof(Int64);
                case (int)DataType.ALARMPROFILE: //Alarm Profile
                    return typeof(Int64);
                case (int)DataType.NEW: //New
                    return typeof(Int64);
                case (int)DataType.METERINGREADSTATUSID: //Metering Status
                    return typeof(Int64);
                case (int)DataType.UDT: //UDT
                    return typeof(DateTime);
                case (int)DataType.TRAN: //Transmission Technology 
                    return typeof(string);
                // Ids with no case give null, so callers must check the result before using it as
                // a type.
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null data type gives null instead of throwing. Otherwise it delegates on IdDataType,
        /// so both overloads always agree.
        /// </summary>
        public static Type GetHelperType(LORROTEC.Suite.UI.Business.Objects.CORE.OpDataType opDataType, bool returnReferencedType)
        {
            if (opDataType == null)
                return null;
            else
                return GetHelperType(opDataType.IdDataType, returnReferencedType);
        }


        public static string GetTranslatedText(string key, CultureInfo culture)
        {
            // A null culture is replaced with en-GB before the lookup.
            culture = culture ?? new System.Globalization.CultureInfo("en-GB");
            // ResourceManager.GetString returns null for a missing key, and the key itself is then
            // returned. Example: an unknown "XYZ" comes back as "XYZ".
            return resourcesManager.GetString(key, culture) ?? key;
        }

        public static string GetTranslatedText(string key, CultureInfo culture, string defaultValue)
        {
            // Unlike the two-argument overload, a null culture here does not fall back to en-GB.
            // It skips the resource lookup and returns defaultValue.
            if (culture != null)
                return Utils.GetTranslatedText(key, culture);

            return defaultValue;
        }
    }
}
