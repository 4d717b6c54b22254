/*
 * Defines a serializable record with a NAME, six nullable Int64 keys, non-nullable type keys, an
 * object SYSTEM_ALARM_VALUE, three flags and int settings. Its copy constructor duplicates all
 * sixteen fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ALARM_DEF
	{
		[DataMember]
		public Int64 ID_ALARM_DEF;
		[DataMember]
		public string NAME;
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
		public Int64? ID_DATA_TYPE_CONFIG;
		/// <summary>
		/// Because this field is typed object, DataContractSerializer can write a runtime type
		/// beyond the primitives only if it is registered as a known type.
		/// </summary>
		[DataMember]
		public System.Object SYSTEM_ALARM_VALUE;
		/// <summary>
		/// IS_ENABLED, CHECK_LAST_ALARM and IS_CONFIRMABLE are bools that read false until set.
		/// </summary>
		[DataMember]
		public bool IS_ENABLED;
		[DataMember]
		public Int64? ID_ALARM_TEXT;
		[DataMember]
		public Int64? ID_ALARM_DATA;
		[DataMember]
		public bool CHECK_LAST_ALARM;
		/// <summary>
		/// This is a non-nullable int, so an unset record carries 0 here.
		/// </summary>
		[DataMember]
		public int SUSPENSION_TIME;
		[DataMember]
		public bool IS_CONFIRMABLE;
		[DataMember]
		public int INDEX_NBR;

		public DB_ALARM_DEF(DB_ALARM_DEF clone)
		{
			ID_ALARM_DEF = clone.ID_ALARM_DEF;
			NAME = clone.NAME;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			ID_ALARM_TYPE = clone.ID_ALARM_TYPE;
			ID_DATA_TYPE_ALARM = clone.ID_DATA_TYPE_ALARM;
			ID_DATA_TYPE_CONFIG = clone.ID_DATA_TYPE_CONFIG;
			SYSTEM_ALARM_VALUE = clone.SYSTEM_ALARM_VALUE;
			IS_ENABLED = clone.IS_ENABLED;
			ID_ALARM_TEXT = clone.ID_ALARM_TEXT;
			ID_ALARM_DATA = clone.ID_ALARM_DATA;
			CHECK_LAST_ALARM = clone.CHECK_LAST_ALARM;
			SUSPENSION_TIME = clone.SUSPENSION_TIME;
			IS_CONFIRMABLE = clone.IS_CONFIRMABLE;
			INDEX_NBR = clone.INDEX_NBR;
		}
		public DB_ALARM_DEF() {}
	}//DB_ALARM_DEF

}
