using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a shipping list type, with a name and an optional description id. Wrapped by
	/// OpShippingListType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SHIPPING_LIST_TYPE
	{
		[DataMember]
		public int ID_SHIPPING_LIST_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_SHIPPING_LIST_TYPE(DB_SHIPPING_LIST_TYPE clone)
		{
			ID_SHIPPING_LIST_TYPE = clone.ID_SHIPPING_LIST_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_SHIPPING_LIST_TYPE() {}
	}//DB_SHIPPING_LIST_TYPE

}
