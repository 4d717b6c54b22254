/*
 * Wraps one row of per-device-type data: an indexed value of a given data type that belongs to a
 * device type. ConvertList wraps raw rows and can resolve each row's DataType from the provider
 * one row at a time. OpDeviceType.LoadCustomData attaches these rows to their owners. Clone copies
 * the key fields and can resolve links again through ConvertList. Equality and hashing use IdData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	[Serializable]
	[DataContract]
	public class OpDeviceTypeData : DB_DEVICE_TYPE_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable
	{
		[DataMember]
		private OpDeviceType _DeviceType;
		[DataMember]
		private OpDataType _DataType;

		/// <summary>
		/// The three id setters write their fields directly, while Index and Value go through
		/// OpDataUtil.
		/// </summary>
		[XmlIgnore()]
		public long IdDeviceTypeData {
			get {
				return this.ID_DEVICE_TYPE_DATA;
			}
			set {
				this.ID_DEVICE_TYPE_DATA = value;
			}
		}
		[XmlIgnore()]
		public int IdDeviceType {
			get {
				return this.ID_DEVICE_TYPE;
			}
			set {
				this.ID_DEVICE_TYPE = value;
			}
		}
		[XmlIgnore()]
		public long IdDataType {
			get {
				return this.ID_DATA_TYPE;
			}
			set {
				this.ID_DATA_TYPE = value;
			}
		}
		[XmlIgnore()]
		public int Index {
			get {
				return this.INDEX_NBR;
			}
			set {
				this.INDEX_NBR = OpDataUtil.SetNewIndex<OpDeviceTypeData>(this.INDEX_NBR, value, this);
			}
		}
		[XmlIgnore()]
		public object Value {
			get {
				return this.VALUE;
			}
			set {
				this.VALUE = OpDataUtil.SetNewValue<object, OpDeviceTypeData>(this.VALUE, value, this);
			}
		}

		[XmlIgnore()]
		public OpDeviceType DeviceType {
			get {
				return this._DeviceType;
			}
			set {
				this._DeviceType = value;
				// A null device type sets the owner id to 0.
				this.ID_DEVICE_TYPE = value == null ? 0 : value.ID_DEVICE_TYPE;
			}
		}
		[XmlIgnore()]
		public OpDataType DataType {
			get {
				return this._DataType;
			}
			set {
				this._DataType = value;
				this.ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
			}
		}

		/// <summary>
		/// Gives IOpData callers a shared name for IdDeviceTypeData.
		/// </summary>
		public long IdData {
			get {
				return this.IdDeviceTypeData;
			}
			set {
				this.IdDeviceTypeData = value;
			}
		}

		[DataMember]
		public OpChangeState OpState { get; set; }
		public object ReferencedObject { get; set; }

		public OpDeviceTypeData()
			: base()
		{
			this.OpState = OpChangeState.New;
		}

		public OpDeviceTypeData(DB_DEVICE_TYPE_DATA clone)
			: base(clone)
		{
			this.OpState = OpChangeState.Loaded;
		}

		public override string ToString()
		{
			return "DeviceTypeData [" + this.IdDeviceType.ToString() + "]";
		}

		public static List<OpDeviceTypeData> ConvertList(DB_DEVICE_TYPE_DATA[] list, IDataProvider dataProvider)
		{
			return ConvertList(list, dataProvider, true);
		}

		/// <summary>
		/// Unlike OpDeviceType.ConvertList, this makes one GetDataType call per row when
		/// loadNavigationProperties is true.
		/// </summary>
		public static List<OpDeviceTypeData> ConvertList(DB_DEVICE_TYPE_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			List<OpDeviceTypeData> db_object_list = new List<OpDeviceTypeData>(list.Length);
			foreach (DB_DEVICE_TYPE_DATA item in list) {
				OpDeviceTypeData db_object = new OpDeviceTypeData(item);
				if (loadNavigationProperties) {
					db_object.DataType = dataProvider.GetDataType(item.ID_DATA_TYPE);
				}
				db_object_list.Add(db_object);
			}
			LoadCustomData(ref db_object_list, dataProvider);
			return db_object_list;
		}

		private static void LoadCustomData(ref List<OpDeviceTypeData> list, IDataProvider dataProvider)
		{
		}
        
        /// <summary>
        /// Resolves DataType again from the stored ID_DATA_TYPE, which also rewrites that id from
        /// the returned object.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        
        /// <summary>
        /// Copies only IdData, IdDeviceType, IdDataType, Index and Value.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpDeviceTypeData obj = new OpDeviceTypeData();
            obj.IdData = this.IdData;
            obj.IdDeviceType = this.IdDeviceType;
            obj.IdDataType = this.IdDataType;
            obj.Index = this.Index;
            obj.Value = this.Value;
            // With a provider, the copy is wrapped again through ConvertList, which builds a new
            // object via the clone constructor and resolves DataType.
            if (dataProvider != null) {
                obj = OpDeviceTypeData.ConvertList(new DB_DEVICE_TYPE_DATA[] {
                            obj}, dataProvider)[0];
            }
            // Restored last, because either constructor has already reset the state to New or
            // Loaded.
            obj.OpState = this.OpState;
            return obj;
        }

		/// <summary>
		/// Compares the ToString text, which embeds IdDeviceType, so the order is textual and not
		/// numeric: "DeviceTypeData [10]" sorts before "DeviceTypeData [9]".
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is OpDeviceTypeData) {
				if ((this.ToString() != null)) {
					return this.ToString().CompareTo((obj as OpDeviceTypeData).ToString());
				} else {
					return 0;
				}
			} else {
				return 0;
			}
		}
        
		/// <summary>
		/// Two rows are equal when their IdData matches, whatever their values.
		/// </summary>
		public override bool Equals(object obj)
		{
            if (obj is OpDeviceTypeData) {
				return this.IdData == (obj as OpDeviceTypeData).IdData;
			} else {
				return base.Equals(obj);
			}
		}

        public static bool operator ==(OpDeviceTypeData left, OpDeviceTypeData right) {
			if (((object)left == null)) {
                return ((object)right == null);
			} else {
				return left.Equals(right);
			}
		}

        public static bool operator !=(OpDeviceTypeData left, OpDeviceTypeData right) {
			if (((object)left == null)) {
                return ((object)right != null);
			} else {
				return !left.Equals(right);
			}
		}
        
		/// <summary>
		/// Hashes the same IdData that Equals compares, so the two stay consistent.
		/// </summary>
		public override int GetHashCode()
		{
			return this.IdData.GetHashCode();
		}
	}

}
