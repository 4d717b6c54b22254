/*
 * Adapts a DB_WORK_DATA row into a business object holding one indexed value of a given data type,
 * and maps it onto the IOpData and IOpDataProvider members so it can sit in an OpDataList. Writes
 * to IndexNbr and Value, including those made through Index and Clone, go through OpDataUtil,
 * which gets the old value, the new value and this entry and returns what is stored. ConvertList
 * wraps rows and, through LoadNavigationProperties, attaches each entry's data type from one
 * batched provider call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Xml.Schema;
using System.Data;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{ 
	/// <summary>
	/// Predstavlja poslovne podatke vezane za radni nalog 
	/// </summary>
	[Serializable]
	[DataContract]
	public  class OpWorkData : LORROTEC.Suite.Data.DB.DB_WORK_DATA , IComparable, IEquatable<OpWorkData>, IOpData, IOpChangeState, IOpDataProvider
	{

        #region Collections

        #endregion Collections


	    #region ForeignKeys
        [DataMember]
        private OpDataType _DataType;
        #endregion ForeignKeys


	    #region PropertyMembers

	    public long IdWorkData { get { return ID_WORK_DATA; } set { ID_WORK_DATA = value; } }
	    public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
	    /// <summary>
	    /// The stored index is whatever OpDataUtil.SetNewIndex returns for the current index, the
	    /// requested one and this entry, not the requested value itself.
	    /// </summary>
	    public int IndexNbr { get { return INDEX_NBR; } set { INDEX_NBR = OpDataUtil.SetNewIndex<OpWorkData>(INDEX_NBR, value, this); } }
	    /// <summary>
	    /// Value follows the same pattern through OpDataUtil.SetNewValue.
	    /// </summary>
	    public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue<object, OpWorkData>(VALUE, value, this); } }

        public OpDataType DataType 
        {
            get 
            { 
                return _DataType; 
            }
            set 
            { 
                _DataType = value; 
                // Clearing the data type stores 0 in the non-nullable key.
                ID_DATA_TYPE = (value==null)? 0: value.ID_DATA_TYPE;
            }
        }


        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion PropertyMembers

	    

        #region IOpData
        /// <summary>
        /// IdData and Index read and write IdWorkData and IndexNbr, so setting Index takes the same
        /// OpDataUtil path.
        /// </summary>
        public long IdData { get { return IdWorkData; } set { IdWorkData = value; } }
        public int Index { get { return IndexNbr; } set { IndexNbr = value; } }
        public object ReferencedObject { get; set; }
        #endregion IOpData

        #region Constructors

        public OpWorkData() : base() { }

        public OpWorkData(LORROTEC.Suite.Data.DB.DB_WORK_DATA clone) : base(clone) { }

        #endregion Constructors

        public override string ToString()
        {
		    // Gives "WorkData [7]" for id 7; CompareTo sorts this text, so "WorkData [10]" comes
		    // before "WorkData [7]".
		    return "WorkData [" + this.IdWorkData + "]";
        }


        #region Import / Export Conversion
        public static List<OpWorkData> ConvertList(LORROTEC.Suite.Data.DB.DB_WORK_DATA[] db_objects, IDataProvider dataProvider) 
        {
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        public static List<OpWorkData> ConvertList(LORROTEC.Suite.Data.DB.DB_WORK_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, 
            bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null; an empty array returns an empty list without any
            // provider call.
            List<OpWorkData> ret = new List<OpWorkData>(db_objects.Length);
			db_objects.ToList<LORROTEC.Suite.Data.DB.DB_WORK_DATA>().ForEach(db_object => ret.Add(new OpWorkData(db_object)));
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }



        public static void LoadNavigationProperties(ref List<OpWorkData> list, IDataProvider dataProvider, 
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Every row has a data type id, and duplicates collapse, e.g. ids 2, 2 and 5 give
                // one request for 2 and 5. The setter then rewrites ID_DATA_TYPE from the found
                // object, or stores 0 if the lookup yields null.
                Dictionary<long, OpDataType> dataTypes = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
                foreach (var item in list)
                {
                    item.DataType = dataTypes.TryGetValue(item.ID_DATA_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpWorkData> list, IDataProvider dataProvider, 
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            
        }
        #endregion
        #region IComparabe
        public int CompareTo(object obj)
        {
            if(obj is OpWorkData)
            {
                return (this.ToString() != null) ? this.ToString().CompareTo((obj as OpWorkData).ToString()) : 0;
            }
            return 0;
        }
        #endregion
        #region IEquatable

        public bool Equals(OpWorkData other)
        {
            if (other == null) return false;
            return (this.IdWorkData.Equals(other.IdWorkData));
        }
        #endregion

        #region IOpDataProvider
        public object Clone(IDataProvider dataProvider)
        {
            var vToRet = new OpWorkData();
            // Copying through the properties sends IndexNbr and Value through OpDataUtil again for
            // the new object.
            vToRet.IdWorkData = IdWorkData;
            vToRet.IdDataType = IdDataType;
            vToRet.IndexNbr = IndexNbr;
            vToRet.Value = this.Value;
            if (dataProvider != null)
                vToRet = OpWorkData.ConvertList(new DB_WORK_DATA[] { vToRet }, dataProvider)[0];
            // OpState is copied last because the instance returned by ConvertList is newly
            // constructed and does not carry it.
            vToRet.OpState = this.OpState;
            return vToRet;
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Fetches one data type by the current key; the setter then writes back the found
            // object's id, or 0 if none comes back. dataProvider must not be null.
            this.DataType=dataProvider.GetDataType(ID_DATA_TYPE);
        }
        #endregion IOpDataProvider

        #region Equals,GetHashCode
        /// <summary>
        /// Entries match only when id, data type and index all agree, e.g. the same IdWorkData with
        /// IndexNbr 0 and 1 are unequal; any other object goes to the base class Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpWorkData)
            {
                return IdWorkData == ((OpWorkData)obj).IdWorkData
                    && IdDataType == ((OpWorkData)obj).IdDataType
                    && IndexNbr == ((OpWorkData)obj).IndexNbr
                    ;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpWorkData left, OpWorkData right)
        {
            if (System.Object.ReferenceEquals(left, null))
            {
                return System.Object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpWorkData left, OpWorkData right)
        {
            if (System.Object.ReferenceEquals(left, null))
            {
                return !System.Object.ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Generates hash code value ussing  IdWorkData.GetHashCode()
        /// </summary>
        public override int GetHashCode()
        {
            // Because every equality check here requires the same IdWorkData, entries that compare
            // equal share this hash.
            return IdWorkData.GetHashCode();
        }
        #endregion  Equals,GetHashCode


    }

}
