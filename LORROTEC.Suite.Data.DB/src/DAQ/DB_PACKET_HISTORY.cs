using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	/// <summary>
	/// One status change of a packet. TIME is required, and SYSTEM_TIME may be null.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_PACKET_HISTORY
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public Int64 ID_PACKET_HISTORY;

		[DataMember()]
		public Int64 ID_PACKET;

		[DataMember()]
		public DateTime TIME;

		[DataMember()]
		public int ID_PACKET_STATUS;

		[DataMember()]
		public DateTime? SYSTEM_TIME;

		[DataMember()]
		public int? ID_SERVER;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_PACKET_HISTORY(DB_PACKET_HISTORY clone)
		{
			// Copy all members
			this.ID_PACKET_HISTORY = clone.ID_PACKET_HISTORY;
			this.ID_PACKET = clone.ID_PACKET;
			this.TIME = clone.TIME;
			this.ID_PACKET_STATUS = clone.ID_PACKET_STATUS;
			this.SYSTEM_TIME = clone.SYSTEM_TIME;
			this.ID_SERVER = clone.ID_SERVER;
		
		}

		public DB_PACKET_HISTORY()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
