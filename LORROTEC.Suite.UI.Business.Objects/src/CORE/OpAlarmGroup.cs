/*
 * Wraps an ALARM_GROUP row as a business object with an id and a name. It is marked New when
 * created in code and Loaded when built from a DB_ALARM_GROUP. The name serves as display text and
 * sort key, while equality and hashing use only IdAlarmGroup.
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
    /// Business object of alarm group.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpAlarmGroup : DB_ALARM_GROUP, IComparable, IEquatable<OpAlarmGroup>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public int IdAlarmGroup { get { return ID_ALARM_GROUP; } set { ID_ALARM_GROUP = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpAlarmGroup()
        {
            OpState = OpChangeState.New;
        }

        public OpAlarmGroup(DB_ALARM_GROUP clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // The name is returned as it is, so the result may be null.
            return Name;
        }

        /// <summary>
        /// Names are compared with string.CompareTo. When this name is null the result is 0
        /// whatever the other holds. When only the other's name is null, a non-null name sorts
        /// after it, so "Alpha" sorts after a group with no name. Other types compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAlarmGroup)
                return ToString() != null ? ToString().CompareTo((obj as OpAlarmGroup).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpAlarmGroup other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Groups with the same id are equal even when their names differ.
            return this.IdAlarmGroup.Equals(other.IdAlarmGroup);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpAlarmGroup)
                return Equals((obj as OpAlarmGroup));
            return base.Equals(obj);
        }

        public static bool operator ==(OpAlarmGroup left, OpAlarmGroup right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpAlarmGroup left, OpAlarmGroup right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdAlarmGroup.GetHashCode();
        }

        #endregion Methods
    }
}
