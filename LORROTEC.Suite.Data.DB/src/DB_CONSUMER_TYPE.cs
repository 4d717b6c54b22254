using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a consumer type, with a name and an optional description id. Wrapped by
	/// OpConsumerType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER_TYPE
	{
		[DataMember]
		public int ID_CONSUMER_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public int ID_DISTRIBUTOR;

		public DB_CONSUMER_TYPE(DB_CONSUMER_TYPE clone)
		{
			ID_CONSUMER_TYPE = clone.ID_CONSUMER_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
		}
		public DB_CONSUMER_TYPE() {}
	}//DB_CONSUMER_TYPE

}
