/*
 * Represents a consumer settlement by its long ID and a change state that starts at New. Equals,
 * GetHashCode and the == and != operators compare only that ID. CompareTo orders by the ToString
 * text.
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
    /// Business object of consumer settlement.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpConsumerSettlement : IComparable, IEquatable<OpConsumerSettlement>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public long ID_CONSUMER_SETTLEMENT;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public long IdConsumerSettlement { get { return ID_CONSUMER_SETTLEMENT; } set { ID_CONSUMER_SETTLEMENT = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpConsumerSettlement()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Consumer settlement [" + IdConsumerSettlement + "]";
        }

        /// <summary>
        /// Ordering is textual, so ID 100 ("[100]") sorts before ID 20 ("[20]"). Any other
        /// argument, null included, gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpConsumerSettlement)
                return ToString() != null ? ToString().CompareTo((obj as OpConsumerSettlement).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpConsumerSettlement other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdConsumerSettlement.Equals(other.IdConsumerSettlement);
        }

        /// <summary>
        /// Any other argument falls to object.Equals, which compares references and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpConsumerSettlement)
                return Equals((obj as OpConsumerSettlement));
            return base.Equals(obj);
        }

        /// <summary>
        /// Both null gives true and only left null gives false. Otherwise Equals returns false for
        /// a null right side.
        /// </summary>
        public static bool operator ==(OpConsumerSettlement left, OpConsumerSettlement right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpConsumerSettlement left, OpConsumerSettlement right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The hash matches the ID used by Equals, so changing the ID while the object is stored in
        /// a hash set loses it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdConsumerSettlement.GetHashCode();
        }

        #endregion Methods
    }
}
