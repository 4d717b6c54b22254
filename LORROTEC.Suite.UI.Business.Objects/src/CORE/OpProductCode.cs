/*
 * Holds a product code id as a serializable business object that begins in the New change state
 * and whose equality, comparison and hash all come from ID_PRODUCT_CODE. The == operator treats
 * two nulls as equal and otherwise delegates to Equals, and != negates it, so all three stay
 * consistent with GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Business object of product code.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpProductCode : IComparable, IEquatable<OpProductCode>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_PRODUCT_CODE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdProductCode { get { return ID_PRODUCT_CODE; } set { ID_PRODUCT_CODE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpProductCode()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Product code [" + IdProductCode + "]";
        }

        /// <summary>
        /// Ordering is textual on "Product code [id]", so 100 comes before 20 because '1' precedes
        /// '2'; arguments that are not product codes yield 0 rather than an exception.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpProductCode)
                return ToString() != null ? ToString().CompareTo((obj as OpProductCode).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpProductCode other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdProductCode.Equals(other.IdProductCode);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpProductCode)
                return Equals((obj as OpProductCode));
            return base.Equals(obj);
        }

        public static bool operator ==(OpProductCode left, OpProductCode right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpProductCode left, OpProductCode right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Hashes only the id, matching Equals; changing IdProductCode while the object sits in a
        /// hash set or serves as a dictionary key leaves it in the wrong bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdProductCode.GetHashCode();
        }

        #endregion Methods
    }
}
