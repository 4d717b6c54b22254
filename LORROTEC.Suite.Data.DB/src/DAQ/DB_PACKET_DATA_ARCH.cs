/*
 * Flattens a packet's archived value into one row. It joins SERIAL_NBR, ID_ACTION, ID_PACKET and
 * ID_DATA_TYPE with display strings NAME, UNIT and STATUS. Unlike the other row types, it declares
 * no id field named after itself.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	[Serializable()]
	[DataContract()]
	public class DB_PACKET_DATA_ARCH
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public Int64 SERIAL_NBR;

		/// <summary>
		/// ID_ACTION and ID_PACKET are non-nullable here, so a new instance holds zero in both
		/// until they are assigned.
		/// </summary>
		[DataMember()]
		public Int64 ID_ACTION;

		[DataMember()]
		public Int64 ID_PACKET;

		[DataMember()]
		public Int64 ID_DATA_TYPE;

		[DataMember()]
		public string NAME;

		[DataMember()]
		public int? INDEX_NBR;

		[DataMember()]
		public object VALUE;

		[DataMember()]
		public string UNIT;

		[DataMember()]
		public DateTime TIME;

		[DataMember()]
		public string STATUS;

		[DataMember()]
		public int? ID_SERVER;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_PACKET_DATA_ARCH(DB_PACKET_DATA_ARCH clone)
		{
			// Copy all members
			this.SERIAL_NBR = clone.SERIAL_NBR;
			this.ID_ACTION = clone.ID_ACTION;
			this.ID_PACKET = clone.ID_PACKET;
			this.ID_DATA_TYPE = clone.ID_DATA_TYPE;
			this.NAME = clone.NAME;
			this.INDEX_NBR = clone.INDEX_NBR;
			// The copy shares the VALUE object with its source, while the strings are immutable
			// and safe to share.
			this.VALUE = clone.VALUE;
			this.UNIT = clone.UNIT;
			this.TIME = clone.TIME;
			this.STATUS = clone.STATUS;
			this.ID_SERVER = clone.ID_SERVER;
		
		}

		public DB_PACKET_DATA_ARCH()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
