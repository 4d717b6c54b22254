using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	/// <summary>
	/// A driver type lookup with an optional description key.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_TRANSMISSION_DRIVER_TYPE
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_TRANSMISSION_DRIVER_TYPE;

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
		public DB_TRANSMISSION_DRIVER_TYPE(DB_TRANSMISSION_DRIVER_TYPE clone)
		{
			// Copy all members
			this.ID_TRANSMISSION_DRIVER_TYPE = clone.ID_TRANSMISSION_DRIVER_TYPE;
			this.NAME = clone.NAME;
			this.ID_DESCR = clone.ID_DESCR;
		
		}

		public DB_TRANSMISSION_DRIVER_TYPE()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
