/*
 * Wraps a FAULT_CODE_TYPE record in id and name properties over the base-class fields and tracks a
 * change state. Objects made in code start as New, and objects built from a record start as
 * Loaded. Equality and hashing use IdFaultCodeType, and ordering and display use Name.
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
    /// Business object of fault code type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpFaultCodeType : DB_FAULT_CODE_TYPE, IComparable, IEquatable<OpFaultCodeType>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// Each wrapper only forwards to its base-class field and is hidden from XmlSerializer.
        /// </summary>
        [XmlIgnore]
        public int IdFaultCodeType { get { return ID_FAULT_CODE_TYPE; } set { ID_FAULT_CODE_TYPE = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpFaultCodeType()
        {
            OpState = OpChangeState.New;
        }

        public OpFaultCodeType(DB_FAULT_CODE_TYPE clone)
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
        /// Compares by Name text. A null Name on this side gives 0, and a null Name only on the
        /// other side gives a positive result. Any other type compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpFaultCodeType)
                return ToString() != null ? ToString().CompareTo((obj as OpFaultCodeType).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// Types sharing an id are equal even when their names differ.
        /// </summary>
        public bool Equals(OpFaultCodeType other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdFaultCodeType.Equals(other.IdFaultCodeType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpFaultCodeType)
                return Equals((obj as OpFaultCodeType));
            return base.Equals(obj);
        }

        /// <summary>
        /// A null left side equals only a null right side; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(OpFaultCodeType left, OpFaultCodeType right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpFaultCodeType left, OpFaultCodeType right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The hash uses the same id as Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdFaultCodeType.GetHashCode();
        }

        #endregion Methods
    }
}
