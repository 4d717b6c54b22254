/*
 * Ties an Int64 ID_ALARM_DEF to an int ID_ALARM_GROUP, an ID_TRANSMISSION_TYPE and two int
 * settings, CONFIRM_LEVEL and CONFIRM_TIMEOUT, in a serializable record.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ALARM_DEF_GROUP
	{
		[DataMember]
		public Int64 ID_ALARM_DEF;
		[DataMember]
		public int ID_ALARM_GROUP;
		[DataMember]
		public int ID_TRANSMISSION_TYPE;
		[DataMember]
		public int CONFIRM_LEVEL;
		[DataMember]
		public int CONFIRM_TIMEOUT;

		/// <summary>
		/// All five fields are value types, so the copy is independent of clone.
		/// </summary>
		public DB_ALARM_DEF_GROUP(DB_ALARM_DEF_GROUP clone)
		{
			ID_ALARM_DEF = clone.ID_ALARM_DEF;
			ID_ALARM_GROUP = clone.ID_ALARM_GROUP;
			ID_TRANSMISSION_TYPE = clone.ID_TRANSMISSION_TYPE;
			CONFIRM_LEVEL = clone.CONFIRM_LEVEL;
			CONFIRM_TIMEOUT = clone.CONFIRM_TIMEOUT;
		}
		public DB_ALARM_DEF_GROUP() {}
	}//DB_ALARM_DEF_GROUP

}
