/*
 * Wraps an alarm-definition row in a business object that adds related objects (device, meter,
 * location, alarm type, alarm text and two data types), group links, a change state and a
 * dictionary of dynamic values. Each navigation setter stores the object and writes its key back
 * into the matching row column, so the column and the object stay in step. ConvertList wraps raw
 * rows and then, if asked, LoadNavigationProperties fetches every referenced object in one batch
 * per kind and assigns it through those setters. Identity, equality and hashing rest on IdAlarmDef
 * alone, while ordering and text use NAME.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpAlarmDef : DB_ALARM_DEF, IComparable, IEquatable<OpAlarmDef>, IReferenceType, IOpDescription, IOpChangeState, IOpDynamic
    {
        #region Variables
        /// <summary>
        /// The navigation objects are data members, so a DataContract copy carries the resolved
        /// objects along with the row keys; the public wrapper properties themselves are not
        /// marked.
        /// </summary>
        [DataMember]
        private OpDevice _Device;
        [DataMember]
        private OpMeter _Meter;
        [DataMember]
        private OpLocation _Location;
        [DataMember]
        private OpAlarmType _AlarmType;
        [DataMember]
        private OpDataType _DataTypeAlarm;
        [DataMember]
        private OpDataType _DataTypeConfig;
        [DataMember]
        private OpAlarmText _AlarmText;
        /// <summary>
        /// Both constructors start this as an empty list, and nothing in this class fills it.
        /// </summary>
        [DataMember] public List<OpAlarmDefGroup> CurrentAlarmDefGroups;
        #endregion
        #region Properties
        public long IdAlarmDef
        {
            get { return ID_ALARM_DEF; }
            set { ID_ALARM_DEF = value; }
        }
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        public long? SerialNbr
        {
            get { return SERIAL_NBR; }
            set { SERIAL_NBR = value; }
        }
        public long? IdMeter
        {
            get { return ID_METER; }
            set { ID_METER = value; }
        }
        public long? IdLocation
        {
            get { return ID_LOCATION; }
            set { ID_LOCATION = value; }
        }
        public int IdAlarmType
        {
            get { return ID_ALARM_TYPE; }
            set { ID_ALARM_TYPE = value; }
        }
        public long IdDataTypeAlarm
        {
            get { return ID_DATA_TYPE_ALARM; }
            set { ID_DATA_TYPE_ALARM = value; }
        }
        public long? IdDataTypeConfig
        {
            get { return ID_DATA_TYPE_CONFIG; }
            set { ID_DATA_TYPE_CONFIG = value; }
        }
        public object SystemAlarmValue
        {
            get { return SYSTEM_ALARM_VALUE; }
            set { SYSTEM_ALARM_VALUE = value; }
        }
        public bool IsEnabled
        {
            get { return IS_ENABLED; }
            set { IS_ENABLED = value; }
        }
        public long? IdAlarmText
        {
            get { return ID_ALARM_TEXT; }
            set { ID_ALARM_TEXT = value; }
        }
        public long? IdAlarmData
        {
            get { return ID_ALARM_DATA; }
            set { ID_ALARM_DATA = value; }
        }
        public bool CheckLastAlarm
        {
            get { return CHECK_LAST_ALARM; }
            set { CHECK_LAST_ALARM = value; }
        }
        public int SuspensionTime
        {
            get { return SUSPENSION_TIME; }
            set { SUSPENSION_TIME = value; }
        }
        public bool IsConfirmable
        {
            get { return IS_CONFIRMABLE; }
            set { IS_CONFIRMABLE = value; }
        }
        public int IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }

        /// <summary>
        /// Setting a device also sets SERIAL_NBR from it, and setting null clears SERIAL_NBR;
        /// meter, location, data type config and alarm text follow the same pattern with their
        /// nullable keys.
        /// </summary>
        public OpDevice Device
        {
            get { return _Device; }
            set
            {
                _Device = value;
                SERIAL_NBR = value == null ? (long?)null : value.SERIAL_NBR;
            }
        }

        public OpMeter Meter
        {
            get { return _Meter; }
            set
            {
                _Meter = value;
                ID_METER = value == null ? (long?)null : value.ID_METER;
            }
        }

        public OpLocation Location
        {
            get { return _Location; }
            set
            {
                _Location = value;
                ID_LOCATION = value == null ? (long?)null : value.ID_LOCATION;
            }
        }

        /// <summary>
        /// ID_ALARM_TYPE and ID_DATA_TYPE_ALARM are not nullable, so here and in DataTypeAlarm a
        /// null object writes 0 rather than null.
        /// </summary>
        public OpAlarmType AlarmType
        {
            get { return _AlarmType; }
            set
            {
                _AlarmType = value;
                ID_ALARM_TYPE = value == null ? 0 : value.ID_ALARM_TYPE;
            }
        }

        public OpDataType DataTypeAlarm
        {
            get { return _DataTypeAlarm; }
            set
            {
                _DataTypeAlarm = value;
                ID_DATA_TYPE_ALARM = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        public OpDataType DataTypeConfig
        {
            get { return _DataTypeConfig; }
            set
            {
                _DataTypeConfig = value;
                ID_DATA_TYPE_CONFIG = value == null ? (long?)null : value.ID_DATA_TYPE;
            }
        }

        public OpAlarmText AlarmText
        {
            get { return _AlarmText; }
            set
            {
                _AlarmText = value;
                ID_ALARM_TEXT = value == null ? (long?)null : value.ID_ALARM_TEXT;
            }
        }

        [DataMember] public OpChangeState OpState { get; set; }

        [DataMember] public bool Visible { get; set; }

        [DataMember] public bool ReadOnly { get; set; }

        /// <summary>
        /// Not marked as a data member, so DataContract serialization does not carry it, unlike
        /// OpState, Visible and ReadOnly.
        /// </summary>
        public int? OrderNbr { get; set; }

        #endregion
        #region Constructors
        public OpAlarmDef()
        {
            this.CurrentAlarmDefGroups = new List<OpAlarmDefGroup>();
            this.OpState = OpChangeState.New;
            DynamicValues = new Dictionary<string, object>();
        }

        /// <summary>
        /// Copies the row through the base constructor but still marks the object New, exactly as
        /// the parameterless constructor does.
        /// </summary>
        public OpAlarmDef(DB_ALARM_DEF clone)
            : base(clone)
        {
            this.CurrentAlarmDefGroups = new List<OpAlarmDefGroup>();
            this.OpState = OpChangeState.New;
            DynamicValues = new Dictionary<string, object>();
        }

        /// <summary>
        /// Returns NAME through GetDescription, so the text is null when NAME is null.
        /// </summary>
        public override string ToString()
        {
            return GetDescription();
        }
        #endregion
        #region Static Methods
        public static List<OpAlarmDef> ConvertList(DB_ALARM_DEF[] db_objects,
            IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Reading Length throws on a null array. Rows are wrapped first, so the later steps work
        /// on the new objects; passing false for loadNavigationProperties keeps only the keys and
        /// leaves the related objects unset.
        /// </summary>
        public static List<OpAlarmDef> ConvertList(DB_ALARM_DEF[] db_objects,
            IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpAlarmDef> ret = new List<OpAlarmDef>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpAlarmDef(db_object));});
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        /// <summary>
        /// Makes one provider call per related kind, seven in all, each with the distinct keys of
        /// the whole list rather than one call per definition; queryDatabase reaches only the
        /// location, meter and device calls. A null or empty list does nothing.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpAlarmDef> list, IDataProvider dataProvider, bool queryDatabase = false)
        {
            if (list != null && list.Count > 0)
            {
                // ToDictionary throws if a provider returns two items with the same key.
                var locations = dataProvider.GetLocation(list.Where(w => w.ID_LOCATION != null).Select(l => l.ID_LOCATION.Value).Distinct().ToArray(), queryDatabase, true, true).ToDictionary(l => l.ID_LOCATION);
                var meters = dataProvider.GetMeter(list.Where(w => w.ID_METER != null).Select(l => l.ID_METER == null ? long.MinValue : l.ID_METER.Value).Distinct().ToArray(), queryDatabase, true, true).ToDictionary(l => l.ID_METER);
                var devices = dataProvider.GetDevice(list.Where(w => w.SERIAL_NBR != null).Select(l => l.SERIAL_NBR == null ? long.MinValue : l.SERIAL_NBR.Value).Distinct().ToArray(), queryDatabase, true, true).ToDictionary(l => l.SERIAL_NBR);
                // ID_ALARM_TYPE cannot be null, so the distinct values of every definition are
                // requested with no filter on the value.
                var alarmTypes = dataProvider.GetAlarmType(list.Select(l => l.ID_ALARM_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_ALARM_TYPE);

                var alarmTexts = dataProvider.GetAlarmText(list.Where(w => w.ID_ALARM_TEXT != null).Select(l => l.ID_ALARM_TEXT == null ? long.MinValue : l.ID_ALARM_TEXT.Value).Distinct().ToArray()).ToDictionary(l => l.ID_ALARM_TEXT);
                // Alarm data types are requested only for keys above 0, matching the guard in the
                // loop, since 0 is what the setter writes when there is no data type.
                var dataTypesAlarm = dataProvider.GetDataType(list.Where(l => l.ID_DATA_TYPE_ALARM > 0).Select(l => l.ID_DATA_TYPE_ALARM).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);
                var dataTypesConfig = dataProvider.GetDataType(list.Where(l => l.ID_DATA_TYPE_CONFIG != null).Select(l => l.ID_DATA_TYPE_CONFIG == null ? long.MinValue : l.ID_DATA_TYPE_CONFIG.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);

                // Each assignment goes through the property setter, which rewrites the key column
                // from the found object. The null checks guard the .Value reads; for example, a
                // definition with SERIAL_NBR null keeps Device unset.
                foreach (OpAlarmDef alarmDef in list)
                {
                    if (alarmDef.SERIAL_NBR != null)
                    {
                        alarmDef.Device = devices.TryGetValue(alarmDef.SERIAL_NBR.Value);
                    }
                    if (alarmDef.ID_METER != null)
                    {
                        alarmDef.Meter = meters.TryGetValue(alarmDef.ID_METER.Value);
                    }
                    if (alarmDef.ID_LOCATION != null)
                    {
                        alarmDef.Location = locations.TryGetValue(alarmDef.ID_LOCATION.Value);
                    }
                    // Assigned without a guard because ID_ALARM_TYPE always has a value.
                    alarmDef.AlarmType = alarmTypes.TryGetValue(alarmDef.ID_ALARM_TYPE);
                    if (alarmDef.ID_ALARM_TEXT != null)
                    {
                        alarmDef.AlarmText = alarmTexts.TryGetValue(alarmDef.ID_ALARM_TEXT.Value);
                    }
                    if (alarmDef.ID_DATA_TYPE_ALARM > 0)
                    {
                        alarmDef.DataTypeAlarm = dataTypesAlarm.TryGetValue(alarmDef.ID_DATA_TYPE_ALARM);
                    }
                    if (alarmDef.ID_DATA_TYPE_CONFIG != null)
                    {
                        alarmDef.DataTypeConfig = dataTypesConfig.TryGetValue(alarmDef.ID_DATA_TYPE_CONFIG.Value);
                    }
                }

            }
        }

        private static void LoadCustomData(ref List<OpAlarmDef> list, IDataProvider dataProvider)
        {

        }
        #endregion
        #region IComparable Members
        /// <summary>
        /// Orders by NAME with string comparison, so "Alpha" sorts before "Beta". The result is 0
        /// when this name is null or the argument is not an OpAlarmDef, so a sort treats such items
        /// as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAlarmDef)
            {
                if (ToString() != null)
                    return ToString().CompareTo(((OpAlarmDef)obj).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }

        #endregion
        #region IEquatable Members
        /// <summary>
        /// The null test goes through the overloaded ==. With a non-null argument, that operator
        /// calls Equals once more with null, and that call ends in the ReferenceEquals branch, so
        /// there is no endless recursion. Two instances with the same IdAlarmDef are equal even if
        /// every other field differs.
        /// </summary>
        public bool Equals(OpAlarmDef other)
        {
            if (other == (OpAlarmDef)null)
            {
                return false;
            }
            return (this.IdAlarmDef.Equals(other.IdAlarmDef));
        }
        #endregion
        #region IOpReference Members

        public object GetReferenceKey()
        {
            return this.IdAlarmDef;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.AlarmDefinition;
        }

        #endregion
        #region IOpDescription Members

        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return NAME;
        }

        #endregion
        #region Overrides
        /// <summary>
        /// Any other object, including a plain DB_ALARM_DEF, is compared by the base class.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpAlarmDef)
            {
                return IdAlarmDef == ((OpAlarmDef)obj).IdAlarmDef;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Two nulls are equal and a null never equals an instance; otherwise IdAlarmDef decides.
        /// </summary>
        public static bool operator ==(OpAlarmDef left, OpAlarmDef right)
        {
            if (ReferenceEquals(left, null))
            {
                return (ReferenceEquals(right, null));
            }
            else
            {
                return (left.Equals(right));
            }
        }

        public static bool operator !=(OpAlarmDef left, OpAlarmDef right)
        {
            if (ReferenceEquals(left, null))
            {
                return (!ReferenceEquals(right, null));
            }
            else
            {
                return (!left.Equals(right));
            }
        }

        /// <summary>
        /// Hashes the same key that Equals compares, so equal definitions share a bucket in a
        /// HashSet or Dictionary, and duplicates by id collapse.
        /// </summary>
        public override int GetHashCode()
        {
            return IdAlarmDef.GetHashCode();
        }
        #endregion

        #region IOpDynamic Members

        /// <summary>
        /// Key and Owner expose the id and the object itself to the dynamic-value interface.
        /// </summary>
        [XmlIgnore]
        public object Key
        {
            get { return IdAlarmDef; }
        }

        /// <summary>
        /// The backing field, not the property, is the data member, so dynamic values travel in
        /// DataContract serialization while the property is excluded from XML serialization. Both
        /// constructors create it empty, but the setter accepts any value, null included.
        /// </summary>
        [DataMember]
        private Dictionary<string, object> dynamicValues;

        [XmlIgnore]
        public Dictionary<string, object> DynamicValues
        {
            get { return dynamicValues; }
            set { dynamicValues = value; }
        }

        [XmlIgnore]
        public object Owner
        {
            get { return this; }
        }
        #endregion
    }
}
