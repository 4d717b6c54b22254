/*
 * Wraps a DEVICE_STATE_HISTORY record in readable properties that forward to the base-class
 * fields, plus a typed link to its state type and a change state. Objects made in code start as
 * New, and objects built from a record start as Loaded. Equality and hashing rest on the
 * IdDeviceState number. Ordering rests on the text of ToString, which embeds that number.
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
    /// One period of a device in one state (DEVICE_STATE_HISTORY row); EndTime is null while the state lasts.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceStateHistory : DB_DEVICE_STATE_HISTORY, IComparable, IEquatable<OpDeviceStateHistory>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// The wrappers are hidden from XmlSerializer and only read and write the base-class
        /// fields, with no checks or conversion.
        /// </summary>
        [XmlIgnore]
        public long IdDeviceState { get { return ID_DEVICE_STATE; } set { ID_DEVICE_STATE = value; } }
        [XmlIgnore]
        public long SerialNbr { get { return SERIAL_NBR; } set { SERIAL_NBR = value; } }
        [XmlIgnore]
        public int IdDeviceStateType { get { return ID_DEVICE_STATE_TYPE; } set { ID_DEVICE_STATE_TYPE = value; } }
        [XmlIgnore]
        public DateTime StartTime { get { return START_TIME; } set { START_TIME = value; } }
        [XmlIgnore]
        public DateTime? EndTime { get { return END_TIME; } set { END_TIME = value; } }
        [XmlIgnore]
        public string Notes { get { return NOTES; } set { NOTES = value; } }

        /// <summary>
        /// Marked as a data member, so a data contract serializer writes the linked state type
        /// object together with the row.
        /// </summary>
        [DataMember]
        private OpDeviceStateType _DeviceStateType;
        /// <summary>
        /// Assigning a state type also sets ID_DEVICE_STATE_TYPE (0 for null).
        /// </summary>
        [XmlIgnore]
        public OpDeviceStateType DeviceStateType { get { return _DeviceStateType; } set { _DeviceStateType = value; ID_DEVICE_STATE_TYPE = (value == null) ? 0 : value.ID_DEVICE_STATE_TYPE; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpDeviceStateHistory()
        {
            OpState = OpChangeState.New;
        }

        public OpDeviceStateHistory(DB_DEVICE_STATE_HISTORY clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Device state history [" + IdDeviceState + "]";
        }

        /// <summary>
        /// Sorts by the ToString text, so ids compare as strings: "[12]" sorts before "[3]" because
        /// '1' sorts before '3'. Any object that is not an OpDeviceStateHistory compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDeviceStateHistory)
                return ToString() != null ? ToString().CompareTo((obj as OpDeviceStateHistory).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// Two histories are equal when their ids match, so two unsaved ones that both still hold
        /// id 0 are equal.
        /// </summary>
        public bool Equals(OpDeviceStateHistory other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdDeviceState.Equals(other.IdDeviceState);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDeviceStateHistory)
                return Equals((obj as OpDeviceStateHistory));
            return base.Equals(obj);
        }

        /// <summary>
        /// A null left side equals only a null right side; otherwise Equals decides, and it returns
        /// false for a null right side.
        /// </summary>
        public static bool operator ==(OpDeviceStateHistory left, OpDeviceStateHistory right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDeviceStateHistory left, OpDeviceStateHistory right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The hash follows the id, as Equals does, so a hashed collection finds the object only
        /// under the id it had when added.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdDeviceState.GetHashCode();
        }

        #endregion Methods
    }
}
