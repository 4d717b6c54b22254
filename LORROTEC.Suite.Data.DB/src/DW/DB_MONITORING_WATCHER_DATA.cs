using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	/// <summary>
	/// One indexed configuration value for a watcher. The key is a long and the watcher reference
	/// is an int.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_MONITORING_WATCHER_DATA
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public long ID_MONITORING_WATCHER_DATA;

		[DataMember()]
		public int ID_MONITORING_WATCHER;

		[DataMember()]
		public long ID_DATA_TYPE;

		[DataMember()]
		public int INDEX;

		[DataMember()]
		public object VALUE;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_MONITORING_WATCHER_DATA(DB_MONITORING_WATCHER_DATA clone)
		{
			// Copy all members
			this.ID_MONITORING_WATCHER_DATA = clone.ID_MONITORING_WATCHER_DATA;
			this.ID_MONITORING_WATCHER = clone.ID_MONITORING_WATCHER;
			this.ID_DATA_TYPE = clone.ID_DATA_TYPE;
			this.INDEX = clone.INDEX;
			// VALUE is shared by reference with the source.
			this.VALUE = clone.VALUE;
		
		}

		public DB_MONITORING_WATCHER_DATA()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
