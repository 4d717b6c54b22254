using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a consumer settlement error type, with a name and an optional description id.
	/// Wrapped by OpConsumerSettlementErrorType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER_SETTLEMENT_ERROR_TYPE
	{
		[DataMember]
		public int ID_CONSUMER_SETTLEMENT_ERROR_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_CONSUMER_SETTLEMENT_ERROR_TYPE(DB_CONSUMER_SETTLEMENT_ERROR_TYPE clone)
		{
			ID_CONSUMER_SETTLEMENT_ERROR_TYPE = clone.ID_CONSUMER_SETTLEMENT_ERROR_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_CONSUMER_SETTLEMENT_ERROR_TYPE() {}
	}//DB_CONSUMER_SETTLEMENT_ERROR_TYPE

}
