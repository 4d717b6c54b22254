/*
 * Wraps an action type group record with change tracking. New objects start New, and record-built
 * ones start Loaded. Identity and hashing go by IdActionTypeGroup alone, and ordering compares the
 * ToString texts built from that id.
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
    /// Business object of action type group.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpActionTypeGroup : DB_ACTION_TYPE_GROUP, IComparable, IEquatable<OpActionTypeGroup>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public int IdActionTypeGroup { get { return ID_ACTION_TYPE_GROUP; } set { ID_ACTION_TYPE_GROUP = value; } }
        [XmlIgnore]
        public int IdActionTypeGroupType { get { return ID_ACTION_TYPE_GROUP_TYPE; } set { ID_ACTION_TYPE_GROUP_TYPE = value; } }
        /// <summary>
        /// Maps the nullable parent column directly; null passes through in both directions.
        /// </summary>
        [XmlIgnore]
        public int? IdParentGroup { get { return ID_PARENT_GROUP; } set { ID_PARENT_GROUP = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpActionTypeGroup()
        {
            OpState = OpChangeState.New;
        }

        public OpActionTypeGroup(DB_ACTION_TYPE_GROUP clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // The text contains only the id, so any two groups with the same id display alike
            // whatever their other fields hold.
            return "Action type group [" + IdActionTypeGroup + "]";
        }

        public int CompareTo(object obj)
        {
            if (obj is OpActionTypeGroup)
                return ToString() != null ? ToString().CompareTo((obj as OpActionTypeGroup).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpActionTypeGroup other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Neither the group type nor the parent takes part in equality.
            return this.IdActionTypeGroup.Equals(other.IdActionTypeGroup);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpActionTypeGroup)
                return Equals((obj as OpActionTypeGroup));
            return base.Equals(obj);
        }

        public static bool operator ==(OpActionTypeGroup left, OpActionTypeGroup right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpActionTypeGroup left, OpActionTypeGroup right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals. Changing the id while the object sits in a hash-based
            // collection leaves it under its old hash.
            return this.IdActionTypeGroup.GetHashCode();
        }

        #endregion Methods
    }
}
