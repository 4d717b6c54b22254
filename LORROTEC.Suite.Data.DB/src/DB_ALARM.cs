/*
 * Describes a serializable record made only of non-nullable keys, two Int64 and four int. Every
 * field reads 0 until assigned, and the copy constructor yields a fully independent copy.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ALARM
	{
		[DataMember]
		public Int64 ID_ALARM;
		[DataMember]
		public Int64 ID_ALARM_EVENT;
		[DataMember]
		public int ID_OPERATOR;
		[DataMember]
		public int ID_ALARM_GROUP;
		[DataMember]
		public int ID_ALARM_STATUS;
		[DataMember]
		public int ID_TRANSMISSION_TYPE;

		public DB_ALARM(DB_ALARM clone)
		{
			ID_ALARM = clone.ID_ALARM;
			ID_ALARM_EVENT = clone.ID_ALARM_EVENT;
			ID_OPERATOR = clone.ID_OPERATOR;
			ID_ALARM_GROUP = clone.ID_ALARM_GROUP;
			ID_ALARM_STATUS = clone.ID_ALARM_STATUS;
			ID_TRANSMISSION_TYPE = clone.ID_TRANSMISSION_TYPE;
		}
		public DB_ALARM() {}
	}//DB_ALARM

}
