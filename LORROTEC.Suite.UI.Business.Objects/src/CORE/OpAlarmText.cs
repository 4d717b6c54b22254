/*
 * Represents an alarm text by its long id alone, with OpState telling whether it was made in code.
 * Equality and hashing use IdAlarmText, and ordering compares the "Alarm text [id]" strings.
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
    /// Business object of alarm text.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpAlarmText : IComparable, IEquatable<OpAlarmText>, IOpChangeState
    {
        #region Fields

        /// <summary>
        /// This field is serialized by both serializers. The IdAlarmText wrapper is XmlIgnore to
        /// keep XML output from holding the value twice.
        /// </summary>
        [DataMember]
        public long ID_ALARM_TEXT;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public long IdAlarmText { get { return ID_ALARM_TEXT; } set { ID_ALARM_TEXT = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpAlarmText()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Alarm text [" + IdAlarmText + "]";
        }

        /// <summary>
        /// The text comparison puts id 1000 before id 999, since '1' precedes '9'. An argument of
        /// any other type compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAlarmText)
                return ToString() != null ? ToString().CompareTo((obj as OpAlarmText).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpAlarmText other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdAlarmText.Equals(other.IdAlarmText);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpAlarmText)
                return Equals((obj as OpAlarmText));
            // The base is object, so anything other than an OpAlarmText, null included, is
            // compared by reference and never equal.
            return base.Equals(obj);
        }

        public static bool operator ==(OpAlarmText left, OpAlarmText right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpAlarmText left, OpAlarmText right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // The hash is derived from the id alone, so it agrees with Equals. Changing the id of
            // an instance held in a hashed collection leaves it under the old hash.
            return this.IdAlarmText.GetHashCode();
        }

        #endregion Methods
    }
}
