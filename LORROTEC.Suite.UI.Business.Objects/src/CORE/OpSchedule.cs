/*
 * A schedule identified by the integer ID_SCHEDULE, with a change state that starts New when built
 * in code. Display, ordering, equality and hashing all derive from that id.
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
    /// Business object of schedule.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpSchedule : IComparable, IEquatable<OpSchedule>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_SCHEDULE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdSchedule { get { return ID_SCHEDULE; } set { ID_SCHEDULE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpSchedule()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// For id 5 this yields "Schedule [5]".
        /// </summary>
        public override string ToString()
        {
            return "Schedule [" + IdSchedule + "]";
        }

        /// <summary>
        /// Ordering compares the texts, so "Schedule [10]" sorts before "Schedule [2]". An argument
        /// that is not an OpSchedule compares equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpSchedule)
                return ToString() != null ? ToString().CompareTo((obj as OpSchedule).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// Only the id matters, so two schedules with ID_SCHEDULE 0 are equal.
        /// </summary>
        public bool Equals(OpSchedule other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdSchedule.Equals(other.IdSchedule);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpSchedule)
                return Equals((obj as OpSchedule));
            return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal and a null never equals a non-null; every other pair goes to Equals.
        /// </summary>
        public static bool operator ==(OpSchedule left, OpSchedule right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpSchedule left, OpSchedule right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Equal ids give equal hashes, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdSchedule.GetHashCode();
        }

        #endregion Methods
    }
}
