/*
 * A serializable row that pairs an alarm event id and a language id with a message text. The copy
 * constructor copies all three fields, and the new row shares the message string.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// One alarm message record. Wrapped by OpAlarmMessage.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ALARM_MESSAGE
	{
		[DataMember]
		public Int64 ID_ALARM_EVENT;
		[DataMember]
		public int ID_LANGUAGE;
		[DataMember]
		public string ALARM_MESSAGE;

		public DB_ALARM_MESSAGE(DB_ALARM_MESSAGE clone)
		{
			ID_ALARM_EVENT = clone.ID_ALARM_EVENT;
			ID_LANGUAGE = clone.ID_LANGUAGE;
			ALARM_MESSAGE = clone.ALARM_MESSAGE;
		}
		public DB_ALARM_MESSAGE() {}
	}//DB_ALARM_MESSAGE

}
