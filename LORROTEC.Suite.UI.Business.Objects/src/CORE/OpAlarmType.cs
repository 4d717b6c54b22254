/*
 * Represents an alarm type by its integer id, and OpState marks instances created in code as New.
 * Equality and hashing use IdAlarmType only, while ordering compares the "Alarm type [id]" texts.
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
    /// Business object of alarm type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpAlarmType : IComparable, IEquatable<OpAlarmType>, IOpChangeState
    {
        #region Fields

        /// <summary>
        /// This field is what gets serialized. IdAlarmType over it is XmlIgnore, so the XML holds
        /// the value once.
        /// </summary>
        [DataMember]
        public int ID_ALARM_TYPE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdAlarmType { get { return ID_ALARM_TYPE; } set { ID_ALARM_TYPE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpAlarmType()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Alarm type [" + IdAlarmType + "]";
        }

        /// <summary>
        /// Ordering follows the text: type 11 sorts before type 3 because '1' comes before '3'.
        /// Non-OpAlarmType arguments give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAlarmType)
                return ToString() != null ? ToString().CompareTo((obj as OpAlarmType).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpAlarmType other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdAlarmType.Equals(other.IdAlarmType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpAlarmType)
                return Equals((obj as OpAlarmType));
            // Because the only base is object, any argument that is not an OpAlarmType, null
            // included, is compared by reference and is never equal.
            return base.Equals(obj);
        }

        public static bool operator ==(OpAlarmType left, OpAlarmType right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpAlarmType left, OpAlarmType right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // The hash uses the same id as Equals, so equal types hash alike. Keep the id
            // unchanged while the object is a key in a hashed collection.
            return this.IdAlarmType.GetHashCode();
        }

        #endregion Methods
    }
}
