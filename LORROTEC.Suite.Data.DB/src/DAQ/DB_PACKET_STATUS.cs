using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	/// <summary>
	/// A packet status lookup with an optional description key.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_PACKET_STATUS
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_PACKET_STATUS;

		[DataMember()]
		public string NAME;

		[DataMember()]
		public Int64? ID_DESCR;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_PACKET_STATUS(DB_PACKET_STATUS clone)
		{
			// Copy all members
			this.ID_PACKET_STATUS = clone.ID_PACKET_STATUS;
			this.NAME = clone.NAME;
			this.ID_DESCR = clone.ID_DESCR;
		
		}

		public DB_PACKET_STATUS()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
