using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	/// <summary>
	/// Places one protocol driver at position ORDER within a transmission driver. ORDER defaults to
	/// 0 when not set.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_TRANSMISSION_PROTOCOL
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_TRANSMISSION_PROTOCOL;

		[DataMember()]
		public int ID_TRANSMISSION_DRIVER;

		[DataMember()]
		public int ORDER;

		[DataMember()]
		public int ID_PROTOCOL_DRIVER;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_TRANSMISSION_PROTOCOL(DB_TRANSMISSION_PROTOCOL clone)
		{
			// Copy all members
			this.ID_TRANSMISSION_PROTOCOL = clone.ID_TRANSMISSION_PROTOCOL;
			this.ID_TRANSMISSION_DRIVER = clone.ID_TRANSMISSION_DRIVER;
			this.ORDER = clone.ORDER;
			this.ID_PROTOCOL_DRIVER = clone.ID_PROTOCOL_DRIVER;
		
		}

		public DB_TRANSMISSION_PROTOCOL()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
