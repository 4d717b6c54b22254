/*
 * A serializable row for one span of an alarm status: the alarm id, the status it held, and a
 * start time with an optional end. The copy constructor duplicates all five fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// One alarm history record. Wrapped by OpAlarmHistory.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ALARM_HISTORY
	{
		[DataMember]
		public Int64 ID_ALARM_HISTORY;
		[DataMember]
		public Int64 ID_ALARM;
		[DataMember]
		public int ID_ALARM_STATUS;
		[DataMember]
		public DateTime START_TIME;
		/// <summary>
		/// Nullable, unlike START_TIME, so a history row may have no end time.
		/// </summary>
		[DataMember]
		public DateTime? END_TIME;

		public DB_ALARM_HISTORY(DB_ALARM_HISTORY clone)
		{
			ID_ALARM_HISTORY = clone.ID_ALARM_HISTORY;
			ID_ALARM = clone.ID_ALARM;
			ID_ALARM_STATUS = clone.ID_ALARM_STATUS;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
		}
		public DB_ALARM_HISTORY() {}
	}//DB_ALARM_HISTORY

}
