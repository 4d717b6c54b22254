/*
 * Wraps an ALARM_EVENT row as a business object whose typed properties read and write the row
 * fields it inherits. The parameterless constructor marks an instance New, and the constructor
 * taking a DB_ALARM_EVENT marks it Loaded. Equality and hashing use only IdAlarmEvent, so two
 * instances with the same id count as the same event. Ordering compares the ToString texts.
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
    /// An alarm event of the CORE database (ALARM_EVENT row); the DW event is a different type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpAlarmEvent : DB_ALARM_EVENT, IComparable, IEquatable<OpAlarmEvent>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public long IdAlarmEvent { get { return ID_ALARM_EVENT; } set { ID_ALARM_EVENT = value; } }
        [XmlIgnore]
        public long IdAlarmDef { get { return ID_ALARM_DEF; } set { ID_ALARM_DEF = value; } }
        [XmlIgnore]
        public bool IsActive { get { return IS_ACTIVE; } set { IS_ACTIVE = value; } }

        /// <summary>
        /// OpState tells callers whether the object was made in code or read from the database.
        /// Unlike the wrapped properties it has no XmlIgnore, so XmlSerializer writes it along with
        /// the rest.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpAlarmEvent()
        {
            OpState = OpChangeState.New;
        }

        public OpAlarmEvent(DB_ALARM_EVENT clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Alarm event [" + IdAlarmEvent + "]";
        }

        /// <summary>
        /// Sorting is by text, not by number: "Alarm event [10]" comes before "Alarm event [9]"
        /// because '1' precedes '9'. Any argument of another type compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAlarmEvent)
                return ToString() != null ? ToString().CompareTo((obj as OpAlarmEvent).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpAlarmEvent other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Only the id decides equality, so the remaining row fields may differ. New instances
            // that still hold the default id 0 are all equal to each other.
            return this.IdAlarmEvent.Equals(other.IdAlarmEvent);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpAlarmEvent)
                return Equals((obj as OpAlarmEvent));
            return base.Equals(obj);
        }

        public static bool operator ==(OpAlarmEvent left, OpAlarmEvent right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpAlarmEvent left, OpAlarmEvent right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The hash follows the id, matching Equals. If IdAlarmEvent changes while the object is in
        /// a HashSet or is a Dictionary key, it stays filed under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdAlarmEvent.GetHashCode();
        }

        #endregion Methods
    }
}
