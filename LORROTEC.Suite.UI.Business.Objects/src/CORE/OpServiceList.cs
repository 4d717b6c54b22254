/*
 * Holds a service list's id and name with a change state that starts as New. Ordering uses the
 * name through ToString, while equality and hashing use only the id. As a result, two lists can be
 * equal yet sort apart, or have the same name yet not be equal.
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
    /// Business object of service list.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpServiceList : IComparable, IEquatable<OpServiceList>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_SERVICE_LIST;
        [DataMember]
        public string SERVICE_NAME;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdServiceList { get { return ID_SERVICE_LIST; } set { ID_SERVICE_LIST = value; } }
        [XmlIgnore]
        public string ServiceName { get { return SERVICE_NAME; } set { SERVICE_NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpServiceList()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // ServiceName may be null, and then ToString returns null too.
            return ServiceName;
        }

        public int CompareTo(object obj)
        {
            if (obj is OpServiceList)
                return ToString() != null ? ToString().CompareTo((obj as OpServiceList).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpServiceList other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // The name plays no part: the same id with different names is equal, and the same name
            // with different ids is not.
            return this.IdServiceList.Equals(other.IdServiceList);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpServiceList)
                return Equals((obj as OpServiceList));
            // The class derives from object, so any other type falls back to reference equality.
            return base.Equals(obj);
        }

        public static bool operator ==(OpServiceList left, OpServiceList right)
        {
            // ReferenceEquals keeps the null checks from calling this operator again.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpServiceList left, OpServiceList right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // The hash follows the id to match Equals, so the id must not change while the object
            // is a hash key.
            return this.IdServiceList.GetHashCode();
        }

        #endregion Methods
    }
}
