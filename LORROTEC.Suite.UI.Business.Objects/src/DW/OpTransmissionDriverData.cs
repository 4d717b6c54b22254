/*
 * Represents one indexed value attached to a transmission driver, identified by its own long id
 * and linked to a data type. The id, index and value setters pass through OpDataUtil, while the
 * object-valued TransmissionDriver and DataType setters write the id columns directly to keep them
 * in step. ConvertList wraps database rows as Loaded items and by default resolves each DataType
 * with one batched provider call. Clone reuses ConvertList, and AssignReferences resolves the data
 * type for a single item. Equality, hashing and the operators rest on IdTransmissionDriverData
 * alone.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    public partial class OpTransmissionDriverData : DB_TRANSMISSION_DRIVER_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpTransmissionDriverData> 
    {
        #region==========  LINKED CHILD FIELD  ==========
        [DataMember] private OpTransmissionDriver _TransmissionDriver;
        [DataMember] private OpDataType _DataType;
        #endregion
        
        #region========== LINKED CHILD PROPERTIES ==========
        [XmlIgnore] public long IdTransmissionDriverData { get { return ID_TRANSMISSION_DRIVER_DATA; } set { ID_TRANSMISSION_DRIVER_DATA = value; } }
        /// <summary>
        /// Unlike IdDataType and IdTransmissionDriverData, this setter passes the old value, the
        /// new value and the item to OpDataUtil.SetNewValue and stores whatever it returns.
        /// </summary>
        [XmlIgnore] public int IdTransmissionDriver { get { return ID_TRANSMISSION_DRIVER; } set { ID_TRANSMISSION_DRIVER = OpDataUtil.SetNewValue<int, OpTransmissionDriverData>(this.ID_TRANSMISSION_DRIVER, value, this); } }
        [XmlIgnore] public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        [XmlIgnore] public int Index { get { return INDEX_NBR; } set { INDEX_NBR = OpDataUtil.SetNewIndex<OpTransmissionDriverData>(this.INDEX_NBR, value, this); } }
        [XmlIgnore] public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue<object, OpTransmissionDriverData>(this.VALUE, value, this); } }
        
        /// <summary>
        /// Setting the object also rewrites ID_TRANSMISSION_DRIVER directly, bypassing the
        /// OpDataUtil path of IdTransmissionDriver; a null value sets the id to 0.
        /// </summary>
        public OpTransmissionDriver TransmissionDriver { get { return _TransmissionDriver; } set { _TransmissionDriver = value; ID_TRANSMISSION_DRIVER = value == null ? 0 : value.ID_TRANSMISSION_DRIVER; } }
        public OpDataType DataType { get { return _DataType; } set { _DataType = value; ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE; } }
        #endregion

        [DataMember]
        [XmlIgnore] public OpChangeState OpState { get; set; }
        /// <summary>
        /// Alias of IdTransmissionDriverData; Clone copies the id through it.
        /// </summary>
        [XmlIgnore] public long IdData { get { return IdTransmissionDriverData; } set { IdTransmissionDriverData = value; } }
        public object ReferencedObject { get; set; }

        public OpTransmissionDriverData() : base() 
        {
            // New marks an item built in memory, while the copy constructor below marks one built
            // from a row as Loaded.
            OpState = OpChangeState.New;
        }

        public OpTransmissionDriverData(LORROTEC.Suite.Data.DB.DB_TRANSMISSION_DRIVER_DATA clone) : base(clone) 
        {
            OpState = OpChangeState.Loaded;
        }

        #region==========  GENERIC METHODS  ==========

        public override string ToString(){
            return "TransmissionDriverData [" + this.IdTransmissionDriverData.ToString() + "]";
        }
        
        public static List<OpTransmissionDriverData> ConvertList(LORROTEC.Suite.Data.DB.DB_TRANSMISSION_DRIVER_DATA[] db_objects, IDataProvider dataProvider) 
        {
            // This overload always loads navigation properties.
            return ConvertList(db_objects, dataProvider, true);
        }
        
        public static List<OpTransmissionDriverData> ConvertList(LORROTEC.Suite.Data.DB.DB_TRANSMISSION_DRIVER_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpTransmissionDriverData> ret = new List<OpTransmissionDriverData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpTransmissionDriverData(db_object)));
            if (loadNavigationProperties) { LoadNavigationProperties(ref ret, dataProvider); }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

		public static void LoadNavigationProperties(ref List<OpTransmissionDriverData> list, IDataProvider dataProvider) 
        {
			if (list != null && list.Count > 0) {
				// Fetches every distinct data type id in one provider call and keys the result by
				// id; ToDictionary throws if the provider returns two types with the same id. A
				// null or empty list skips the call.
				System.Collections.Generic.Dictionary<long, OpDataType> idDataTypeDict = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);
				foreach (var d in list) {
                    // If the lookup yields null, the DataType setter also resets ID_DATA_TYPE to
                    // 0.
                    d.DataType = idDataTypeDict.TryGetValue<long, OpDataType>(d.ID_DATA_TYPE);
                }
			}
        }
        
        static private void LoadCustomData(ref List<OpTransmissionDriverData> list, IDataProvider dataProvider) 
        {
        }

        public int CompareTo(object obj)
        {
            if (obj is OpTransmissionDriverData)
            {
                // Compares the ToString texts, so ids order as strings: "TransmissionDriverData
                // [10]" sorts before "TransmissionDriverData [9]" because '1' precedes '9'.
                if (ToString() != null) return ToString().CompareTo((obj as OpTransmissionDriverData).ToString());
                else return 0;
            }
            else return 0;
        }

        public bool Equals(OpTransmissionDriverData other) 
        {
            if (other == null) return false;
            else return this.IdTransmissionDriverData.Equals(other.IdTransmissionDriverData);
        }

        /// <summary>
        /// Copies id, driver id, type, index and value only; the loaded navigation objects
        /// are not copied directly.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpTransmissionDriverData ret = new OpTransmissionDriverData();
            ret.IdData = this.IdData;
            ret.IdTransmissionDriver = this.IdTransmissionDriver;
            ret.IdDataType = this.IdDataType;
            ret.Index = this.Index;
            ret.Value = this.Value;
            // With a provider, the copy goes through ConvertList, which builds a fresh object from
            // it via the copy constructor and loads its DataType; without one, the plain copy is
            // returned.
            if (dataProvider != null) ret = ConvertList(new LORROTEC.Suite.Data.DB.DB_TRANSMISSION_DRIVER_DATA[] { ret }, dataProvider)[0];
            // Set last because the ConvertList path marks the copy Loaded and the parameterless
            // constructor marks it New; this restores the source's state in both paths.
            ret.OpState = OpState;
            return ret;
        }
        
        public void AssignReferences(IDataProvider dataProvider){
            // Resolves only DataType, one id per call; TransmissionDriver is left unchanged.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        
        #endregion

        public override bool Equals(object obj) 
        {
            if (obj is OpTransmissionDriverData) 
                return IdTransmissionDriverData == ((OpTransmissionDriverData)obj).IdTransmissionDriverData;

            else return base.Equals(obj);
        }

        public static bool operator == (OpTransmissionDriverData left, OpTransmissionDriverData right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        public static bool operator != (OpTransmissionDriverData left, OpTransmissionDriverData right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes only the id to match Equals, so changing the id while the item is a key in a
            // hash-based collection leaves it under its old hash.
            return IdTransmissionDriverData.GetHashCode();
        }
    }
}
