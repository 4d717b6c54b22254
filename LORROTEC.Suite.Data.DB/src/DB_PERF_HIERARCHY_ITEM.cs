/*
 * Holds one node of a performance hierarchy that points to its parent node and to a data type,
 * with copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One perf hierarchy item record. Wrapped by OpPerfHierarchyItem.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PERF_HIERARCHY_ITEM
	{
		[DataMember]
		public int ID_PERF_HIERARCHY_ITEM;
		[DataMember]
		public int? ID_LORROTEC_SERVER;
		[DataMember]
		public int? ID_DISTRIBUTOR;
		/// <summary>
		/// Null leaves the item without a parent link; otherwise it holds another item's
		/// ID_PERF_HIERARCHY_ITEM.
		/// </summary>
		[DataMember]
		public int? ID_PERF_HIERARCHY_ITEM_PARENT;
		[DataMember]
		public Int64 ID_DATA_TYPE;

		/// <summary>
		/// Copies all five fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PERF_HIERARCHY_ITEM(DB_PERF_HIERARCHY_ITEM clone)
		{
			ID_PERF_HIERARCHY_ITEM = clone.ID_PERF_HIERARCHY_ITEM;
			ID_LORROTEC_SERVER = clone.ID_LORROTEC_SERVER;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			ID_PERF_HIERARCHY_ITEM_PARENT = clone.ID_PERF_HIERARCHY_ITEM_PARENT;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
		}
		public DB_PERF_HIERARCHY_ITEM() {}
	}//DB_PERF_HIERARCHY_ITEM

}
