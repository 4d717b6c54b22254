using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// Alarm event as the data warehouse keeps it, with its time, values and confirmation state.
	/// Not the
	/// DB_ALARM_EVENT of Data.DB.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ALARM_EVENT
	{
		[DataMember]
		public Int64 ID_ALARM_EVENT;
		[DataMember]
		public Int64 ID_ALARM_DEF;
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public Int64? ID_LOCATION;
		[DataMember]
		public int ID_ALARM_TYPE;
		[DataMember]
		public int ID_DATA_TYPE_ALARM;
		[DataMember]
		public object SYSTEM_ALARM_VALUE;
		[DataMember]
		public object ALARM_VALUE;
		[DataMember]
		public DateTime TIME;
		[DataMember]
		public Int64? ID_ISSUE;
		[DataMember]
		public bool IS_CONFIRMED;
		[DataMember]
		public int? CONFIRMED_BY;
		[DataMember]
		public DateTime? CONFIRM_TIME;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_ALARM_EVENT(DB_ALARM_EVENT clone)
		{
			ID_ALARM_EVENT = clone.ID_ALARM_EVENT;
			ID_ALARM_DEF = clone.ID_ALARM_DEF;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			ID_ALARM_TYPE = clone.ID_ALARM_TYPE;
			ID_DATA_TYPE_ALARM = clone.ID_DATA_TYPE_ALARM;
			SYSTEM_ALARM_VALUE = clone.SYSTEM_ALARM_VALUE;
			ALARM_VALUE = clone.ALARM_VALUE;
			TIME = clone.TIME;
			ID_ISSUE = clone.ID_ISSUE;
			IS_CONFIRMED = clone.IS_CONFIRMED;
			CONFIRMED_BY = clone.CONFIRMED_BY;
			CONFIRM_TIME = clone.CONFIRM_TIME;
		}
		public DB_ALARM_EVENT() {}
	}//DB_ALARM_EVENT

}
