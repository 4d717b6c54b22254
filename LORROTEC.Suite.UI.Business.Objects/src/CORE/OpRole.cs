/*
 * A role record with an integer id and a name, which tracks its change state and starts New when
 * built in code. Copy overwrites the id, name and state from another role. Equality and hashing
 * use only IdRole, while ordering and display use the name.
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
    /// Business object of role.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpRole : IComparable, IEquatable<OpRole>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_ROLE;
        [DataMember]
        public string NAME;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdRole { get { return ID_ROLE; } set { ID_ROLE = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpRole()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Only the id, name and state are copied, whatever the four flags say. A null toCopy
        /// leaves this object unchanged.
        /// </summary>
        public void Copy(OpRole toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            this.IdRole = toCopy.IdRole;
            this.Name = toCopy.Name;
            this.OpState = toCopy.OpState;
        }

        /// <summary>
        /// Roles sort by name through string.CompareTo. A role with a null name compares equal to
        /// every role.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpRole)
                return ToString() != null ? ToString().CompareTo((obj as OpRole).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpRole other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdRole.Equals(other.IdRole);
        }

        /// <summary>
        /// Any argument that is not an OpRole, including null, falls to object reference equality
        /// and so gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpRole)
                return Equals((obj as OpRole));
            return base.Equals(obj);
        }

        /// <summary>
        /// Null on both sides is equal. Otherwise the id decides, so two roles with different names
        /// but IdRole 2 are ==.
        /// </summary>
        public static bool operator ==(OpRole left, OpRole right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpRole left, OpRole right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdRole.GetHashCode();
        }

        #endregion Methods
    }
}
