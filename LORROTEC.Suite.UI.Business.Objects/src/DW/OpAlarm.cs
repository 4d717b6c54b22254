/*
 * Wraps an alarm row (DB_ALARM) as a business object. Its PascalCase properties read and write the
 * inherited upper-case columns, and its navigation properties hold the related meter, location,
 * device, alarm type, operator, status and transmission type objects. ConvertList turns an array
 * of rows into OpAlarm objects and, when asked, calls LoadNavigationProperties. That method makes
 * one lookup per kind through IDataProvider and assigns the results through the navigation
 * setters, which also rewrite the id columns. Equals, the == and != operators and GetHashCode use
 * IdAlarm alone, while CompareTo orders alarms by their ToString text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Data;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    [DataContract]
    public class OpAlarm : Data.DB.DW.DB_ALARM, IComparable, IEquatable<OpAlarm>, IOpChangeState, IOpDynamic
        , IOpObject<OpAlarmData>
    {
        /// <summary>
        /// Backing fields for the navigation properties. They travel with the object when it is
        /// serialized, and apart from deserialization they are set only through the navigation
        /// setters below.
        /// </summary>
        [DataMember]
        private OpMeter _Meter;
        [DataMember]
        private OpLocation _Location;
        [DataMember]
        private OpDevice _Device;
        [DataMember]
        private OpAlarmType _AlarmType;
        [DataMember]
        private OpOperator _Operator;
        [DataMember]
        private OpAlarmStatus _AlarmStatus;
        [DataMember]
        private OpTransmissionType _TransmissionType;
        /// <summary>
        /// Neither constructor creates this dictionary, so DynamicValues is null until a caller
        /// assigns one.
        /// </summary>
        [DataMember]
        private Dictionary<String, Object> dynamicValues;

        /// <summary>
        /// Pass-through accessors that read and write the inherited columns directly. Setting
        /// IdMeter, for example, leaves Meter unchanged, so the id and the object can differ until
        /// they are loaded again.
        /// </summary>
        public Int64 IdAlarm { get { return ID_ALARM; } set { ID_ALARM = value; } }
        public Int64 IdAlarmEvent { get { return ID_ALARM_EVENT; } set { ID_ALARM_EVENT = value; } }
        public Nullable<Int32> IdAlarmDef { get { return ID_ALARM_DEF; } set { ID_ALARM_DEF = value; } }
        public Nullable<Int64> SerialNbr { get { return SERIAL_NBR; } set { SERIAL_NBR = value; } }
        public Nullable<Int64> IdMeter { get { return ID_METER; } set { ID_METER = value; } }
        public Nullable<Int64> IdLocation { get { return ID_LOCATION; } set { ID_LOCATION = value; } }
        public Int32 IdAlarmType { get { return ID_ALARM_TYPE; } set { ID_ALARM_TYPE = value; } }
        public Int64 IdDataTypeAlarm { get { return ID_DATA_TYPE_ALARM; } set { ID_DATA_TYPE_ALARM = value; } }
        public Object SystemAlarmValue { get { return SYSTEM_ALARM_VALUE; } set { SYSTEM_ALARM_VALUE = value; } }
        public Object AlarmValue { get { return ALARM_VALUE; } set { ALARM_VALUE = value; } }
        public Int32 IdOperator { get { return ID_OPERATOR; } set { ID_OPERATOR = value; } }
        public Int32 IdAlarmStatus { get { return ID_ALARM_STATUS; } set { ID_ALARM_STATUS = value; } }
        public Nullable<Int32> IdTransmissionType { get { return ID_TRANSMISSION_TYPE; } set { ID_TRANSMISSION_TYPE = value; } }
        public Nullable<Int32> IdAlarmGroup { get { return ID_ALARM_GROUP; } set { ID_ALARM_GROUP = value; } }

        /// <summary>
        /// Each navigation setter keeps its id column in step with the object. Assigning null
        /// writes null for Meter, Location and Device, and 0 for AlarmType, Operator, AlarmStatus
        /// and TransmissionType.
        /// </summary>
        public OpMeter Meter { get { return _Meter; } set { _Meter = value; ID_METER = value == null ? null : (Int64?)value.ID_METER; } }
        public OpLocation Location { get { return _Location; } set { _Location = value; ID_LOCATION = value == null ? null : (Int64?)value.ID_LOCATION; } }
        public OpDevice Device { get { return _Device; } set { _Device = value; SERIAL_NBR = value == null ? null : (Int64?)value.SERIAL_NBR; } }
        public OpAlarmType AlarmType { get { return _AlarmType; } set { _AlarmType = value; ID_ALARM_TYPE = value == null ? 0 : value.ID_ALARM_TYPE; } }
        public OpOperator Operator { get { return _Operator; } set { _Operator = value; ID_OPERATOR = value == null ? 0 : value.ID_OPERATOR; } }
        public OpAlarmStatus AlarmStatus { get { return _AlarmStatus; } set { _AlarmStatus = value; ID_ALARM_STATUS = value == null ? 0 : value.ID_ALARM_STATUS; } }
        public OpTransmissionType TransmissionType { get { return _TransmissionType; } set { _TransmissionType = value; ID_TRANSMISSION_TYPE = value == null ? 0 : value.ID_TRANSMISSION_TYPE; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Both constructors give the alarm an empty DataList, so callers can add to it without a
        /// null check.
        /// </summary>
        public OpAlarm()
            : base()
        {
            DataList = new OpDataList<OpAlarmData>();
        }
        public OpAlarm(Data.DB.DW.DB_ALARM clone)
            : base(clone)
        {
            DataList = new OpDataList<OpAlarmData>();
        }

        /// <summary>
        /// Returns the inherited TRANSMISSION_TYPE member, and CompareTo sorts alarms by this text.
        /// </summary>
        public override String ToString()
        {
            return TRANSMISSION_TYPE;
        }

        /// <summary>
        /// Shorthand that loads navigation properties with no automatic transaction, at
        /// ReadUncommitted and with command timeout 0.
        /// </summary>
        public static List<OpAlarm> ConvertList(Data.DB.DW.DB_ALARM[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, false, IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// Wraps each row in a new OpAlarm, keeping the input order, then optionally resolves
        /// related objects and always runs LoadCustomData last. An empty array yields an empty
        /// list; a null array throws when Length is read.
        /// </summary>
        public static List<OpAlarm> ConvertList(Data.DB.DW.DB_ALARM[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpAlarm> ret = new List<OpAlarm>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpAlarm(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        /// <summary>
        /// A null or empty list returns at once without calling the provider. Example: alarms with
        /// ID_METER 5, 5 and null give a single GetMeter call for [5], and the alarm with no meter
        /// id keeps Meter unset. ToDictionary throws if a provider returns two objects with the
        /// same key.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpAlarm> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // One batched query per kind, over the distinct ids that are set.
                Dictionary<long, OpMeter> opMeter = dataProvider.GetMeter(list.Where(l => l.ID_METER.HasValue).Select(l => l.ID_METER.Value).Distinct().ToArray(), false, true, true
                    , autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_METER);
                Dictionary<long, OpLocation> opLocation = dataProvider.GetLocation(list.Where(l => l.ID_LOCATION.HasValue).Select(l => l.ID_LOCATION.Value).Distinct().ToArray(), false, true, true
                    , autoTransaction, transactionLevel, commandTimeout, true, false).ToDictionary(l => l.ID_LOCATION);
                Dictionary<long, OpDevice> opDevice = dataProvider.GetDevice(list.Where(l => l.SERIAL_NBR.HasValue).Select(l => l.SERIAL_NBR.Value).Distinct().ToArray(), false, true, true
                    , autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.SERIAL_NBR);
                // The alarm type, status and operator ids are not nullable, so every alarm's value
                // is sent to the lookup, 0 included.
                Dictionary<int, OpAlarmType> opAlarmType = dataProvider.GetAlarmType(list.Select(l => l.ID_ALARM_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_ALARM_TYPE);
                Dictionary<int, OpAlarmStatus> opAlarmStatus = dataProvider.GetAlarmStatus(list.Select(l => l.ID_ALARM_STATUS).Distinct().ToArray()).ToDictionary(l => l.ID_ALARM_STATUS);
                Dictionary<int, OpOperator> opOperator = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR).Distinct().ToArray(), false
                    , autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_OPERATOR);
                Dictionary<int, OpTransmissionType> opTransmissionType = dataProvider.GetTransmissionType(list.Where(l => l.ID_TRANSMISSION_TYPE.HasValue).Select(l => l.ID_TRANSMISSION_TYPE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_TYPE);

                foreach (OpAlarm opAlarm in list)
                {
                    // The setters rewrite the id columns from the lookup result, as in the other
                    // alarm objects.
                    if (opAlarm.ID_METER.HasValue)
                        opAlarm.Meter = opMeter.TryGetValue(opAlarm.ID_METER.Value);
                    if (opAlarm.ID_LOCATION.HasValue)
                        opAlarm.Location = opLocation.TryGetValue(opAlarm.ID_LOCATION.Value);
                    if (opAlarm.SERIAL_NBR.HasValue)
                        opAlarm.Device = opDevice.TryGetValue(opAlarm.SERIAL_NBR.Value);
                    opAlarm.AlarmType = opAlarmType.TryGetValue(opAlarm.ID_ALARM_TYPE);
                    opAlarm.AlarmStatus = opAlarmStatus.TryGetValue(opAlarm.ID_ALARM_STATUS);
                    opAlarm.Operator = opOperator.TryGetValue(opAlarm.ID_OPERATOR);
                    if (opAlarm.ID_TRANSMISSION_TYPE.HasValue)
                        opAlarm.TransmissionType = opTransmissionType.TryGetValue(opAlarm.ID_TRANSMISSION_TYPE.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpAlarm> list, IDataProvider dataProvider)
        {
        }

        /// <summary>
        /// Returns 0, meaning equal order, both when the argument is not an OpAlarm and when this
        /// alarm's ToString is null.
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            if (obj is OpAlarm)
                return ToString() == null ? 0 : ToString().CompareTo((obj as OpAlarm).ToString());
            else
                return 0;
        }

        /// <summary>
        /// Equality rests only on IdAlarm. Two alarms with the same id, such as two that both still
        /// hold 0, are equal whatever their other columns say.
        /// </summary>
        public Boolean Equals(OpAlarm other)
        {
            if (other == null)
                return false;

            return IdAlarm.Equals(other.IdAlarm);
        }
        public override Boolean Equals(Object obj)
        {
            if (obj is OpAlarm)
            {
                return IdAlarm == (obj as OpAlarm).IdAlarm;//Key comparison
            }
            // Values that are not an OpAlarm fall back to the base class comparison.
            return base.Equals(obj);
        }

        /// <summary>
        /// Two null references are equal, and a null on the left with a non-null right is not.
        /// </summary>
        public static Boolean operator ==(OpAlarm left, OpAlarm right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null) ? true : false;

            // Equals handles the case of null on right side.
            return left.Equals(right);
        }

        public static Boolean operator !=(OpAlarm left, OpAlarm right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null) ? false : true;

            // Equals handles the case of null on right side.
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same key that Equals compares, so equal alarms land in the same bucket of a
        /// hash-based collection.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return IdAlarm.GetHashCode();
        }

        /// <summary>
        /// Returns IdAlarm boxed as an object.
        /// </summary>
        public object Key
        {
            get { return IdAlarm; }
        }
        public Dictionary<String, Object> DynamicValues
        {
            get { return dynamicValues; }
            set { dynamicValues = value; }
        }
        /// <summary>
        /// Returns the alarm itself.
        /// </summary>
        public object Owner
        {
            get { return this; }
        }

        #region IOpObject
        /// <summary>
        /// Left out of XML serialization. The setter goes through Convert.ToInt64, so the string
        /// "123" becomes 123, null becomes 0, and a value that cannot be converted throws.
        /// </summary>
        [XmlIgnore]
        public object IdObject
        {
            get
            {
                return IdAlarm;
            }
            set
            {
                IdAlarm = Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// Serialized with the alarm and created empty by both constructors.
        /// </summary>
        [DataMember]
        public OpDataList<OpAlarmData> DataList { get; set; }
        public string CustomFormatString { get; set; }
        #endregion
    }
}
