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
    /// Transmission driver of the acquisition database (DAQ TRANSMISSION_DRIVER row); the DW driver is a different type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTransmissionDriver : DB_TRANSMISSION_DRIVER, IComparable, IEquatable<OpTransmissionDriver>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public int IdTransmissionDriver { get { return ID_TRANSMISSION_DRIVER; } set { ID_TRANSMISSION_DRIVER = value; } }
        [XmlIgnore]
        public int IdTransmissionDriverType { get { return ID_TRANSMISSION_DRIVER_TYPE; } set { ID_TRANSMISSION_DRIVER_TYPE = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpTransmissionDriver()
        {
            OpState = OpChangeState.New;
        }

        public OpTransmissionDriver(DB_TRANSMISSION_DRIVER clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return Name;
        }

        public int CompareTo(object obj)
        {
            if (obj is OpTransmissionDriver)
                return ToString().CompareTo((obj as OpTransmissionDriver).ToString());
            return 0;
        }

        public bool Equals(OpTransmissionDriver other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdTransmissionDriver.Equals(other.IdTransmissionDriver);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpTransmissionDriver)
                return Equals((obj as OpTransmissionDriver));
            return base.Equals(obj);
        }

        public static bool operator ==(OpTransmissionDriver left, OpTransmissionDriver right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpTransmissionDriver left, OpTransmissionDriver right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdTransmissionDriver.GetHashCode();
        }

        #endregion Methods
    }
}
