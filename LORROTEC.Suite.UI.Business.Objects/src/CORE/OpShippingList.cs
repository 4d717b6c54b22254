/*
 * Holds a shipping list known only by ID_SHIPPING_LIST, with a change state that begins as New.
 * Identity is the id: Equals, == and GetHashCode all read it, so a second object built with the
 * same id is treated as the same list. Order between lists follows their ToString text.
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
    /// Business object of shipping list.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpShippingList : IComparable, IEquatable<OpShippingList>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_SHIPPING_LIST;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdShippingList { get { return ID_SHIPPING_LIST; } set { ID_SHIPPING_LIST = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpShippingList()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Shipping list [" + IdShippingList + "]";
        }

        /// <summary>
        /// Because the ids are compared inside strings, "Shipping list [100]" sorts before
        /// "Shipping list [20]". Objects of other types compare as 0, that is, as equal in order.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpShippingList)
                return ToString() != null ? ToString().CompareTo((obj as OpShippingList).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpShippingList other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdShippingList.Equals(other.IdShippingList);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpShippingList)
                return Equals((obj as OpShippingList));
            return base.Equals(obj);
        }

        public static bool operator ==(OpShippingList left, OpShippingList right)
        {
            // A null left side is equal only to a null right side; otherwise the typed Equals
            // decides, which returns false for a null right side.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpShippingList left, OpShippingList right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Matches Equals by hashing the same id, so equal lists always share a hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdShippingList.GetHashCode();
        }

        #endregion Methods
    }
}
