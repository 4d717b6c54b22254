using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// Alarm row as the data warehouse keeps it, with the definition, object and alarm values
	/// copied in
	/// from the event. Not the DB_ALARM of Data.DB.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ALARM
	{
		[DataMember]
		public Int64 ID_ALARM;
		[DataMember]
		public Int64 ID_ALARM_EVENT;
		[DataMember]
		public int? ID_ALARM_DEF;
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public Int64? ID_LOCATION;
		[DataMember]
		public int ID_ALARM_TYPE;
		[DataMember]
		public Int64 ID_DATA_TYPE_ALARM;
		[DataMember]
		public object SYSTEM_ALARM_VALUE;
		[DataMember]
		public object ALARM_VALUE;
		[DataMember]
		public int ID_OPERATOR;
		[DataMember]
		public int ID_ALARM_STATUS;
		[DataMember]
		public int? ID_TRANSMISSION_TYPE;
		[DataMember]
		public int? ID_ALARM_GROUP;
		[DataMember]
		public string TRANSMISSION_TYPE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_ALARM(DB_ALARM clone)
		{
			ID_ALARM = clone.ID_ALARM;
			ID_ALARM_EVENT = clone.ID_ALARM_EVENT;
			ID_ALARM_DEF = clone.ID_ALARM_DEF;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			ID_ALARM_TYPE = clone.ID_ALARM_TYPE;
			ID_DATA_TYPE_ALARM = clone.ID_DATA_TYPE_ALARM;
			SYSTEM_ALARM_VALUE = clone.SYSTEM_ALARM_VALUE;
			ALARM_VALUE = clone.ALARM_VALUE;
			ID_OPERATOR = clone.ID_OPERATOR;
			ID_ALARM_STATUS = clone.ID_ALARM_STATUS;
			ID_TRANSMISSION_TYPE = clone.ID_TRANSMISSION_TYPE;
			ID_ALARM_GROUP = clone.ID_ALARM_GROUP;
			TRANSMISSION_TYPE = clone.TRANSMISSION_TYPE;
		}
		public DB_ALARM() {}
	}//DB_ALARM

}
