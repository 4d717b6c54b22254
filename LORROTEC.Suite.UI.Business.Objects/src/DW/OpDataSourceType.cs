/*
 * Holds a data source type keyed by an int id, with a change-state flag. Serialization carries the
 * public field, and the XmlIgnore property over it keeps XML output to a single id value. Equals,
 * both operators and the hash all reduce to that id, whereas CompareTo orders by ToString text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    /// <summary>
    /// Business object of data source type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDataSourceType : IComparable, IEquatable<OpDataSourceType>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_DATA_SOURCE_TYPE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdDataSourceType { get { return ID_DATA_SOURCE_TYPE; } set { ID_DATA_SOURCE_TYPE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpDataSourceType()
        {
            // This is the starting state for every instance, so callers must reassign OpState to
            // mark anything else.
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Data source type [" + IdDataSourceType + "]";
        }

        public int CompareTo(object obj)
        {
            // Example: ids 2 and 10 give "Data source type [2]" and "Data source type [10]"; '2'
            // follows '1', so 2 sorts after 10. Arguments of other types return 0.
            if (obj is OpDataSourceType)
                return ToString() != null ? ToString().CompareTo((obj as OpDataSourceType).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpDataSourceType other)
        {
            // ReferenceEquals bypasses the overloaded == operator for the null test.
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdDataSourceType.Equals(other.IdDataSourceType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDataSourceType)
                return Equals((obj as OpDataSourceType));
            return base.Equals(obj);
        }

        public static bool operator ==(OpDataSourceType left, OpDataSourceType right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDataSourceType left, OpDataSourceType right)
        {
            // Defined as the negation of == so both operators agree in every case, nulls included.
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Uses the same id as Equals; altering it while the object is a dictionary key or set
            // member loses it.
            return this.IdDataSourceType.GetHashCode();
        }

        #endregion Methods
    }
}
