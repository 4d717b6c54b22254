/*
 * Wraps a DB_DEPOSITORY_ELEMENT_DATA row as a business object whose typed properties read and
 * write the inherited row fields. It tracks a change state: New for a fresh instance, Loaded for
 * one built from a plain row, and the source's state for one built from another
 * OpDepositoryElementData. ConvertList turns row arrays into objects and, by default, resolves
 * each row's data type through the data provider; Clone and AssignReferences use the same lookup.
 * Equality and hashing use the row id alone, while ordering compares ToString text.
 */
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// DEPOSITORY_ELEMENT_DATA
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContract]
    public  class OpDepositoryElementData : DB_DEPOSITORY_ELEMENT_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpDepositoryElementData>
    {

	    #region Public Properties

        public Int64 IdDepositoryElementData
        { get { return this.ID_DEPOSITORY_ELEMENT_DATA; } set { this.ID_DEPOSITORY_ELEMENT_DATA = value; } }

        public Int32 IdDepositoryElement
        { get { return this.ID_DEPOSITORY_ELEMENT; } set { this.ID_DEPOSITORY_ELEMENT = value; } }

        public Int64 IdDataType
        { get { return this.ID_DATA_TYPE; } set { this.ID_DATA_TYPE = value; } }

        public Int32 Index
        { get { return this.INDEX_NBR; } 
            set 
            {
                // The value is not written directly: OpDataUtil.SetNewIndex receives the current
                // index, the requested one and this object, and whatever it returns is stored in
                // INDEX_NBR.
                this.INDEX_NBR = OpDataUtil.SetNewIndex<OpDepositoryElementData>(this.INDEX_NBR, value, this);
            } 
        }

        public Object Value
        { get { return this.VALUE; } set { this.VALUE = value; } }

		#endregion

		#region Public Navigation Properties

        /// <summary>
        /// Marked as a data member so the resolved element travels with data contract
        /// serialization, not only its id.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember]
        private OpDepositoryElement _DepositoryElement;
        public OpDepositoryElement DepositoryElement
        {
            get
            {
                return _DepositoryElement;
            }
            set
            {
                _DepositoryElement = value;
                // Keeps the foreign key in step with the navigation object, so assigning null sets
                // ID_DEPOSITORY_ELEMENT to 0 rather than leaving the old id.
                this.ID_DEPOSITORY_ELEMENT = ((value == null) ? 0 : value.ID_DEPOSITORY_ELEMENT);
            }
        }

        [global::System.Runtime.Serialization.DataMember]
        private OpDataType _DataType;
        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                // Same synchronisation as DepositoryElement: a null data type writes 0 into
                // ID_DATA_TYPE.
                this.ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE;
            }
        }

		#endregion

		#region Base

        /// <summary>
        /// IdData is another name for the row id; Equals(object), GetHashCode and Clone go through
        /// it.
        /// </summary>
        public long IdData
        {
            get
            {
                return this.IdDepositoryElementData;
            }
            set
            {
                this.IdDepositoryElementData = value;
            }
        }

        [global::System.Runtime.Serialization.DataMember]
		public OpChangeState OpState { get; set; }

		/// <summary>
		/// Copy carries this over only when includeCustomProperties is true, and Clone never does.
		/// </summary>
		public object ReferencedObject { get; set; }

		#endregion

		#region Constructors and Cloning Operations

		/// <summary>
		/// Initializes a new instance of the OpDepositoryElementData class.
		/// </summary>
		public OpDepositoryElementData() : base()
		{
            this.OpState = OpChangeState.New;
		}

		/// <summary>
		/// Copy-Constructor for cloning purpose
		/// </summary>
		/// <param name="clone">OpDepositoryElementData to Copy</param>
        public OpDepositoryElementData(DB_DEPOSITORY_ELEMENT_DATA clone)
            : base(clone)
		{
            // A plain row is taken to come from storage, so it starts as Loaded instead of New.
            this.OpState = OpChangeState.Loaded;
		}

        public OpDepositoryElementData(OpDepositoryElementData clone)
            : base(clone)
		{
            this.OpState = clone.OpState;			
		}

		#endregion

		#region Overridden Functions

		public override string ToString()
		{
            return "DepositoryElementData [" + IdDepositoryElementData.ToString() + "]";
		}
		#endregion

		#region Static Functions

		public static List<OpDepositoryElementData> ConvertList(DB_DEPOSITORY_ELEMENT_DATA[] list, IDataProvider dataProvider)
		{
			return OpDepositoryElementData.ConvertList(list, dataProvider, true);
		}

		public static List<OpDepositoryElementData> ConvertList(DB_DEPOSITORY_ELEMENT_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			// The capacity is taken from list.Length, so a null array throws
			// NullReferenceException here.
			List<OpDepositoryElementData> result = new List<OpDepositoryElementData>(list.Length);
			
			foreach (DB_DEPOSITORY_ELEMENT_DATA l in list)
			{
				OpDepositoryElementData obj = new OpDepositoryElementData(l);
                if (loadNavigationProperties)
                {
                    // Each row issues its own GetDataType call; if the provider returns null, the
                    // DataType setter leaves ID_DATA_TYPE at 0.
                    obj.DataType = dataProvider.GetDataType(l.ID_DATA_TYPE);
                }
				result.Add(obj);
			}

            LoadCustomData(ref result, dataProvider);

            return result;
		}

        private static void LoadCustomData(ref List<OpDepositoryElementData> list, IDataProvider dataProvider)
        {
        }
		#endregion

		#region Public Function

        public void Copy(OpDepositoryElementData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            // A null source leaves this object unchanged.
            if (toCopy == null)
            {
                return;
            }
            // The data type is rebuilt as a new OpDataType and deep-copied with the same flags, so
            // the two objects do not share it.
            if (includeNavigationProperties && toCopy.DataType != null)
            {
                this.DataType = new OpDataType();
                this.DataType.Copy(toCopy.DataType, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
            }

            if (includeCustomProperties)
            {
                this.ReferencedObject = toCopy.ReferencedObject;
            }
            this.IdDepositoryElementData = toCopy.IdDepositoryElementData;
            this.IdDepositoryElement = toCopy.IdDepositoryElement;
            this.IdDataType = toCopy.IdDataType;
            // Index goes through its setter, so SetNewIndex decides the stored value rather than a
            // raw field copy.
            this.Index = toCopy.Index;
            this.Value = toCopy.Value;
            this.OpState = toCopy.OpState;
        }
        #endregion

        #region IOpDataProvider Members

        public void AssignReferences(IDataProvider dataProvider)
        {
            // DataType is replaced even if the lookup finds nothing, in which case ID_DATA_TYPE is
            // reset to 0 by the setter.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #endregion

        #region IOpData Members

        public object Clone(IDataProvider dataProvider)
        {
            // The clone starts as New; its state is overwritten with this object's state only at
            // the end.
            OpDepositoryElementData toClone = new OpDepositoryElementData();
            toClone.IdData = this.IdData;
            toClone.IdDepositoryElement = this.IdDepositoryElement;
            toClone.IdDataType = this.IdDataType;
            toClone.Index = this.Index;
            toClone.Value = this.Value;
            if (dataProvider != null)
            {
                // With a provider, the clone is rebuilt through ConvertList, which makes a fresh
                // object from the row (state Loaded) and loads its DataType. The OpState
                // assignment below therefore has to come after this step.
                toClone = OpDepositoryElementData.ConvertList(new DB_DEPOSITORY_ELEMENT_DATA[] { toClone }, dataProvider)[0];
            }
            toClone.OpState = this.OpState;
            return toClone;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Ordering uses ToString text, "DepositoryElementData [id]", compared as strings, so id 10
        /// sorts before id 9 because "1" precedes "9". Objects of other types compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDepositoryElementData) {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpDepositoryElementData).ToString());
                }
                else
                {
                    return 0;
                }
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpDepositoryElementData> Members

        public bool Equals(OpDepositoryElementData other)
        {
            if (other == null)
            {
                return false;
            }

            // Identity is the row id only, so two objects with the same id are equal even if their
            // values differ.
            return this.IdDepositoryElementData.Equals(other.IdDepositoryElementData);
        }


        public override bool Equals(object obj)
        {
            if (obj is OpDepositoryElementData)
            {
                return this.IdData.Equals((obj as OpDepositoryElementData).IdData);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpDepositoryElementData left, OpDepositoryElementData right)
        {
            // The casts to object keep the null checks from calling this operator again.
            if (((object)left) == null)
                return (((object)right) == null);
            else
                return left.Equals(right);
        }

        public static bool operator !=(OpDepositoryElementData left, OpDepositoryElementData right)
        {
            if (((object)left) == null)
                return (((object)right) != null);
            else
                return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdData.GetHashCode();
        }

        #endregion
    }

}
