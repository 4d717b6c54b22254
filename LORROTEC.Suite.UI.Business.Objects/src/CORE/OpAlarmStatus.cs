/*
 * Represents an alarm status by its integer id alone, with OpState telling whether the instance is
 * new. Equality and the hash code both use IdAlarmStatus, and ordering compares the "Alarm status
 * [id]" texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Business object of alarm status.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpAlarmStatus : IComparable, IEquatable<OpAlarmStatus>, IOpChangeState
    {
        #region Fields

        /// <summary>
        /// This is the only data field. Its property wrapper is XmlIgnore, so the XML carries the
        /// value once, through this field.
        /// </summary>
        [DataMember]
        public int ID_ALARM_STATUS;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdAlarmStatus { get { return ID_ALARM_STATUS; } set { ID_ALARM_STATUS = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpAlarmStatus()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Alarm status [" + IdAlarmStatus + "]";
        }

        /// <summary>
        /// Ordering is textual: status 100 sorts before status 20 because '1' comes before '2'.
        /// Arguments of other types give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAlarmStatus)
                return ToString() != null ? ToString().CompareTo((obj as OpAlarmStatus).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpAlarmStatus other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdAlarmStatus.Equals(other.IdAlarmStatus);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpAlarmStatus)
                return Equals((obj as OpAlarmStatus));
            // The only base is object, so this is reference equality and any argument that is not
            // a status, null included, is unequal.
            return base.Equals(obj);
        }

        public static bool operator ==(OpAlarmStatus left, OpAlarmStatus right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpAlarmStatus left, OpAlarmStatus right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Equal ids give equal hashes, as Equals needs. Keep the id fixed while the object
            // sits in a hashed collection.
            return this.IdAlarmStatus.GetHashCode();
        }

        #endregion Methods
    }
}
