/*
 * Wraps a device driver record, adding typed id and name accessors and an OpState that is New when
 * built in code and Loaded when copied from a record. Equality and hashing use the id, but
 * ordering uses the name, so two drivers with different ids and the same name are unequal yet
 * compare as 0.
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
    /// Business object of device driver.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceDriver : DB_DEVICE_DRIVER, IComparable, IEquatable<OpDeviceDriver>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public int IdDeviceDriver { get { return ID_DEVICE_DRIVER; } set { ID_DEVICE_DRIVER = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpDeviceDriver()
        {
            OpState = OpChangeState.New;
        }

        public OpDeviceDriver(DB_DEVICE_DRIVER clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Returns Name unchanged, so the result may be null.
            return Name;
        }

        public int CompareTo(object obj)
        {
            // When this driver's name is null the result is 0; when only the other driver's name
            // is null, comparing a string with null gives a positive result.
            if (obj is OpDeviceDriver)
                return ToString() != null ? ToString().CompareTo((obj as OpDeviceDriver).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpDeviceDriver other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdDeviceDriver.Equals(other.IdDeviceDriver);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDeviceDriver)
                return Equals((obj as OpDeviceDriver));
            // Arguments that are not drivers fall back to the inherited record's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpDeviceDriver left, OpDeviceDriver right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDeviceDriver left, OpDeviceDriver right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Hashes IdDeviceDriver, matching Equals.
            return this.IdDeviceDriver.GetHashCode();
        }

        #endregion Methods
    }
}
