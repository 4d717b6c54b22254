/*
 * Holds a task group identified solely by ID_TASK_GROUP, starting in the New change state. Its
 * equality members and hash code all rest on that id, so duplicates by id collapse in hashed
 * collections. Comparison for sorting goes through the ToString text instead of the numeric id.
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
    /// Business object of task group.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTaskGroup : IComparable, IEquatable<OpTaskGroup>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_TASK_GROUP;

        #endregion Fields

        #region Properties

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing the id twice, since it already writes the
        /// public field.
        /// </summary>
        [XmlIgnore]
        public int IdTaskGroup { get { return ID_TASK_GROUP; } set { ID_TASK_GROUP = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpTaskGroup()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Task group [" + IdTaskGroup + "]";
        }

        /// <summary>
        /// Text comparison means "Task group [3]" sorts after "Task group [25]". Any object that is
        /// not a task group compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpTaskGroup)
                return ToString() != null ? ToString().CompareTo((obj as OpTaskGroup).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpTaskGroup other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Only the id matters, so a group whose id is still the default 0 equals every other
            // such group.
            return this.IdTaskGroup.Equals(other.IdTaskGroup);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpTaskGroup)
                return Equals((obj as OpTaskGroup));
            return base.Equals(obj);
        }

        public static bool operator ==(OpTaskGroup left, OpTaskGroup right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpTaskGroup left, OpTaskGroup right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdTaskGroup.GetHashCode();
        }

        #endregion Methods
    }
}
