/*
 * Holds one value attached to a monitoring watcher alarm, tagged by ID_DATA_TYPE and INDEX, with a
 * data-contract shape and a shallow copy constructor.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	[Serializable()]
	[DataContract()]
	public class DB_MONITORING_WATCHER_ALARM_DATA
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public long ID_MONITORING_WATCHER_ALARM_DATA;

		[DataMember()]
		public int ID_MONITORING_WATCHER_ALARM;

		[DataMember()]
		public long ID_DATA_TYPE;

		/// <summary>
		/// INDEX is a non-nullable int, so a new instance holds zero rather than null.
		/// </summary>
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
		public DB_MONITORING_WATCHER_ALARM_DATA(DB_MONITORING_WATCHER_ALARM_DATA clone)
		{
			// Copy all members
			this.ID_MONITORING_WATCHER_ALARM_DATA = clone.ID_MONITORING_WATCHER_ALARM_DATA;
			this.ID_MONITORING_WATCHER_ALARM = clone.ID_MONITORING_WATCHER_ALARM;
			this.ID_DATA_TYPE = clone.ID_DATA_TYPE;
			this.INDEX = clone.INDEX;
			// After copying, the source and the copy reference the same VALUE object.
			this.VALUE = clone.VALUE;
		
		}

		public DB_MONITORING_WATCHER_ALARM_DATA()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
