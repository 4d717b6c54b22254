/*
 * Wraps an alarm event row (DB_ALARM_EVENT) as a business object. It has column pass-through
 * properties, navigation properties for meter, location, device and alarm type, and slots for an
 * alarm message and a list of OpAlarm objects. ConvertList turns rows into events marked Loaded,
 * then optionally resolves related objects with one lookup per kind and runs LoadCustomData.
 * Identity is IdAlarmEvent alone. The description used by ToString, CompareTo and the reference
 * interface prefers the alarm message, then the location, then a generic label built from the id.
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
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    [DataContract]
    public class OpAlarmEvent : Data.DB.DW.DB_ALARM_EVENT, IComparable, IEquatable<OpAlarmEvent>, IReferenceType, IOpDescription
        , IOpChangeState, IOpDynamic
        , IOpObject<OpAlarmEventData>
    {
        /// <summary>
        /// Backing fields for the navigation properties. Apart from deserialization, they are set
        /// only through the setters below.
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
        private Dictionary<String, Object> dynamicValues;


        /// <summary>
        /// Pass-through accessors over the inherited columns. Changing an id here does not update
        /// the matching navigation object.
        /// </summary>
        public Int64 IdAlarmEvent { get { return ID_ALARM_EVENT; } set { ID_ALARM_EVENT = value; } }
        public Int64 IdAlarmDef { get { return ID_ALARM_DEF; } set { ID_ALARM_DEF = value; } }
        public Nullable<Int64> SerialNbr { get { return SERIAL_NBR; } set { SERIAL_NBR = value; } }
        public Nullable<Int64> IdMeter { get { return ID_METER; } set { ID_METER = value; } }
        public Nullable<Int64> IdLocation { get { return ID_LOCATION; } set { ID_LOCATION = value; } }
        public Int32 IdAlarmType { get { return ID_ALARM_TYPE; } set { ID_ALARM_TYPE = value; } }
        public Int32 IdDataTypeAlarm { get { return ID_DATA_TYPE_ALARM; } set { ID_DATA_TYPE_ALARM = value; } }
        public Object SystemAlarmValue { get { return SYSTEM_ALARM_VALUE; } set { SYSTEM_ALARM_VALUE = value; } }
        public Object AlarmValue { get { return ALARM_VALUE; } set { ALARM_VALUE = value; } }
        public DateTime Time { get { return TIME; } set { TIME = value; } }
        public Nullable<Int64> IdIssue { get { return ID_ISSUE; } set { ID_ISSUE = value; } }
        public Boolean IsConfirmed { get { return IS_CONFIRMED; } set { IS_CONFIRMED = value; } }
        public Nullable<Int32> ConfirmedBy { get { return CONFIRMED_BY; } set { CONFIRMED_BY = value; } }
        public Nullable<DateTime> ConfirmTime { get { return CONFIRM_TIME; } set { CONFIRM_TIME = value; } }

        /// <summary>
        /// Each setter writes the related id column from the assigned object. Assigning null writes
        /// null for Meter, Location and Device, and 0 for AlarmType.
        /// </summary>
        public OpMeter Meter { get { return _Meter; } set { _Meter = value; ID_METER = value == null ? null : (Int64?)value.ID_METER; } }
        public OpLocation Location { get { return _Location; } set { _Location = value; ID_LOCATION = value == null ? null : (Int64?)value.ID_LOCATION; } }
        public OpDevice Device { get { return _Device; } set { _Device = value; SERIAL_NBR = value == null ? null : (Int64?)value.SERIAL_NBR; } }
        public OpAlarmType AlarmType { get { return _AlarmType; } set { _AlarmType = value; ID_ALARM_TYPE = value == null ? 0 : value.ID_ALARM_TYPE; } }

        /// <summary>
        /// Set to New by the parameterless constructor and to Loaded when the event is built from a
        /// database row.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        /// <summary>
        /// Nothing in this class assigns it. When set, it takes first place in GetDescription.
        /// </summary>
        [DataMember]
        public OpAlarmMessage AlarmMessage { get; set; }
        /// <summary>
        /// Starts empty in both constructors, and neither ConvertList nor LoadNavigationProperties
        /// fills it.
        /// </summary>
        [DataMember]
        public List<OpAlarm> Events { get; set; }

        /// <summary>
        /// A freshly built event gets empty dynamic values, an empty DataList and an empty Events
        /// list, so none of these is null.
        /// </summary>
        public OpAlarmEvent()
            : base()
        {
            OpState = OpChangeState.New;
            DynamicValues = new Dictionary<String, Object>();

            DataList = new OpDataList<OpAlarmEventData>();
            Events = new List<OpAlarm>();
        }
        public OpAlarmEvent(Data.DB.DW.DB_ALARM_EVENT clone)
            : base(clone)
        {
            // Unlike the parameterless constructor, this one marks the event Loaded because it
            // comes from an existing row.
            OpState = OpChangeState.Loaded;
            DynamicValues = new Dictionary<String, Object>();

            DataList = new OpDataList<OpAlarmEventData>();
            Events = new List<OpAlarm>();
        }

        /// <summary>
        /// Delegates to GetDescription with no culture.
        /// </summary>
        public override String ToString()
        {
            return GetDescription(null);
        }

        /// <summary>
        /// Shorthand that loads both navigation properties and custom data, with no automatic
        /// transaction, at ReadUncommitted and with command timeout 0.
        /// </summary>
        public static List<OpAlarmEvent> ConvertList(Data.DB.DW.DB_ALARM_EVENT[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// Builds one OpAlarmEvent per row in input order, then runs the two optional loading steps
        /// in a fixed order: navigation properties first, custom data second. A null array throws
        /// when Length is read.
        /// </summary>
        public static List<OpAlarmEvent> ConvertList(Data.DB.DW.DB_ALARM_EVENT[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true
            , bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpAlarmEvent> ret = new List<OpAlarmEvent>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpAlarmEvent(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        /// <summary>
        /// Returns at once for a null or empty list. Only Meter, Location and AlarmType are
        /// resolved; SERIAL_NBR is not looked up, so Device stays unset after loading. ToDictionary
        /// throws if a provider returns duplicate keys.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpAlarmEvent> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                Dictionary<long, OpMeter> opMeter = dataProvider.GetMeter(list.Where(l => l.ID_METER.HasValue).Select(l => l.ID_METER.Value).Distinct().ToArray(), false, true, true
                    , autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_METER);
                Dictionary<long, OpLocation> opLocation = dataProvider.GetLocation(list.Where(l => l.ID_LOCATION.HasValue).Select(l => l.ID_LOCATION.Value).Distinct().ToArray(), false, true, true
                    , autoTransaction, transactionLevel, commandTimeout, true, false).ToDictionary(l => l.ID_LOCATION);
                // ID_ALARM_TYPE is not nullable, so every event's value goes into the lookup, 0
                // included.
                Dictionary<int, OpAlarmType> opAlarmType = dataProvider.GetAlarmType(list.Select(l => l.ID_ALARM_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_ALARM_TYPE);

                foreach (OpAlarmEvent opAlarmEvent in list)
                {
                    // Nullable ids are resolved only when present. A null result for the alarm
                    // type makes its setter write 0 into ID_ALARM_TYPE.
                    if (opAlarmEvent.ID_METER.HasValue)
                        opAlarmEvent.Meter = opMeter.TryGetValue(opAlarmEvent.ID_METER.Value);
                    if (opAlarmEvent.ID_LOCATION.HasValue)
                        opAlarmEvent.Location = opLocation.TryGetValue(opAlarmEvent.ID_LOCATION.Value);
                    opAlarmEvent.AlarmType = opAlarmType.TryGetValue(opAlarmEvent.ID_ALARM_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpAlarmEvent> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        /// <summary>
        /// Sorts by description text, not by number. With no message and no location, "AlarmEvent
        /// [10]" sorts before "AlarmEvent [9]". An argument that is not an OpAlarmEvent gives 0.
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            if (obj is OpAlarmEvent)
                return ToString() == null ? 0 : ToString().CompareTo((obj as OpAlarmEvent).ToString());
            else
                return 0;
        }

        /// <summary>
        /// Equality rests only on IdAlarmEvent, so two events with the same id are equal whatever
        /// their other columns say.
        /// </summary>
        public Boolean Equals(OpAlarmEvent other)
        {
            if (other == null)
                return false;

            return IdAlarmEvent.Equals(other.IdAlarmEvent);
        }
        public override Boolean Equals(Object obj)
        {
            if (obj is OpAlarmEvent)
            {
                return IdAlarmEvent == (obj as OpAlarmEvent).IdAlarmEvent;//Key comparison
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Two null references are equal, and a null on the left with a non-null right is not.
        /// </summary>
        public static Boolean operator ==(OpAlarmEvent left, OpAlarmEvent right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null) ? true : false;

            // Equals handles the case of null on right side.
            return left.Equals(right);
        }

        public static Boolean operator !=(OpAlarmEvent left, OpAlarmEvent right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null) ? false : true;

            // Equals handles the case of null on right side.
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same key that Equals compares, keeping hash-based collections consistent.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return IdAlarmEvent.GetHashCode();
        }

        #region IOpObject
        public object Key
        {
            get { return IdAlarmEvent; }
        }
        public Dictionary<String, Object> DynamicValues
        {
            get { return dynamicValues; }
            set { dynamicValues = value; }
        }
        public object Owner
        {
            get { return this; }
        }

        #region IOpObject
        /// <summary>
        /// Left out of XML serialization. The setter uses Convert.ToInt64, so "42" becomes 42, null
        /// becomes 0, and a value that cannot be converted throws.
        /// </summary>
        [XmlIgnore]
        public object IdObject
        {
            get
            {
                return IdAlarmEvent;
            }
            set
            {
                IdAlarmEvent = Convert.ToInt64(value);
            }
        }

        [DataMember]
        public OpDataList<OpAlarmEventData> DataList { get; set; }
        public string CustomFormatString { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// The reference key is the event id, the value is the event itself, and the type tells the
        /// reference consumer to use the object's description.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdAlarmEvent;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.ObjectDescription;
        }

        /// <summary>
        /// Takes the first available of three sources. The culture is passed only to the location's
        /// description; the alarm message uses its own ToString. Example: with no message and no
        /// location, event 42 gives "AlarmEvent [42]".
        /// </summary>
        public String GetDescription(CultureInfo cultureInfo = null)
        {
            if (this.AlarmMessage != null)
                return this.AlarmMessage.ToString();
            else if (this.Location != null)
                return this.Location.GetDescription(cultureInfo);
            return "AlarmEvent [" + IdAlarmEvent.ToString() + "]";
        }
        
    }
}
