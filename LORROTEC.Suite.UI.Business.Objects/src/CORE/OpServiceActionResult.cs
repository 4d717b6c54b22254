/*
 * A service action result identified by the integer ID_SERVICE_ACTION_RESULT, tracking a change
 * state that starts New. Its text form embeds the id, and ordering, equality and hashing all
 * follow from that id.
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
    /// Business object of service action result.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpServiceActionResult : IComparable, IEquatable<OpServiceActionResult>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_SERVICE_ACTION_RESULT;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdServiceActionResult { get { return ID_SERVICE_ACTION_RESULT; } set { ID_SERVICE_ACTION_RESULT = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpServiceActionResult()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// For id 4 this gives "Service action result [4]".
        /// </summary>
        public override string ToString()
        {
            return "Service action result [" + IdServiceActionResult + "]";
        }

        /// <summary>
        /// Compares those texts, so id 40 sorts before id 5 because '4' precedes '5'. Arguments of
        /// any other type compare equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpServiceActionResult)
                return ToString() != null ? ToString().CompareTo((obj as OpServiceActionResult).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpServiceActionResult other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdServiceActionResult.Equals(other.IdServiceActionResult);
        }

        /// <summary>
        /// A null or an object of another type goes to object reference equality and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpServiceActionResult)
                return Equals((obj as OpServiceActionResult));
            return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal. Otherwise separate instances with the same id are ==.
        /// </summary>
        public static bool operator ==(OpServiceActionResult left, OpServiceActionResult right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpServiceActionResult left, OpServiceActionResult right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Hashes only the id, as Equals compares only the id.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdServiceActionResult.GetHashCode();
        }

        #endregion Methods
    }
}
