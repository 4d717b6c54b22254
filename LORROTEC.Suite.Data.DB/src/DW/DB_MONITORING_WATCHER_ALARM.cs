using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	/// <summary>
	/// A link row tying one watcher to one alarm, with its own active flag. Every field is a value
	/// type, so a copy shares nothing with its source.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_MONITORING_WATCHER_ALARM
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_MONITORING_WATCHER_ALARM;

		[DataMember()]
		public int ID_MONITORING_WATCHER;

		[DataMember()]
		public int ID_MONITORING_ALARM;

		[DataMember()]
		public bool IS_ACTIVE;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_MONITORING_WATCHER_ALARM(DB_MONITORING_WATCHER_ALARM clone)
		{
			// Copy all members
			this.ID_MONITORING_WATCHER_ALARM = clone.ID_MONITORING_WATCHER_ALARM;
			this.ID_MONITORING_WATCHER = clone.ID_MONITORING_WATCHER;
			this.ID_MONITORING_ALARM = clone.ID_MONITORING_ALARM;
			this.IS_ACTIVE = clone.IS_ACTIVE;
		
		}

		/// <summary>
		/// Serializers need this parameterless constructor.
		/// </summary>
		public DB_MONITORING_WATCHER_ALARM()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
