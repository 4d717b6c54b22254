using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a consumer transaction type, with a name and an optional description id.
	/// Wrapped by OpConsumerTransactionType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER_TRANSACTION_TYPE
	{
		[DataMember]
		public int ID_CONSUMER_TRANSACTION_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_CONSUMER_TRANSACTION_TYPE(DB_CONSUMER_TRANSACTION_TYPE clone)
		{
			ID_CONSUMER_TRANSACTION_TYPE = clone.ID_CONSUMER_TRANSACTION_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_CONSUMER_TRANSACTION_TYPE() {}
	}//DB_CONSUMER_TRANSACTION_TYPE

}
