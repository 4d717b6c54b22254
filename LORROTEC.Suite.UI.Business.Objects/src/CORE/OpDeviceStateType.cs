/*
 * Wraps a DEVICE_STATE_TYPE record in readable properties over the base-class fields and tracks a
 * change state. Objects made in code start as New, and objects built from a record start as
 * Loaded. The type carries an empty nested Enum. Equality and hashing use IdDeviceStateType, while
 * ordering and display use Name.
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
    /// Business object of device state type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceStateType : DB_DEVICE_STATE_TYPE, IComparable, IEquatable<OpDeviceStateType>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// Each wrapper only forwards to its base-class field and is hidden from XmlSerializer.
        /// </summary>
        [XmlIgnore]
        public int IdDeviceStateType { get { return ID_DEVICE_STATE_TYPE; } set { ID_DEVICE_STATE_TYPE = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }
        [XmlIgnore]
        public string Description { get { return DESCRIPTION; } set { DESCRIPTION = value; } }
        [XmlIgnore]
        public long? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpDeviceStateType()
        {
            OpState = OpChangeState.New;
        }

        public OpDeviceStateType(DB_DEVICE_STATE_TYPE clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Device state type ids (ID_DEVICE_STATE_TYPE) passed where a state is chosen by value.
        /// </summary>
        [Serializable]
        [DataContract]
        public enum Enum : int
        {
        }

        /// <summary>
        /// Returns Name as it stands, so it can be null when no name is set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Compares by Name text. If this Name is null the result is 0 whatever the other is; if
        /// only the other Name is null, string.CompareTo(null) gives a positive result. Any object
        /// that is not an OpDeviceStateType compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDeviceStateType)
                return ToString() != null ? ToString().CompareTo((obj as OpDeviceStateType).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// Equality ignores Name and Description: two types with the same id are equal even when
        /// their texts differ.
        /// </summary>
        public bool Equals(OpDeviceStateType other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdDeviceStateType.Equals(other.IdDeviceStateType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDeviceStateType)
                return Equals((obj as OpDeviceStateType));
            return base.Equals(obj);
        }

        /// <summary>
        /// A null left side equals only a null right side; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(OpDeviceStateType left, OpDeviceStateType right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDeviceStateType left, OpDeviceStateType right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The hash uses the same id as Equals, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdDeviceStateType.GetHashCode();
        }

        #endregion Methods
    }
}
