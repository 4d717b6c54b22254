/*
 * Holds a session status identified only by the int ID_SESSION_STATUS, with a change state set to
 * New on construction. Equals, the operators and GetHashCode agree because each uses the id alone,
 * so instances with equal ids are interchangeable as keys. Sorting compares the ToString text, not
 * the number.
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
    /// Business object of session status.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpSessionStatus : IComparable, IEquatable<OpSessionStatus>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_SESSION_STATUS;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Property view over the public field; only the field is written by XmlSerializer, and
        /// both carry the id for data contracts through the field.
        /// </summary>
        [XmlIgnore]
        public int IdSessionStatus { get { return ID_SESSION_STATUS; } set { ID_SESSION_STATUS = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpSessionStatus()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Session status [" + IdSessionStatus + "]";
        }

        /// <summary>
        /// Text ordering: "Session status [2]" sorts after "Session status [12]", since the strings
        /// first differ at '2' against '1'. A non-status object gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpSessionStatus)
                return ToString() != null ? ToString().CompareTo((obj as OpSessionStatus).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpSessionStatus other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdSessionStatus.Equals(other.IdSessionStatus);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpSessionStatus)
                return Equals((obj as OpSessionStatus));
            // Any other kind of object falls back to object.Equals, which compares references and
            // so is false for anything but this same instance.
            return base.Equals(obj);
        }

        public static bool operator ==(OpSessionStatus left, OpSessionStatus right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpSessionStatus left, OpSessionStatus right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdSessionStatus.GetHashCode();
        }

        #endregion Methods
    }
}
