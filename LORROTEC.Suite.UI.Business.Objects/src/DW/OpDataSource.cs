/*
 * Holds a data source identified only by its numeric id, plus a change-state flag. Serialization
 * carries the public field, and the property over it is hidden from XML so the id is written once.
 * Equality, hashing and the operators all reduce to that id, while ordering compares the ToString
 * text.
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
    /// Business object of data source.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDataSource : IComparable, IEquatable<OpDataSource>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public long ID_DATA_SOURCE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public long IdDataSource { get { return ID_DATA_SOURCE; } set { ID_DATA_SOURCE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpDataSource()
        {
            // Each instance built here starts as New until a caller sets OpState.
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Data source [" + IdDataSource + "]";
        }

        public int CompareTo(object obj)
        {
            // Ids order as strings, so [10] sorts before [9]; any other argument, null included,
            // compares as 0.
            if (obj is OpDataSource)
                return ToString() != null ? ToString().CompareTo((obj as OpDataSource).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpDataSource other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdDataSource.Equals(other.IdDataSource);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDataSource)
                return Equals((obj as OpDataSource));
            // Reached only for null or other types, where reference equality with this instance is
            // always false.
            return base.Equals(obj);
        }

        public static bool operator ==(OpDataSource left, OpDataSource right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDataSource left, OpDataSource right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // The hash matches Equals; changing the id of an object used as a hash key loses it.
            return this.IdDataSource.GetHashCode();
        }

        #endregion Methods
    }
}
