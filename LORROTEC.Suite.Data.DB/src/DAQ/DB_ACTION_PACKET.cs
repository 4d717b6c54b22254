using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	/// <summary>
	/// Links an action to a packet. ID_PACKET and ID_SERVER may be null. The copy constructor
	/// copies value types only.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_ACTION_PACKET
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public Int64 ID_ACTION;

		[DataMember()]
		public Int64? ID_PACKET;

		[DataMember()]
		public int? ID_SERVER;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_ACTION_PACKET(DB_ACTION_PACKET clone)
		{
			// Copy all members
			this.ID_ACTION = clone.ID_ACTION;
			this.ID_PACKET = clone.ID_PACKET;
			this.ID_SERVER = clone.ID_SERVER;
		
		}

		/// <summary>
		/// Serializers need this parameterless constructor.
		/// </summary>
		public DB_ACTION_PACKET()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
