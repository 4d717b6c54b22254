using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a perf hierarchy item. Wrapped by
	/// OpPerfHierarchyItemData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PERF_HIERARCHY_ITEM_DATA
	{
		[DataMember]
		public Int64 ID_PERF_HIERARCHY_ITEM_DATA;
		[DataMember]
		public int ID_PERF_HIERARCHY_ITEM;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_PERF_HIERARCHY_ITEM_DATA(DB_PERF_HIERARCHY_ITEM_DATA clone)
		{
			ID_PERF_HIERARCHY_ITEM_DATA = clone.ID_PERF_HIERARCHY_ITEM_DATA;
			ID_PERF_HIERARCHY_ITEM = clone.ID_PERF_HIERARCHY_ITEM;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX = clone.INDEX;
			VALUE = clone.VALUE;
		}
		public DB_PERF_HIERARCHY_ITEM_DATA() {}
	}//DB_PERF_HIERARCHY_ITEM_DATA

}
