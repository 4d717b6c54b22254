/*
 * Describes one packet: its serial number, address, driver and transmission type, direction flag,
 * byte counts and raw BODY. It has a data-contract shape and a shallow copy constructor.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	[Serializable()]
	[DataContract()]
	public class DB_PACKET
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public Int64 ID_PACKET;

		[DataMember()]
		public Int64 SERIAL_NBR;

		[DataMember()]
		public string ADDRESS;

		[DataMember()]
		public int ID_TRANSMISSION_DRIVER;

		[DataMember()]
		public bool IS_INCOMING;

		[DataMember()]
		public int ID_TRANSMISSION_TYPE;

		[DataMember()]
		public int TRANSMITTED_PACKETS;

		/// <summary>
		/// BYTES and TRANSMITTED_BYTES are plain ints set independently. Nothing here ties either
		/// of them to BODY.Length.
		/// </summary>
		[DataMember()]
		public int BYTES;

		[DataMember()]
		public int TRANSMITTED_BYTES;

		[DataMember()]
		public byte[] BODY;

		[DataMember()]
		public int? ID_SERVER;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_PACKET(DB_PACKET clone)
		{
			// Copy all members
			this.ID_PACKET = clone.ID_PACKET;
			this.SERIAL_NBR = clone.SERIAL_NBR;
			this.ADDRESS = clone.ADDRESS;
			this.ID_TRANSMISSION_DRIVER = clone.ID_TRANSMISSION_DRIVER;
			this.IS_INCOMING = clone.IS_INCOMING;
			this.ID_TRANSMISSION_TYPE = clone.ID_TRANSMISSION_TYPE;
			this.TRANSMITTED_PACKETS = clone.TRANSMITTED_PACKETS;
			this.BYTES = clone.BYTES;
			this.TRANSMITTED_BYTES = clone.TRANSMITTED_BYTES;
			// BODY is a byte array, so the copy refers to the same array. Writing bytes through
			// one instance changes what the other sees.
			this.BODY = clone.BODY;
			this.ID_SERVER = clone.ID_SERVER;
		
		}

		/// <summary>
		/// This explicit constructor restores parameterless construction, which the copy
		/// constructor would otherwise remove.
		/// </summary>
		public DB_PACKET()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
