using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a consumer settlement status, with a name and an optional description id.
	/// Wrapped by OpConsumerSettlementStatus.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER_SETTLEMENT_STATUS
	{
		[DataMember]
		public int ID_CONSUMER_SETTLEMENT_STATUS;
		[DataMember]
		public string NAME;
		[DataMember]
		public bool IS_ERROR;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_CONSUMER_SETTLEMENT_STATUS(DB_CONSUMER_SETTLEMENT_STATUS clone)
		{
			ID_CONSUMER_SETTLEMENT_STATUS = clone.ID_CONSUMER_SETTLEMENT_STATUS;
			NAME = clone.NAME;
			IS_ERROR = clone.IS_ERROR;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_CONSUMER_SETTLEMENT_STATUS() {}
	}//DB_CONSUMER_SETTLEMENT_STATUS

}
