/*
 * Holds an hourly packet count per device serial number, driver and direction as serializable
 * public fields, with copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One packet trash hour device record. Wrapped by OpPacketTrashHourDevice.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PACKET_TRASH_HOUR_DEVICE
	{
		/// <summary>
		/// Both SERIAL_NBR and ID_TRANSMISSION_DRIVER are nullable, so a row may name neither.
		/// </summary>
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public int? ID_TRANSMISSION_DRIVER;
		[DataMember]
		public DateTime DATE;
		[DataMember]
		public bool IS_INCOMING;
		[DataMember]
		public int PACKETS;

		/// <summary>
		/// Copies all five fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PACKET_TRASH_HOUR_DEVICE(DB_PACKET_TRASH_HOUR_DEVICE clone)
		{
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_TRANSMISSION_DRIVER = clone.ID_TRANSMISSION_DRIVER;
			DATE = clone.DATE;
			IS_INCOMING = clone.IS_INCOMING;
			PACKETS = clone.PACKETS;
		}
		public DB_PACKET_TRASH_HOUR_DEVICE() {}
	}//DB_PACKET_TRASH_HOUR_DEVICE

}
