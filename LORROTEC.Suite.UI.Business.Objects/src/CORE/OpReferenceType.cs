/*
 * Wraps a DB_REFERENCE_TYPE row as a business object that records its change state and exposes the
 * row columns through PascalCase properties. Rows from the data layer go through ConvertList,
 * which builds each object with the copying constructor and so marks it Loaded. Objects made in
 * code with the parameterless constructor start New. Equality and hashing use only the id, while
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
    /// Type of object a reference points at (REFERENCE_TYPE row).
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpReferenceType : DB_REFERENCE_TYPE, IComparable, IEquatable<OpReferenceType>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// These properties read and write the inherited columns directly, so the property and the
        /// column always hold the same value; XmlIgnore keeps the properties out of XML
        /// serialization.
        /// </summary>
        [XmlIgnore]
        public int IdReferenceType { get { return ID_REFERENCE_TYPE; } set { ID_REFERENCE_TYPE = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }
        [XmlIgnore]
        public long? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpReferenceType()
        {
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Copies the columns through the base constructor and then marks the object Loaded;
        /// ConvertList builds every object this way.
        /// </summary>
        public OpReferenceType(DB_REFERENCE_TYPE clone)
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

        /// <summary>
        /// Passes true for loadNavigationProperties, but the overload reads neither that flag nor
        /// the transaction settings.
        /// </summary>
        public static List<OpReferenceType> ConvertList(DB_REFERENCE_TYPE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// One object per row, in the order of the rows; the type has no navigation properties to load.
        /// </summary>
        public static List<OpReferenceType> ConvertList(DB_REFERENCE_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null list throws when Length is read; an empty array gives an empty list.
            List<OpReferenceType> ret = new List<OpReferenceType>(list.Length);
            foreach (DB_REFERENCE_TYPE item in list)
                ret.Add(new OpReferenceType(item));
            return ret;
        }

        /// <summary>
        /// Copies the columns of toCopy into this object; reference types have no navigation or
        /// custom properties, so the flags change nothing.
        /// </summary>
        public void Copy(OpReferenceType toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            this.IdReferenceType = toCopy.IdReferenceType;
            this.Name = toCopy.Name;
            this.IdDescr = toCopy.IdDescr;
            this.OpState = toCopy.OpState;
        }

        /// <summary>
        /// Orders by Name with string.CompareTo. A null Name on this side makes the result 0, and a
        /// non-null Name compares greater than a null one. An argument of any other type also gives
        /// 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpReferenceType)
                return ToString() != null ? ToString().CompareTo((obj as OpReferenceType).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpReferenceType other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdReferenceType.Equals(other.IdReferenceType);
        }

        /// <summary>
        /// Another OpReferenceType goes to the id comparison; any other object, including null,
        /// falls back to the base class's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpReferenceType)
                return Equals((obj as OpReferenceType));
            return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal and a null left side never equals a non-null right. Otherwise the id
        /// decides, so two distinct objects with IdReferenceType 3 are ==.
        /// </summary>
        public static bool operator ==(OpReferenceType left, OpReferenceType right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpReferenceType left, OpReferenceType right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects share a hash. Changing
        /// IdReferenceType while the object is a key in a hashed collection leaves it under its old
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdReferenceType.GetHashCode();
        }

        #endregion Methods
    }
}
