/*
 * Describes one transmission driver: its type, name, host, response address, plugin, active and
 * cache flags, and server. It has a data-contract shape and a copy constructor.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	[Serializable()]
	[DataContract()]
	public class DB_TRANSMISSION_DRIVER
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_TRANSMISSION_DRIVER;

		[DataMember()]
		public int ID_TRANSMISSION_DRIVER_TYPE;

		[DataMember()]
		public string NAME;

		/// <summary>
		/// The string fields start null on a new instance, and nothing here checks them for empty
		/// or null.
		/// </summary>
		[DataMember()]
		public string RUN_AT_HOST;

		[DataMember()]
		public string RESPONSE_ADDRESS;

		[DataMember()]
		public string PLUGIN;

		/// <summary>
		/// Both flags default to false, so a freshly constructed driver has IS_ACTIVE and USE_CACHE
		/// false until set.
		/// </summary>
		[DataMember()]
		public bool IS_ACTIVE;

		[DataMember()]
		public bool USE_CACHE;

		[DataMember()]
		public int? ID_SERVER;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_TRANSMISSION_DRIVER(DB_TRANSMISSION_DRIVER clone)
		{
			// Copy all members
			this.ID_TRANSMISSION_DRIVER = clone.ID_TRANSMISSION_DRIVER;
			this.ID_TRANSMISSION_DRIVER_TYPE = clone.ID_TRANSMISSION_DRIVER_TYPE;
			this.NAME = clone.NAME;
			this.RUN_AT_HOST = clone.RUN_AT_HOST;
			this.RESPONSE_ADDRESS = clone.RESPONSE_ADDRESS;
			this.PLUGIN = clone.PLUGIN;
			this.IS_ACTIVE = clone.IS_ACTIVE;
			this.USE_CACHE = clone.USE_CACHE;
			this.ID_SERVER = clone.ID_SERVER;
		
		}

		public DB_TRANSMISSION_DRIVER()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
