/*
 * Represents a configuration profile type by its integer ID and a change state that starts at New.
 * Equals, GetHashCode and the == and != operators all compare that ID. CompareTo orders by the
 * ToString text built from the ID rather than by the number itself.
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
    /// Business object of configuration profile type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpConfigurationProfileType : IComparable, IEquatable<OpConfigurationProfileType>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_CONFIGURATION_PROFILE_TYPE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdConfigurationProfileType { get { return ID_CONFIGURATION_PROFILE_TYPE; } set { ID_CONFIGURATION_PROFILE_TYPE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpConfigurationProfileType()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Configuration profile type [" + IdConfigurationProfileType + "]";
        }

        /// <summary>
        /// The texts differ only in the ID, so the order is textual: "[10]" sorts before "[9]"
        /// because '1' precedes '9'. Any other argument, null included, gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpConfigurationProfileType)
                return ToString() != null ? ToString().CompareTo((obj as OpConfigurationProfileType).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpConfigurationProfileType other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdConfigurationProfileType.Equals(other.IdConfigurationProfileType);
        }

        /// <summary>
        /// Any other argument, null included, goes to object.Equals, which compares references and
        /// so gives false here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpConfigurationProfileType)
                return Equals((obj as OpConfigurationProfileType));
            return base.Equals(obj);
        }

        /// <summary>
        /// Both null gives true and only left null gives false. Otherwise Equals handles a null
        /// right side.
        /// </summary>
        public static bool operator ==(OpConfigurationProfileType left, OpConfigurationProfileType right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpConfigurationProfileType left, OpConfigurationProfileType right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The hash uses the same ID as Equals. Changing the ID while the object is a dictionary
        /// key makes it unreachable.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdConfigurationProfileType.GetHashCode();
        }

        #endregion Methods
    }
}
