using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a route def, with its index. Wrapped by
	/// OpRouteDefData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ROUTE_DEF_DATA
	{
		[DataMember]
		public int ID_ROUTE_DEF;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public object VALUE;
		[DataMember]
		public int INDEX_NBR;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_ROUTE_DEF_DATA(DB_ROUTE_DEF_DATA clone)
		{
			ID_ROUTE_DEF = clone.ID_ROUTE_DEF;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			VALUE = clone.VALUE;
			INDEX_NBR = clone.INDEX_NBR;
		}
		public DB_ROUTE_DEF_DATA() {}
	}//DB_ROUTE_DEF_DATA

}
