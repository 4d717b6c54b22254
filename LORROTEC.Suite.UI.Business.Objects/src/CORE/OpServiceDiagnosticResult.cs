/*
 * Carries only an integer id and a change state, and new instances start in the New state.
 * Equality, both operators and the hash code all use the id, while ordering compares the ToString
 * text, so ids sort as strings rather than as numbers.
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
    /// Business object of service diagnostic result.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpServiceDiagnosticResult : IComparable, IEquatable<OpServiceDiagnosticResult>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_SERVICE_DIAGNOSTIC_RESULT;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdServiceDiagnosticResult { get { return ID_SERVICE_DIAGNOSTIC_RESULT; } set { ID_SERVICE_DIAGNOSTIC_RESULT = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpServiceDiagnosticResult()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // For example, id 12 gives "Service diagnostic result [12]", which sorts before
            // "Service diagnostic result [3]".
            return "Service diagnostic result [" + IdServiceDiagnosticResult + "]";
        }

        public int CompareTo(object obj)
        {
            if (obj is OpServiceDiagnosticResult)
                return ToString() != null ? ToString().CompareTo((obj as OpServiceDiagnosticResult).ToString()) : 0;
            // Objects of any other type compare as equal rather than throwing.
            return 0;
        }

        public bool Equals(OpServiceDiagnosticResult other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Two unsaved results that both still have id 0 count as equal.
            return this.IdServiceDiagnosticResult.Equals(other.IdServiceDiagnosticResult);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpServiceDiagnosticResult)
                return Equals((obj as OpServiceDiagnosticResult));
            // The class derives from object, so a non-matching type falls back to reference
            // equality.
            return base.Equals(obj);
        }

        public static bool operator ==(OpServiceDiagnosticResult left, OpServiceDiagnosticResult right)
        {
            // ReferenceEquals avoids calling this operator again on the null check.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpServiceDiagnosticResult left, OpServiceDiagnosticResult right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Changing the id while the object sits in a hash set or dictionary loses it there.
            return this.IdServiceDiagnosticResult.GetHashCode();
        }

        #endregion Methods
    }
}
