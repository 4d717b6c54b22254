/*
 * Wraps a DEVICE_TYPE_PROFILE_STEP record in id and name properties over the base-class fields and
 * tracks a change state. Objects made in code start as New, and objects built from a record start
 * as Loaded. Equality and hashing use IdDeviceTypeProfileStep, and ordering uses Name.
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
    /// Business object of device type profile step.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceTypeProfileStep : DB_DEVICE_TYPE_PROFILE_STEP, IComparable, IEquatable<OpDeviceTypeProfileStep>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// Each wrapper only forwards to its base-class field and is hidden from XmlSerializer.
        /// </summary>
        [XmlIgnore]
        public int IdDeviceTypeProfileStep { get { return ID_DEVICE_TYPE_PROFILE_STEP; } set { ID_DEVICE_TYPE_PROFILE_STEP = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpDeviceTypeProfileStep()
        {
            OpState = OpChangeState.New;
        }

        public OpDeviceTypeProfileStep(DB_DEVICE_TYPE_PROFILE_STEP clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns Name unchanged, which may be null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Compares by Name text. A null Name on this side yields 0, and a null Name only on the
        /// other side yields a positive result. Objects of any other type compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDeviceTypeProfileStep)
                return ToString() != null ? ToString().CompareTo((obj as OpDeviceTypeProfileStep).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// Steps with the same id are equal even when their names differ, and a null other is never
        /// equal.
        /// </summary>
        public bool Equals(OpDeviceTypeProfileStep other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdDeviceTypeProfileStep.Equals(other.IdDeviceTypeProfileStep);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDeviceTypeProfileStep)
                return Equals((obj as OpDeviceTypeProfileStep));
            return base.Equals(obj);
        }

        /// <summary>
        /// A null left side equals only a null right side; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(OpDeviceTypeProfileStep left, OpDeviceTypeProfileStep right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDeviceTypeProfileStep left, OpDeviceTypeProfileStep right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The hash follows the id, as Equals does.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdDeviceTypeProfileStep.GetHashCode();
        }

        #endregion Methods
    }
}
