using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a order, with its index. Wrapped by OpOrderData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ORDER_DATA
	{
		[DataMember]
		public Int64 ID_ORDER_DATA;
		[DataMember]
		public int ID_ORDER;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_ORDER_DATA(DB_ORDER_DATA clone)
		{
			ID_ORDER_DATA = clone.ID_ORDER_DATA;
			ID_ORDER = clone.ID_ORDER;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_ORDER_DATA() {}
	}//DB_ORDER_DATA

}
