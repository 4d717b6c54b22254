/*
 * Wraps a DB_SESSION_EVENT_DATA row as a business object that tracks its change state and holds
 * resolved references to its session event and data type. The id properties map onto the inherited
 * fields. Index, however, is a serialized property of this class and is not part of the row.
 * ConvertList turns rows into Loaded objects and, by default, fetches both SessionEvent and
 * DataType from the data provider. Clone reuses ConvertList. Equality and hashing rest on IdData
 * only.
 */
using LORROTEC.Suite.Data.DB;


namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [global::System.Serializable]
	[global::System.Runtime.Serialization.DataContract()]
	public class OpSessionEventData : DB_SESSION_EVENT_DATA, IOpData, IOpChangeState, IOpDataProvider, global::System.IComparable
	{
		#region PROPERTIES
        public long IdSessionEventData { get { return this.ID_SESSION_EVENT_DATA; } set { this.ID_SESSION_EVENT_DATA = value; } }
        public long IdSessionEvent { get { return this.ID_SESSION_EVENT; } set { this.ID_SESSION_EVENT = value; } }
        public long IdDataType { get { return this.ID_DATA_TYPE; } set { this.ID_DATA_TYPE = value; } }
        /// <summary>
        /// The stored value is whatever OpDataUtil.SetNewValue returns for the old value, the new
        /// value and this object.
        /// </summary>
        public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); } }
        /// <summary>
        /// Index belongs to this class rather than to a row field. The copy constructor therefore
        /// does not carry it, and a freshly wrapped row has Index 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        public int Index { get; set; }
        [global::System.Runtime.Serialization.DataMember()]
        private OpSessionEvent _SessionEvent;
        /// <summary>
        /// A null event sets ID_SESSION_EVENT to 0. The object cast keeps the null test a reference
        /// check.
        /// </summary>
        public OpSessionEvent SessionEvent { get { return _SessionEvent; } set { _SessionEvent = value; ID_SESSION_EVENT = ((object)value == null) ? 0 : value.ID_SESSION_EVENT; } }
        [global::System.Runtime.Serialization.DataMember()]
        private OpDataType _DataType;
        public OpDataType DataType { get { return _DataType; } set { _DataType = value; ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE; } }
        #endregion PROPERTIES

		#region INTERFACE MEMBERS
        #region IOpData Members
        /// <summary>
        /// data id
        /// </summary>
        public long IdData {
            get {
                return this.IdSessionEventData;
            }
            set {
                this.IdSessionEventData = value;
            }
        }
        #endregion IOpData Members
		#endregion INTERFACE MEMBERS

        #region IOpChangeState Members
        [global::System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }
        #endregion

        #region IOpDataProvider Members
        public object ReferencedObject { get; set; }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// New for objects built in code; the copy constructor below marks wrapped rows as Loaded.
        /// </summary>
        public OpSessionEventData()
        {
            OpState = OpChangeState.New;
        }

        public OpSessionEventData(DB_SESSION_EVENT_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }
		#endregion CONSTRUCTOR

		#region CLASS METHODS
		public override string ToString()
		{
			return "SessionEventData [" + IdSessionEventData.ToString() + "]";
		}

        public static System.Collections.Generic.List<OpSessionEventData> ConvertList(DB_SESSION_EVENT_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

		/// <summary>
		/// When loadNavigationProperties is true, each row costs two provider calls, one for
		/// SessionEvent and one for DataType. When it is false, both stay null. The list is
		/// presized to the array length and keeps input order.
		/// </summary>
		public static System.Collections.Generic.List<OpSessionEventData> ConvertList(DB_SESSION_EVENT_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
		    System.Collections.Generic.List<OpSessionEventData> tempList = new System.Collections.Generic.List<OpSessionEventData>(list.Length);
            foreach (DB_SESSION_EVENT_DATA v in list)
			{
				OpSessionEventData m = new OpSessionEventData(v);

                if (loadNavigationProperties)
                {
                    m.SessionEvent = dataProvider.GetSessionEvent(v.ID_SESSION_EVENT);
                    m.DataType = dataProvider.GetDataType(v.ID_DATA_TYPE);
                }
			
				tempList.Add(m);
			}

            LoadCustomData(ref tempList, dataProvider);

			return tempList;
		}

        /// <summary>
        /// Runs once over the finished list; its body is empty, so it changes nothing.
        /// </summary>
        private static void LoadCustomData(ref System.Collections.Generic.List<OpSessionEventData> list, IDataProvider dataProvider)
		{
		}

        /// <summary>
        /// Compares ToString text, so "SessionEventData [10]" sorts before "SessionEventData [9]".
        /// Any argument of another type compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpSessionEventData)
            {
                if (ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpSessionEventData).ToString());
                }
                else
                {
                    return 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Builds a copy from the ids, index and value. If a provider is given, ConvertList wraps
        /// that copy in another new object whose Index is 0, since Index is not a row field. The
        /// source's OpState and Index are then written back after that step.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpSessionEventData clone = new OpSessionEventData();
            //Assign Properties
            clone.IdData = this.IdData;
            clone.IdSessionEvent = this.IdSessionEvent;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;

            if (dataProvider != null)
            {
                clone = ConvertList(new DB_SESSION_EVENT_DATA[] { clone }, dataProvider)[0];
            }
            clone.OpState = OpState;
            clone.Index = this.Index;

            return clone;
        }

        /// <summary>
        /// Resolves only DataType; SessionEvent and ID_SESSION_EVENT are left as they are.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
		#endregion CLASS METHODS
        /// <summary>
        /// Same-type objects are equal when their IdData match. For example, two new objects both
        /// holding id 0 compare equal. Other types use the base comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpSessionEventData)
            {
                return IdData == ((OpSessionEventData)obj).IdData;
            }
            else
                return base.Equals(obj);
        }
        /// <summary>
        /// Checks a null left side first, because left.Equals would throw on it; two nulls are
        /// equal.
        /// </summary>
        public static bool operator ==(OpSessionEventData left, OpSessionEventData right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);

            return left.Equals(right);
        }
        /// <summary>
        /// Gives the negation of ==, with the same null handling.
        /// </summary>
        public static bool operator !=(OpSessionEventData left, OpSessionEventData right)
        {
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);

            return left.Equals(right) == false;
        }

        /// <summary>
        /// Uses IdData, matching the key Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdData.GetHashCode();
        }
    }
}
