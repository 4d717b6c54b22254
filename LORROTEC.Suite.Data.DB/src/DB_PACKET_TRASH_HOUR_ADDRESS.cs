/*
 * Holds an hourly packet count per address and direction as serializable public fields, with copy
 * and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One packet trash hour address record. Wrapped by OpPacketTrashHourAddress.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PACKET_TRASH_HOUR_ADDRESS
	{
		/// <summary>
		/// The only reference-typed field here, shared between a copy and its source.
		/// </summary>
		[DataMember]
		public string ADDRESS;
		[DataMember]
		public DateTime DATE;
		[DataMember]
		public bool IS_INCOMING;
		[DataMember]
		public int PACKETS;

		/// <summary>
		/// Copies all four fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PACKET_TRASH_HOUR_ADDRESS(DB_PACKET_TRASH_HOUR_ADDRESS clone)
		{
			ADDRESS = clone.ADDRESS;
			DATE = clone.DATE;
			IS_INCOMING = clone.IS_INCOMING;
			PACKETS = clone.PACKETS;
		}
		public DB_PACKET_TRASH_HOUR_ADDRESS() {}
	}//DB_PACKET_TRASH_HOUR_ADDRESS

}
