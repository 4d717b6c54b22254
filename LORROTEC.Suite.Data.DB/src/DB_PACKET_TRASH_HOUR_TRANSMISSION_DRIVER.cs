/*
 * Holds an hourly packet count per transmission driver, type and direction, with copy and empty
 * constructors. Its field set matches DB_PACKET_HOUR_TRANSMISSION_DRIVER.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One packet trash hour transmission driver record. Wrapped by
	/// OpPacketTrashHourTransmissionDriver.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PACKET_TRASH_HOUR_TRANSMISSION_DRIVER
	{
		/// <summary>
		/// Nullable, as is ID_TRANSMISSION_TYPE, so a row can lack either id.
		/// </summary>
		[DataMember]
		public int? ID_TRANSMISSION_DRIVER;
		[DataMember]
		public DateTime DATE;
		[DataMember]
		public bool IS_INCOMING;
		[DataMember]
		public int PACKETS;
		[DataMember]
		public int? ID_TRANSMISSION_TYPE;

		/// <summary>
		/// Copies all five fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PACKET_TRASH_HOUR_TRANSMISSION_DRIVER(DB_PACKET_TRASH_HOUR_TRANSMISSION_DRIVER clone)
		{
			ID_TRANSMISSION_DRIVER = clone.ID_TRANSMISSION_DRIVER;
			DATE = clone.DATE;
			IS_INCOMING = clone.IS_INCOMING;
			PACKETS = clone.PACKETS;
			ID_TRANSMISSION_TYPE = clone.ID_TRANSMISSION_TYPE;
		}
		public DB_PACKET_TRASH_HOUR_TRANSMISSION_DRIVER() {}
	}//DB_PACKET_TRASH_HOUR_TRANSMISSION_DRIVER

}
