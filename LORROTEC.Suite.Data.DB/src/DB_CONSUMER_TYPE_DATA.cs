using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a consumer type, with its index. Wrapped by
	/// OpConsumerTypeData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER_TYPE_DATA
	{
		[DataMember]
		public Int64 ID_CONSUMER_TYPE_DATA;
		[DataMember]
		public int ID_CONSUMER_TYPE;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_CONSUMER_TYPE_DATA(DB_CONSUMER_TYPE_DATA clone)
		{
			ID_CONSUMER_TYPE_DATA = clone.ID_CONSUMER_TYPE_DATA;
			ID_CONSUMER_TYPE = clone.ID_CONSUMER_TYPE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_CONSUMER_TYPE_DATA() {}
	}//DB_CONSUMER_TYPE_DATA

}
