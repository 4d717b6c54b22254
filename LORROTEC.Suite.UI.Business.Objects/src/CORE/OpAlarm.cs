/*
 * Wraps an alarm record with change tracking and identity by id. Objects made in code start New,
 * and those built from a record start Loaded. Equality and hashing use IdAlarm alone, and ordering
 * compares the ToString texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// An alarm of the CORE database (ALARM row); the DW alarm is a different type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpAlarm : DB_ALARM, IComparable, IEquatable<OpAlarm>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public long IdAlarm { get { return ID_ALARM; } set { ID_ALARM = value; } }
        [XmlIgnore]
        public long IdAlarmEvent { get { return ID_ALARM_EVENT; } set { ID_ALARM_EVENT = value; } }
        [XmlIgnore]
        public int IdAlarmStatus { get { return ID_ALARM_STATUS; } set { ID_ALARM_STATUS = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpAlarm()
        {
            OpState = OpChangeState.New;
        }

        public OpAlarm(DB_ALARM clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Only the alarm id appears in the text; neither the event nor the status is shown.
            return "Alarm [" + IdAlarm + "]";
        }

        public int CompareTo(object obj)
        {
            if (obj is OpAlarm)
                return ToString() != null ? ToString().CompareTo((obj as OpAlarm).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpAlarm other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Two alarms with the same id are equal even if their status or event differ.
            return this.IdAlarm.Equals(other.IdAlarm);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpAlarm)
                return Equals((obj as OpAlarm));
            return base.Equals(obj);
        }

        public static bool operator ==(OpAlarm left, OpAlarm right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpAlarm left, OpAlarm right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Matches Equals. Changing IdAlarm while the object is held in a hash set changes the
            // bucket it belongs in.
            return this.IdAlarm.GetHashCode();
        }

        #endregion Methods
    }
}
