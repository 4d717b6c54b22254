/*
 * Wraps an order id as a serializable business object whose identity, ordering and hash all derive
 * from ID_ORDER, and which starts in the New change state. Equals, the == and != operators and
 * GetHashCode agree with each other, so two instances with the same id count as one in sets and as
 * dictionary keys.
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
    /// Business object of order.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpOrder : IComparable, IEquatable<OpOrder>, IOpChangeState
    {
        #region Fields

        /// <summary>
        /// The id is the serialized member; IdOrder only aliases it and is excluded from XML, so
        /// both read and write the same storage.
        /// </summary>
        [DataMember]
        public int ID_ORDER;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdOrder { get { return ID_ORDER; } set { ID_ORDER = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpOrder()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Order [" + IdOrder + "]";
        }

        /// <summary>
        /// Compares the ToString texts, not the numbers, so id 10 ("Order [10]") sorts before id 9;
        /// any other type, including null, compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpOrder)
                return ToString() != null ? ToString().CompareTo((obj as OpOrder).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpOrder other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdOrder.Equals(other.IdOrder);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpOrder)
                return Equals((obj as OpOrder));
            return base.Equals(obj);
        }

        public static bool operator ==(OpOrder left, OpOrder right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpOrder left, OpOrder right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdOrder.GetHashCode();
        }

        #endregion Methods
    }
}
