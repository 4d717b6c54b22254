using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a notification delivery type, with a name and an optional description id.
	/// Wrapped by OpNotificationDeliveryType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_NOTIFICATION_DELIVERY_TYPE
	{
		[DataMember]
		public int ID_NOTIFICATION_DELIVERY_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_NOTIFICATION_DELIVERY_TYPE(DB_NOTIFICATION_DELIVERY_TYPE clone)
		{
			ID_NOTIFICATION_DELIVERY_TYPE = clone.ID_NOTIFICATION_DELIVERY_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_NOTIFICATION_DELIVERY_TYPE() {}
	}//DB_NOTIFICATION_DELIVERY_TYPE

}
