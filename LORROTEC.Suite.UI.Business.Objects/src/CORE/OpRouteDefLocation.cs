/*
 * Identifies a route def location by ID_ROUTE_DEF_LOCATION and tracks its change state, starting
 * New in code. Its display text embeds the id, and ordering, equality and hashing all follow from
 * that id.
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
    /// Business object of route def location.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpRouteDefLocation : IComparable, IEquatable<OpRouteDefLocation>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public long ID_ROUTE_DEF_LOCATION;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public long IdRouteDefLocation { get { return ID_ROUTE_DEF_LOCATION; } set { ID_ROUTE_DEF_LOCATION = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpRouteDefLocation()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // For id 7 this gives "Route def location [7]".
            return "Route def location [" + IdRouteDefLocation + "]";
        }

        /// <summary>
        /// The texts are compared as strings, so id 12 sorts before id 3 because '1' comes before
        /// '3'. Arguments of other types compare equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpRouteDefLocation)
                return ToString() != null ? ToString().CompareTo((obj as OpRouteDefLocation).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpRouteDefLocation other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdRouteDefLocation.Equals(other.IdRouteDefLocation);
        }

        /// <summary>
        /// A null or non-OpRouteDefLocation argument falls back to object reference equality, which
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpRouteDefLocation)
                return Equals((obj as OpRouteDefLocation));
            return base.Equals(obj);
        }

        /// <summary>
        /// Treats two nulls as equal and otherwise asks Equals, which looks only at the id.
        /// </summary>
        public static bool operator ==(OpRouteDefLocation left, OpRouteDefLocation right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpRouteDefLocation left, OpRouteDefLocation right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Equal ids give equal hashes, as Equals needs.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdRouteDefLocation.GetHashCode();
        }

        #endregion Methods
    }
}
