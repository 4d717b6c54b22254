/*
 * Identifies an object by the long ID_SERVICE_CUSTOM and tracks its change state, starting New in
 * code. Display, ordering, equality and hashing are all derived from that id.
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
    /// Business object of service custom.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpServiceCustom : IComparable, IEquatable<OpServiceCustom>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public long ID_SERVICE_CUSTOM;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public long IdServiceCustom { get { return ID_SERVICE_CUSTOM; } set { ID_SERVICE_CUSTOM = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpServiceCustom()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// For id 8 this gives "Service custom [8]".
        /// </summary>
        public override string ToString()
        {
            return "Service custom [" + IdServiceCustom + "]";
        }

        /// <summary>
        /// The order is by text, not number, so "Service custom [100]" sorts before "Service custom
        /// [99]". Arguments that are not an OpServiceCustom compare equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpServiceCustom)
                return ToString() != null ? ToString().CompareTo((obj as OpServiceCustom).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// Equal exactly when the ids match; OpState plays no part.
        /// </summary>
        public bool Equals(OpServiceCustom other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdServiceCustom.Equals(other.IdServiceCustom);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpServiceCustom)
                return Equals((obj as OpServiceCustom));
            return base.Equals(obj);
        }

        /// <summary>
        /// Both null is equal and one null is not; otherwise the id comparison decides.
        /// </summary>
        public static bool operator ==(OpServiceCustom left, OpServiceCustom right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpServiceCustom left, OpServiceCustom right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Hashes the id, so equal objects share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdServiceCustom.GetHashCode();
        }

        #endregion Methods
    }
}
