/*
 * A route identified only by ID_ROUTE, carrying a change state that starts New. Display text,
 * ordering, equality and hashing all derive from that id.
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
    /// A route (work order) of an operator.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpRoute : IComparable, IEquatable<OpRoute>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public long ID_ROUTE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public long IdRoute { get { return ID_ROUTE; } set { ID_ROUTE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpRoute()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Gives for example "Route [42]"; CompareTo orders by this text.
        /// </summary>
        public override string ToString()
        {
            return "Route [" + IdRoute + "]";
        }

        /// <summary>
        /// The comparison is on text, not number, so route 100 ("Route [100]") sorts before route
        /// 20 ("Route [20]"). Any argument that is not an OpRoute compares equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpRoute)
                return ToString() != null ? ToString().CompareTo((obj as OpRoute).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpRoute other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdRoute.Equals(other.IdRoute);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpRoute)
                return Equals((obj as OpRoute));
            return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal, and a null and a non-null are not. Otherwise routes with the same
        /// IdRoute are == even as separate instances.
        /// </summary>
        public static bool operator ==(OpRoute left, OpRoute right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpRoute left, OpRoute right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Hashes only the id, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdRoute.GetHashCode();
        }

        #endregion Methods
    }
}
