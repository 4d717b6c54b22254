/*
 * Holds a delivery advice known only by its integer id, with an OpState that starts as New.
 * Equality, hashing and the == operators compare that id, while CompareTo orders by the ToString
 * text built from it.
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
    /// Business object of delivery advice.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeliveryAdvice : IComparable, IEquatable<OpDeliveryAdvice>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_DELIVERY_ADVICE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdDeliveryAdvice { get { return ID_DELIVERY_ADVICE; } set { ID_DELIVERY_ADVICE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpDeliveryAdvice()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Gives text such as "Delivery advice [5]", which CompareTo relies on.
            return "Delivery advice [" + IdDeliveryAdvice + "]";
        }

        public int CompareTo(object obj)
        {
            // Ordering is textual, not numeric: "Delivery advice [10]" sorts before "Delivery
            // advice [9]". A null argument or one of another type returns 0.
            if (obj is OpDeliveryAdvice)
                return ToString() != null ? ToString().CompareTo((obj as OpDeliveryAdvice).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpDeliveryAdvice other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdDeliveryAdvice.Equals(other.IdDeliveryAdvice);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDeliveryAdvice)
                return Equals((obj as OpDeliveryAdvice));
            // Reached only when obj is not an OpDeliveryAdvice; with object as the only base this
            // is reference equality, so the result is false.
            return base.Equals(obj);
        }

        public static bool operator ==(OpDeliveryAdvice left, OpDeliveryAdvice right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDeliveryAdvice left, OpDeliveryAdvice right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Hashes the same id that Equals compares, which keeps the two consistent.
            return this.IdDeliveryAdvice.GetHashCode();
        }

        #endregion Methods
    }
}
