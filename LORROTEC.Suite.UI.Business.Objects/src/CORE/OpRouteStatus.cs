/*
 * A route status record with an id and a name, plus a nested Enum whose members name status ids.
 * Objects made in code start New. Equality and hashing use IdRouteStatus, while display and
 * ordering use Name.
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
    /// Business object of route status.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpRouteStatus : IComparable, IEquatable<OpRouteStatus>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_ROUTE_STATUS;
        [DataMember]
        public string NAME;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdRouteStatus { get { return ID_ROUTE_STATUS; } set { ID_ROUTE_STATUS = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpRouteStatus()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Returns null when no name is set, and CompareTo then treats this status as equal to
            // every other.
            return Name;
        }

        /// <summary>
        /// Route (work order) status ids, in the order of the status flags of
        /// SmsNotificationOptions.WorkOrderOptions.
        /// </summary>
        [Serializable]
        [DataContract]
        public enum Enum : int
        {
            /// <summary>
            /// Members start at 1, so none has the value 0 that default(Enum) holds.
            /// </summary>
            Planned = 1,
            Accepted = 2,
            InProgress = 3,
            Finished = 4,
        }

        /// <summary>
        /// Sorts by the name text, so the names decide the order rather than the ids or the Enum
        /// values. Arguments of other types compare equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpRouteStatus)
                return ToString() != null ? ToString().CompareTo((obj as OpRouteStatus).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpRouteStatus other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdRouteStatus.Equals(other.IdRouteStatus);
        }

        /// <summary>
        /// Arguments that are not an OpRouteStatus, including null, end in object reference
        /// equality and give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpRouteStatus)
                return Equals((obj as OpRouteStatus));
            return base.Equals(obj);
        }

        /// <summary>
        /// Null on both sides is equal. Otherwise two statuses with IdRouteStatus 3 are == whatever
        /// their names.
        /// </summary>
        public static bool operator ==(OpRouteStatus left, OpRouteStatus right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpRouteStatus left, OpRouteStatus right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Hashes the id to agree with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdRouteStatus.GetHashCode();
        }

        #endregion Methods
    }
}
