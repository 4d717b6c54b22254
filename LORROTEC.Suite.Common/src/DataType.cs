using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace LORROTEC.Suite.Common
{
    /// <summary>
    /// Data type ids (ID_DATA_TYPE of the DATA_TYPE table), each a constant named after its data
    /// type, with lookups between names and ids.
    /// </summary>
    public static class DataType
    {
        #region ACTIVE_*_VIEW
        /// <summary>
        /// Data types that hold the id of the active view of each kind of object. The ids are the
        /// ones ViewComponent.GetDefaultViewDefinition has a built-in view for.
        /// </summary>
        public const long ACTIVE_LOCATION_VIEW = 4796;
        public const long ACTIVE_DEVICE_VIEW = 4797;
        public const long ACTIVE_METER_VIEW = 4798;
        public const long ACTIVE_OPERATOR_VIEW = 4799;
        public const long ACTIVE_ISSUE_VIEW = 4800;
        public const long ACTIVE_TASK_VIEW = 4801;
        public const long ACTIVE_DISTRIBUTOR_VIEW = 4802;
        public const long ACTIVE_ALARM_VIEW = 4803;
        public const long ACTIVE_ACTOR_VIEW = 4804;
        public const long ACTIVE_ROUTE_VIEW = 4805;
        public const long ACTIVE_ACTION_VIEW = 4806;
        public const long ACTIVE_SIM_CARD_VIEW = 4807;
        public const long ACTIVE_REPORT_VIEW = 4808;
        public const long ACTIVE_ALARM_EVENT_VIEW = 4809;
        public const long ACTIVE_DEVICE_CONNECTION_VIEW = 4810;
        public const long ACTIVE_METER_ALARM_EVENT_VIEW = 4814;
        #endregion

        #region HELPER_*
        /// <summary>
        /// Helper column of the SIM card serial number (ViewComponent / DataTypeComponent: 28036).
        /// </summary>
        public const long HELPER_SIM_CARD_SERIAL_NBR = 28036;
        #endregion

        #region Data types of the business objects
        // The code states no id for these, so they are numbered in their declared order, in a range
        // clear of the ids the code does state.
        public const long IMRSERVER = 900001;
        public const long SIMCARDSERIALNBR = 900002;
        public const long SIMCARDPHONE = 900003;
        public const long INT = 900004;
        public const long SIMCARDPIN = 900005;
        public const long SIMCARDPUK = 900006;
        public const long SIMCARDIP = 900007;
        public const long LOCATION = 900008;
        public const long meter = 900009;
        public const long METERADDITIONALINFORMATION = 900010;
        public const long metertypeclass = 900011;
        public const long SUPPLIER = 900012;
        public const long CUSTOMER = 900013;
        public const long locationtype = 900014;
        public const long LOCATIONSTATUSID = 900015;
        public const long LOCATIONMETERING = 900016;
        public const long DEVICECATEGORYID = 900017;
        public const long devicestatusid = 900018;
        public const long devicetypeid = 900019;
        public const long METERTYPE = 900020;
        public const long TEMPLATE = 900021;
        public const long DateTime = 900022;
        public const long FILENAME = 900023;
        public const long TASK = 900024;
        public const long OPERATOR = 900025;
        public const long issue = 900026;
        public const long ACTOR = 900027;
        public const long DESCRIPTION = 900028;
        public const long NAME = 900029;
        public const long OLD = 900030;
        public const long taskgroup = 900031;
        public const long taskidentificationcode = 900032;
        public const long TASKPRIORITYID = 900033;
        public const long tasksourceid = 900034;
        public const long taskstatusid = 900035;
        public const long TASKEXPIRYDATE = 900036;
        public const long tasktypeid = 900037;
        public const long TIMEELAPSED = 900038;
        public const long finishdate = 900039;
        public const long note = 900040;
        public const long DUEDATE = 900041;
        public const long title = 900042;
        public const long issuetypeid = 900043;
        public const long issuestatus = 900044;
        public const long tasktype = 900045;
        public const long issuetype = 900046;
        public const long issuestatusid = 900047;
        public const long issuedate = 900048;
        public const long issuedetails = 900049;
        public const long solution = 900050;
        public const long issuesource = 900051;
        public const long RESERVE1 = 900052;
        public const long RESERVE2 = 900053;
        public const long RESERVE3 = 900054;
        public const long RESERVE4 = 900055;
        public const long RESERVE5 = 900056;
        public const long RESERVE6 = 900057;
        public const long RESERVE7 = 900058;
        public const long languageid = 900059;
        public const long languagename = 900060;
        public const long BINARY = 900061;
        public const long desc = 900062;
        public const long master_imrserver = 900063;
        public const long serialnumber = 900064;
        public const long alarmprofilegroup = 900065;
        public const long ALARMGROUPID = 900066;
        public const long alarmstatus = 900067;
        public const long transmissiontypegroup = 900068;
        public const long ROUTEID = 900069;
        public const long ROUTEDEFID = 900070;
        public const long alarmprofileid = 900071;
        public const long TIMEDIFFALARMID = 900072;
        public const long TIMEDIFFALARMID2 = 900073;
        public const long CONTINUESTIMEALARMID = 900074;
        public const long CONTINUESTIMEALARMID2 = 900075;
        public const long LASTTIMEALARM = 900076;
        public const long LASTTIMEALARMCHECKED = 900077;
        public const long LASTTIMEHEARTBEAT = 900078;
        public const long ROUTESTATUSID = 900079;
        public const long ROUTETYPEID = 900080;
        public const long lastroutedevicedate = 900081;
        public const long ROUTEDEFALARMID = 900082;
        public const long DATATYPE = 900083;
        public const long activityid = 900084;
        public const long alarmtype = 900085;
        public const long VALUE = 900086;
        public const long metervalue = 900087;
        public const long translationvalue = 900088;
        public const long transmissiontypegroupid = 900089;
        public const long ROLEID = 900090;
        public const long reportid = 900091;
        public const long reporttype = 900092;
        public const long ACTIONID = 900093;
        public const long actiontypegroup = 900094;
        public const long ACTIONSTATUSID = 900095;
        public const long ACTIONDATAID = 900096;
        public const long PARENTACTIONID = 900097;
        public const long DEFAULTADDITIONALINFORMATION = 900098;
        public const long ACTORGROUPID = 900099;
        public const long COLUMNENABLED = 900100;
        public const long alarmmask = 900101;
        public const long SCALEDOWN = 900102;
        public const long ALARMPROFILE = 900103;
        public const long NEW = 900104;
        public const long METERINGREADSTATUSID = 900105;
        public const long UDT = 900106;
        public const long TRAN = 900107;
        #endregion

        /// <summary>
        /// Every constant of this class, by name, read once.
        /// </summary>
        private static readonly Lazy<List<Tuple<string, long>>> constants = new Lazy<List<Tuple<string, long>>>(() =>
            typeof(DataType).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(long))
                .Select(f => new Tuple<string, long>(f.Name, (long)f.GetRawConstantValue()))
                .ToList());

        /// <summary>
        /// Name of the data type with this id, or null when no constant has it.
        /// </summary>
        public static string GetName(long idDataType)
        {
            return constants.Value.FirstOrDefault(c => c.Item2 == idDataType)?.Item1;
        }

        /// <summary>
        /// Id of the data type with this name (case is ignored), or -1 when no constant has it.
        /// </summary>
        public static long GetId(string name)
        {
            if (string.IsNullOrEmpty(name))
                return -1;
            Tuple<string, long> c = constants.Value.FirstOrDefault(q => q.Item1 == name)
                ?? constants.Value.FirstOrDefault(q => string.Equals(q.Item1, name, StringComparison.OrdinalIgnoreCase));
            return c != null ? c.Item2 : -1;
        }

        /// <summary>
        /// Name and id of every data type whose name starts with the prefix (case is ignored).
        /// </summary>
        public static List<Tuple<string, long>> GetIds(string namePrefix)
        {
            return constants.Value
                .Where(c => namePrefix == null || c.Item1.StartsWith(namePrefix, StringComparison.OrdinalIgnoreCase))
                .Select(c => new Tuple<string, long>(c.Item1, c.Item2))
                .ToList();
        }

        /// <summary>
        /// Converts a value to the CLR type of its data type class (Common.Enums.DataTypeClass):
        /// Integer classes give a long, Decimal classes a decimal, float and analog classes a double
        /// and Text a string. Texts are read with the invariant culture, taking a comma as the
        /// decimal mark too. Null, DBNull and other classes give the value back unchanged; a value
        /// that cannot be converted throws.
        /// </summary>
        public static object CorrectValueType(long idDataTypeClass, object value)
        {
            if (value == null || value is DBNull)
                return value;
            switch ((Enums.DataTypeClass)idDataTypeClass)
            {
                case Enums.DataTypeClass.Integer:
                case Enums.DataTypeClass.PhysicalInteger:
                    return value is string si ? Convert.ToInt64(si.Trim(), CultureInfo.InvariantCulture) : Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case Enums.DataTypeClass.Decimal:
                case Enums.DataTypeClass.PhysicalDecimal:
                    return value is string sd ? Convert.ToDecimal(sd.Trim().Replace(',', '.'), CultureInfo.InvariantCulture) : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                case Enums.DataTypeClass.PhysicalFloat:
                case Enums.DataTypeClass.ANALOG:
                case Enums.DataTypeClass.ANALOG_AVG:
                case Enums.DataTypeClass.ANALOG_LCL:
                    return value is string sf ? Convert.ToDouble(sf.Trim().Replace(',', '.'), CultureInfo.InvariantCulture) : Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case Enums.DataTypeClass.Text:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }
    }
}
