/*
 * Settlement period of a tariff, bounded by START_TIME and END_TIME. The copy constructor copies
 * the id, the tariff id and both times. Neither DateTime is nullable, so a default instance has
 * both at DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One tariff settlement period record. Wrapped by OpTariffSettlementPeriod.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TARIFF_SETTLEMENT_PERIOD
	{
		[DataMember]
		public int ID_TARIFF_SETTLEMENT_PERIOD;
		[DataMember]
		public int ID_TARIFF;
		[DataMember]
		public DateTime START_TIME;
		[DataMember]
		public DateTime END_TIME;

		public DB_TARIFF_SETTLEMENT_PERIOD(DB_TARIFF_SETTLEMENT_PERIOD clone)
		{
			ID_TARIFF_SETTLEMENT_PERIOD = clone.ID_TARIFF_SETTLEMENT_PERIOD;
			ID_TARIFF = clone.ID_TARIFF;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
		}
		public DB_TARIFF_SETTLEMENT_PERIOD() {}
	}//DB_TARIFF_SETTLEMENT_PERIOD

}
