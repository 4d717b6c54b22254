/*
 * Holds a session event identified only by ID_SESSION_EVENT, with a change state that starts as
 * New. Equality, the == and != operators and the hash code all use that id alone. Two objects with
 * the same id therefore count as one in sets and dictionaries, and all objects whose id is still
 * the default 0 are equal. Ordering goes through ToString, so it compares the formatted text
 * rather than the number.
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
    /// Business object of session event.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpSessionEvent : IComparable, IEquatable<OpSessionEvent>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public long ID_SESSION_EVENT;

        #endregion Fields

        #region Properties

        /// <summary>
        /// XmlSerializer sees the id once, through the public field, because this wrapper is
        /// XmlIgnore while the field is also a DataMember for data contracts.
        /// </summary>
        [XmlIgnore]
        public long IdSessionEvent { get { return ID_SESSION_EVENT; } set { ID_SESSION_EVENT = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpSessionEvent()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Session event [" + IdSessionEvent + "]";
        }

        /// <summary>
        /// Ids sort as strings here: "Session event [10]" comes before "Session event [9]" because
        /// '1' sorts before '9'. An object of any other type gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpSessionEvent)
                return ToString() != null ? ToString().CompareTo((obj as OpSessionEvent).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpSessionEvent other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdSessionEvent.Equals(other.IdSessionEvent);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpSessionEvent)
                return Equals((obj as OpSessionEvent));
            return base.Equals(obj);
        }

        public static bool operator ==(OpSessionEvent left, OpSessionEvent right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpSessionEvent left, OpSessionEvent right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdSessionEvent.GetHashCode();
        }

        #endregion Methods
    }
}
