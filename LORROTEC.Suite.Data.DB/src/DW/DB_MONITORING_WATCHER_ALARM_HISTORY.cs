using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	/// <summary>
	/// One firing of a watcher alarm, stamped with TIMESTAMP. DateTime is a struct, so the copy
	/// keeps the same Kind as its source.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_MONITORING_WATCHER_ALARM_HISTORY
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_MONITORING_WATCHER_ALARM_HISTORY;

		[DataMember()]
		public int ID_MONITORING_WATCHER_ALARM;

		[DataMember()]
		public DateTime TIMESTAMP;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_MONITORING_WATCHER_ALARM_HISTORY(DB_MONITORING_WATCHER_ALARM_HISTORY clone)
		{
			// Copy all members
			this.ID_MONITORING_WATCHER_ALARM_HISTORY = clone.ID_MONITORING_WATCHER_ALARM_HISTORY;
			this.ID_MONITORING_WATCHER_ALARM = clone.ID_MONITORING_WATCHER_ALARM;
			this.TIMESTAMP = clone.TIMESTAMP;
		
		}

		/// <summary>
		/// Serializers need this parameterless constructor.
		/// </summary>
		public DB_MONITORING_WATCHER_ALARM_HISTORY()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
