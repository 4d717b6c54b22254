/*
 * Wraps an action type record with change tracking. Objects made in code start New, and those
 * built from a record start Loaded. Equality and hashing use IdActionType alone, while ordering
 * and display use Name.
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
    /// Business object of action type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpActionType : DB_ACTION_TYPE, IComparable, IEquatable<OpActionType>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public int IdActionType { get { return ID_ACTION_TYPE; } set { ID_ACTION_TYPE = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpActionType()
        {
            OpState = OpChangeState.New;
        }

        public OpActionType(DB_ACTION_TYPE clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Returns NAME as it is, which may be null.
            return Name;
        }

        public int CompareTo(object obj)
        {
            if (obj is OpActionType)
                return ToString() != null ? ToString().CompareTo((obj as OpActionType).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpActionType other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Only the id counts, so a renamed type still equals its stored copy.
            return this.IdActionType.Equals(other.IdActionType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpActionType)
                return Equals((obj as OpActionType));
            return base.Equals(obj);
        }

        public static bool operator ==(OpActionType left, OpActionType right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpActionType left, OpActionType right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Hashes the same id that Equals compares, so equal objects share a hash.
            return this.IdActionType.GetHashCode();
        }

        #endregion Methods
    }
}
