/*
 * Wraps a DB_SESSION_DATA row as a business object that tracks its change state and can hold
 * resolved references to its session and data type. The typed properties read and write the
 * inherited uppercase fields. Setting Session or DataType also updates the matching id, or sets it
 * to 0 for null. ConvertList turns an array of rows into a list of Loaded objects and, by default,
 * fills DataType through the data provider; Clone goes through the same path. Equality and the
 * hash code both rest on IdData alone.
 */
using LORROTEC.Suite.Data.DB;


namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [global::System.Serializable]
	[global::System.Runtime.Serialization.DataContract()]
	public class OpSessionData : DB_SESSION_DATA, IOpData, IOpChangeState, IOpDataProvider, global::System.IComparable
	{
		#region PROPERTIES
        public long IdSessionData { get { return this.ID_SESSION_DATA; } set { this.ID_SESSION_DATA = value; } }
        public long IdSession { get { return this.ID_SESSION; } set { this.ID_SESSION = value; } }
        public long IdDataType { get { return this.ID_DATA_TYPE; } set { this.ID_DATA_TYPE = value; } }
        /// <summary>
        /// Value and Index hand the old value, the new value and this object to OpDataUtil, and
        /// store whatever it returns rather than the raw value.
        /// </summary>
        public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); } }
        public int Index { get { return this.INDEX_NBR; } set { this.INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); } }
        /// <summary>
        /// Serialized reference to the owning session; the Session setter keeps ID_SESSION in step
        /// with it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        private OpSession _Session;
        /// <summary>
        /// Casting to object makes the null test a plain reference check, so no == overload on
        /// OpSession is involved.
        /// </summary>
        public OpSession Session { get { return _Session; } set { _Session = value; ID_SESSION = ((object)value == null) ? 0 : value.ID_SESSION; } }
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
                return this.IdSessionData;
            }
            set {
                this.IdSessionData = value;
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
        /// Objects built here start as New, while rows wrapped by the copy constructor below start
        /// as Loaded.
        /// </summary>
        public OpSessionData()
        {
            OpState = OpChangeState.New;
        }

        public OpSessionData(DB_SESSION_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }
		#endregion CONSTRUCTOR

		#region CLASS METHODS
		public override string ToString()
		{
			return "SessionData [" + IdSessionData.ToString() + "]";
		}

        public static System.Collections.Generic.List<OpSessionData> ConvertList(DB_SESSION_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

		/// <summary>
		/// The list is presized to the array length and keeps input order. Only DataType is
		/// resolved here; Session stays null. Passing false skips the provider lookups, but
		/// LoadCustomData still receives the provider.
		/// </summary>
		public static System.Collections.Generic.List<OpSessionData> ConvertList(DB_SESSION_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
		    System.Collections.Generic.List<OpSessionData> tempList = new System.Collections.Generic.List<OpSessionData>(list.Length);
            foreach (DB_SESSION_DATA v in list)
			{
				OpSessionData m = new OpSessionData(v);

                if (loadNavigationProperties)
                {
                    m.DataType = dataProvider.GetDataType(v.ID_DATA_TYPE);
                }
			
				tempList.Add(m);
			}

            LoadCustomData(ref tempList, dataProvider);

			return tempList;
		}

        /// <summary>
        /// Runs once over the whole converted list; its body is empty, so it changes nothing.
        /// </summary>
        private static void LoadCustomData(ref System.Collections.Generic.List<OpSessionData> list, IDataProvider dataProvider)
		{
		}

        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        /// <summary>
        /// Copies the ids, index and value onto a new object. If a provider is given, that copy
        /// goes through ConvertList, which builds another object from it and resolves DataType. The
        /// source's OpState then replaces the New or Loaded state those steps set.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpSessionData clone = new OpSessionData();
            //Assign Properties
            clone.IdData = this.IdData;
            clone.IdSession = this.IdSession;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;

            if (dataProvider != null)
            {
                clone = ConvertList(new DB_SESSION_DATA[] { clone }, dataProvider)[0];
            }
            clone.OpState = OpState;

            return clone;
        }
		#endregion CLASS METHODS

        #region IComparable Members

        /// <summary>
        /// Orders by ToString text, so ids compare as strings: "SessionData [10]" sorts before
        /// "SessionData [9]". An argument that is not an OpSessionData compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpSessionData)
            {
                if (ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpSessionData).ToString());
                }
                else
                {
                    return 0;
                }
            }

            return 0;
        }

        #endregion
    
        /// <summary>
        /// Two OpSessionData objects are equal when their IdData match, so two unsaved objects that
        /// both hold id 0 are equal. Other types fall back to the base comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpSessionData)
            {
                return IdData == ((OpSessionData)obj).IdData;
            }
            else
                return base.Equals(obj);
        }
        /// <summary>
        /// A null left side is handled here because calling Equals on it would throw; two nulls
        /// count as equal.
        /// </summary>
        public static bool operator ==(OpSessionData left, OpSessionData right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);

            return left.Equals(right);
        }
        public static bool operator !=(OpSessionData left, OpSessionData right)
        {
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);

            return left.Equals(right) == false;
        }

        /// <summary>
        /// Hashes IdData, the same key Equals uses, so equal objects share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdData.GetHashCode();
        }
    }
}
