using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a route def location, with its index. Wrapped by
	/// OpRouteDefLocationData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ROUTE_DEF_LOCATION_DATA
	{
		[DataMember]
		public Int64 ID_ROUTE_DEF_LOCATION;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_ROUTE_DEF_LOCATION_DATA(DB_ROUTE_DEF_LOCATION_DATA clone)
		{
			ID_ROUTE_DEF_LOCATION = clone.ID_ROUTE_DEF_LOCATION;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_ROUTE_DEF_LOCATION_DATA() {}
	}//DB_ROUTE_DEF_LOCATION_DATA

}
