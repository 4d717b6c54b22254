/*
 * Represents a component by its integer id, and OpState marks instances created in code as New.
 * Equality and hashing use IdComponent only, and ordering compares the "Component [id]" texts.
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
    /// Business object of component.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpComponent : IComparable, IEquatable<OpComponent>, IOpChangeState
    {
        #region Fields

        /// <summary>
        /// This is the serialized value. IdComponent over it is XmlIgnore, so XML carries the id
        /// once.
        /// </summary>
        [DataMember]
        public int ID_COMPONENT;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdComponent { get { return ID_COMPONENT; } set { ID_COMPONENT = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpComponent()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Component [" + IdComponent + "]";
        }

        /// <summary>
        /// Components sort textually: id 25 comes before id 3 because '2' precedes '3'. Arguments
        /// of other types compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpComponent)
                return ToString() != null ? ToString().CompareTo((obj as OpComponent).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpComponent other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdComponent.Equals(other.IdComponent);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpComponent)
                return Equals((obj as OpComponent));
            // The base is object, so anything that is not an OpComponent, null included, is
            // compared by reference and never equal.
            return base.Equals(obj);
        }

        public static bool operator ==(OpComponent left, OpComponent right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpComponent left, OpComponent right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // The hash follows the id used by Equals. Changing the id of an instance stored in a
            // HashSet or used as a Dictionary key leaves it under the old hash.
            return this.IdComponent.GetHashCode();
        }

        #endregion Methods
    }
}
