/*
 * Holds one transmission type, identified by an int id, with a change state that starts as New.
 * The id drives Equals, GetHashCode and both operators, so instances with the same id are treated
 * as equal. CompareTo orders by the ToString text, which embeds the id.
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
    /// Business object of transmission type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTransmissionType : IComparable, IEquatable<OpTransmissionType>, IOpChangeState
    {
        #region Fields

        /// <summary>
        /// DataContract and XmlSerializer both read this public field; IdTransmissionType is only a
        /// wrapper over it.
        /// </summary>
        [DataMember]
        public int ID_TRANSMISSION_TYPE;

        #endregion Fields

        #region Properties

        /// <summary>
        /// XmlIgnore keeps the id from being serialized twice, once through the field and once
        /// through this property.
        /// </summary>
        [XmlIgnore]
        public int IdTransmissionType { get { return ID_TRANSMISSION_TYPE; } set { ID_TRANSMISSION_TYPE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpTransmissionType()
        {
            // Each new instance is marked New until some other code changes OpState.
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Transmission type [" + IdTransmissionType + "]";
        }

        public int CompareTo(object obj)
        {
            // String ordering puts id 10 before id 2, since "Transmission type [10]" differs first
            // at '1' versus '2'; a non-matching type gives 0.
            if (obj is OpTransmissionType)
                return ToString() != null ? ToString().CompareTo((obj as OpTransmissionType).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpTransmissionType other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdTransmissionType.Equals(other.IdTransmissionType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpTransmissionType)
                return Equals((obj as OpTransmissionType));
            return base.Equals(obj);
        }

        public static bool operator ==(OpTransmissionType left, OpTransmissionType right)
        {
            // The null check comes first because calling Equals on a null left operand would
            // throw; null == null is true.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpTransmissionType left, OpTransmissionType right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Uses the same id as Equals, which keeps hashing consistent with equality.
            return this.IdTransmissionType.GetHashCode();
        }

        #endregion Methods
    }
}
