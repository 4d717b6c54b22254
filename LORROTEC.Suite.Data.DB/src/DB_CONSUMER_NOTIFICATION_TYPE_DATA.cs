using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a consumer notification type, with its index.
	/// Wrapped by OpConsumerNotificationTypeData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER_NOTIFICATION_TYPE_DATA
	{
		[DataMember]
		public Int64 ID_CONSUMER_NOTIFICATION_TYPE_DATA;
		[DataMember]
		public int ID_CONSUMER;
		[DataMember]
		public int ID_NOTIFICATION_TYPE;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;
		[DataMember]
		public int? ID_OPERATOR;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_CONSUMER_NOTIFICATION_TYPE_DATA(DB_CONSUMER_NOTIFICATION_TYPE_DATA clone)
		{
			ID_CONSUMER_NOTIFICATION_TYPE_DATA = clone.ID_CONSUMER_NOTIFICATION_TYPE_DATA;
			ID_CONSUMER = clone.ID_CONSUMER;
			ID_NOTIFICATION_TYPE = clone.ID_NOTIFICATION_TYPE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
			ID_OPERATOR = clone.ID_OPERATOR;
		}
		public DB_CONSUMER_NOTIFICATION_TYPE_DATA() {}
	}//DB_CONSUMER_NOTIFICATION_TYPE_DATA

}
