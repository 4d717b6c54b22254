/*
 * Represents a transmission driver type row as a business object, with Id and Name properties
 * reading and writing the DB_TRANSMISSION_DRIVER_TYPE fields directly. OpState is New for a
 * hand-built instance and Loaded for one made from a row. Display and sorting use Name, while
 * equality and hashing use the id. So two types with the same name but different ids sort together
 * yet stay unequal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB.DAQ;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    /// <summary>
    /// Business object of transmission driver type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTransmissionDriverType : DB_TRANSMISSION_DRIVER_TYPE, IComparable, IEquatable<OpTransmissionDriverType>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public int IdTransmissionDriverType { get { return ID_TRANSMISSION_DRIVER_TYPE; } set { ID_TRANSMISSION_DRIVER_TYPE = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpTransmissionDriverType()
        {
            OpState = OpChangeState.New;
        }

        public OpTransmissionDriverType(DB_TRANSMISSION_DRIVER_TYPE clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Returns null when Name is unset, and CompareTo checks for that.
            return Name;
        }

        public int CompareTo(object obj)
        {
            if (obj is OpTransmissionDriverType)
                return ToString() != null ? ToString().CompareTo((obj as OpTransmissionDriverType).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpTransmissionDriverType other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdTransmissionDriverType.Equals(other.IdTransmissionDriverType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpTransmissionDriverType)
                return Equals((obj as OpTransmissionDriverType));
            // Any other object is left to the base class's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpTransmissionDriverType left, OpTransmissionDriverType right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpTransmissionDriverType left, OpTransmissionDriverType right)
        {
            // Built on ==, so null on both sides gives false.
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Matches Equals by using only the id.
            return this.IdTransmissionDriverType.GetHashCode();
        }

        #endregion Methods
    }
}
