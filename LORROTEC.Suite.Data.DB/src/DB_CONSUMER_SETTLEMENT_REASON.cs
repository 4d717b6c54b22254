using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a consumer settlement reason, with a name and an optional description id.
	/// Wrapped by OpConsumerSettlementReason.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER_SETTLEMENT_REASON
	{
		[DataMember]
		public int ID_CONSUMER_SETTLEMENT_REASON;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_CONSUMER_SETTLEMENT_REASON(DB_CONSUMER_SETTLEMENT_REASON clone)
		{
			ID_CONSUMER_SETTLEMENT_REASON = clone.ID_CONSUMER_SETTLEMENT_REASON;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_CONSUMER_SETTLEMENT_REASON() {}
	}//DB_CONSUMER_SETTLEMENT_REASON

}
