/*
 * Holds a delivery batch known only by its integer id, with an OpState that starts as New. The id
 * decides equality, the hash code and the == operators, and the ToString text made from it decides
 * the sort order.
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
    /// Business object of delivery batch.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeliveryBatch : IComparable, IEquatable<OpDeliveryBatch>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_DELIVERY_BATCH;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdDeliveryBatch { get { return ID_DELIVERY_BATCH; } set { ID_DELIVERY_BATCH = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpDeliveryBatch()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Gives text such as "Delivery batch [7]", which CompareTo relies on.
            return "Delivery batch [" + IdDeliveryBatch + "]";
        }

        public int CompareTo(object obj)
        {
            // Sorting compares strings, so "Delivery batch [100]" sorts before "Delivery batch
            // [20]". A null argument or one of another type returns 0.
            if (obj is OpDeliveryBatch)
                return ToString() != null ? ToString().CompareTo((obj as OpDeliveryBatch).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpDeliveryBatch other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdDeliveryBatch.Equals(other.IdDeliveryBatch);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDeliveryBatch)
                return Equals((obj as OpDeliveryBatch));
            // Only arguments that are not an OpDeliveryBatch get here; object's reference equality
            // then always gives false.
            return base.Equals(obj);
        }

        public static bool operator ==(OpDeliveryBatch left, OpDeliveryBatch right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDeliveryBatch left, OpDeliveryBatch right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Uses IdDeliveryBatch, the same value Equals compares.
            return this.IdDeliveryBatch.GetHashCode();
        }

        #endregion Methods
    }
}
