/*
 * Represents a protocol by its id as a serializable business object, created in the New change
 * state, with equality, comparison and hashing all keyed on ID_PROTOCOL.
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
    /// Business object of protocol.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpProtocol : IComparable, IEquatable<OpProtocol>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_PROTOCOL;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdProtocol { get { return ID_PROTOCOL; } set { ID_PROTOCOL = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpProtocol()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Protocol [" + IdProtocol + "]";
        }

        public int CompareTo(object obj)
        {
            if (obj is OpProtocol)
                return ToString() != null ? ToString().CompareTo((obj as OpProtocol).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// A null argument is unequal; otherwise only the ids count, so two separately built
        /// protocols with IdProtocol 3 are equal.
        /// </summary>
        public bool Equals(OpProtocol other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdProtocol.Equals(other.IdProtocol);
        }

        /// <summary>
        /// Anything that is not an OpProtocol falls back to reference equality, which is false for
        /// null and for objects of other types.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpProtocol)
                return Equals((obj as OpProtocol));
            return base.Equals(obj);
        }

        /// <summary>
        /// The null check on left is needed because calling Equals on a null left would throw; null
        /// == null is true, and null == instance is false.
        /// </summary>
        public static bool operator ==(OpProtocol left, OpProtocol right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpProtocol left, OpProtocol right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Consistent with Equals, since both use only the id.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdProtocol.GetHashCode();
        }

        #endregion Methods
    }
}
