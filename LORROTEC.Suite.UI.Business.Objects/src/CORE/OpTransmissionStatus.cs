/*
 * Holds one transmission status, identified by an int id, with a change state that starts as New.
 * Equality, hashing and the == and != operators all use the id alone, so two instances with the
 * same id act as the same key in sets and dictionaries. Sorting compares the display text, not the
 * number.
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
    /// Business object of transmission status.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTransmissionStatus : IComparable, IEquatable<OpTransmissionStatus>, IOpChangeState
    {
        #region Fields

        /// <summary>
        /// This public field holds the value for both DataContract and XML serialization;
        /// IdTransmissionStatus only wraps it.
        /// </summary>
        [DataMember]
        public int ID_TRANSMISSION_STATUS;

        #endregion Fields

        #region Properties

        /// <summary>
        /// XmlIgnore stops XmlSerializer from writing the id a second time through this property,
        /// since the public field is already serialized.
        /// </summary>
        [XmlIgnore]
        public int IdTransmissionStatus { get { return ID_TRANSMISSION_STATUS; } set { ID_TRANSMISSION_STATUS = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpTransmissionStatus()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Transmission status [" + IdTransmissionStatus + "]";
        }

        public int CompareTo(object obj)
        {
            // Compares ToString text, so id 10 ("Transmission status [10]") sorts before id 9
            // because '1' < '9'; a non-matching type compares as 0.
            if (obj is OpTransmissionStatus)
                return ToString() != null ? ToString().CompareTo((obj as OpTransmissionStatus).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpTransmissionStatus other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdTransmissionStatus.Equals(other.IdTransmissionStatus);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpTransmissionStatus)
                return Equals((obj as OpTransmissionStatus));
            return base.Equals(obj);
        }

        public static bool operator ==(OpTransmissionStatus left, OpTransmissionStatus right)
        {
            // Handles a null left side here, because left.Equals would throw on null; two nulls
            // compare equal.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpTransmissionStatus left, OpTransmissionStatus right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Hashes the same id that Equals compares, so equal objects always share a hash code.
            return this.IdTransmissionStatus.GetHashCode();
        }

        #endregion Methods
    }
}
