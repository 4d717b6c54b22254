/*
 * Holds one value attached to a monitoring watcher alarm history entry, tagged by ID_DATA_TYPE and
 * INDEX, with a data-contract shape and a shallow copy constructor.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	[Serializable()]
	[DataContract()]
	public class DB_MONITORING_WATCHER_ALARM_HISTORY_DATA
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public long ID_MONITORING_WATCHER_ALARM_HISTORY_DATA;

		/// <summary>
		/// This reference is an int, while the row's own id and ID_DATA_TYPE are long.
		/// </summary>
		[DataMember()]
		public int ID_MONITORING_WATCHER_ALARM_HISTORY;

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
		public DB_MONITORING_WATCHER_ALARM_HISTORY_DATA(DB_MONITORING_WATCHER_ALARM_HISTORY_DATA clone)
		{
			// Copy all members
			this.ID_MONITORING_WATCHER_ALARM_HISTORY_DATA = clone.ID_MONITORING_WATCHER_ALARM_HISTORY_DATA;
			this.ID_MONITORING_WATCHER_ALARM_HISTORY = clone.ID_MONITORING_WATCHER_ALARM_HISTORY;
			this.ID_DATA_TYPE = clone.ID_DATA_TYPE;
			this.INDEX = clone.INDEX;
			// VALUE is shared by reference between the source and the copy.
			this.VALUE = clone.VALUE;
		
		}

		public DB_MONITORING_WATCHER_ALARM_HISTORY_DATA()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
