using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a route type, with a name and an optional description id. Wrapped by
	/// OpRouteType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ROUTE_TYPE
	{
		[DataMember]
		public int ID_ROUTE_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_ROUTE_TYPE(DB_ROUTE_TYPE clone)
		{
			ID_ROUTE_TYPE = clone.ID_ROUTE_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_ROUTE_TYPE() {}
	}//DB_ROUTE_TYPE

}
