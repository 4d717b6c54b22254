/*
 * Holds a serializable record with an Int64 key, an ID_ALARM_DEF, an IS_ACTIVE flag and four
 * nullable Int64 keys, copied field by field.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ALARM_EVENT
	{
		[DataMember]
		public Int64 ID_ALARM_EVENT;
		[DataMember]
		public Int64 ID_ALARM_DEF;
		[DataMember]
		public Int64? ID_DATA_ARCH;
		/// <summary>
		/// Reads false in a record built with the parameterless constructor until it is set.
		/// </summary>
		[DataMember]
		public bool IS_ACTIVE;
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public Int64? ID_LOCATION;

		public DB_ALARM_EVENT(DB_ALARM_EVENT clone)
		{
			ID_ALARM_EVENT = clone.ID_ALARM_EVENT;
			ID_ALARM_DEF = clone.ID_ALARM_DEF;
			ID_DATA_ARCH = clone.ID_DATA_ARCH;
			IS_ACTIVE = clone.IS_ACTIVE;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
		}
		public DB_ALARM_EVENT() {}
	}//DB_ALARM_EVENT

}
