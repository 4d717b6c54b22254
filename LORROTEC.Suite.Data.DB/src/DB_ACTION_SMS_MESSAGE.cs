/*
 * Holds a serializable record with a DateTime TIME, a bool IS_INCOMING and a string MESSAGE, plus
 * a copy constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_SMS_MESSAGE
	{
		[DataMember]
		public Int64 ID_ACTION_SMS_MESSAGE;
		[DataMember]
		public Int64 SERIAL_NBR;
		/// <summary>
		/// This field is non-nullable, so a record made by the parameterless constructor and never
		/// assigned carries DateTime.MinValue here.
		/// </summary>
		[DataMember]
		public System.DateTime TIME;
		[DataMember]
		public bool IS_INCOMING;
		[DataMember]
		public int ID_TRANSMISSION_STATUS;
		/// <summary>
		/// ID_ACTION is nullable here while SERIAL_NBR is not, so only ID_ACTION can be left empty.
		/// </summary>
		[DataMember]
		public Int64? ID_ACTION;
		[DataMember]
		public string MESSAGE;
		[DataMember]
		public int? ID_SERVER;

		public DB_ACTION_SMS_MESSAGE(DB_ACTION_SMS_MESSAGE clone)
		{
			ID_ACTION_SMS_MESSAGE = clone.ID_ACTION_SMS_MESSAGE;
			SERIAL_NBR = clone.SERIAL_NBR;
			TIME = clone.TIME;
			IS_INCOMING = clone.IS_INCOMING;
			ID_TRANSMISSION_STATUS = clone.ID_TRANSMISSION_STATUS;
			ID_ACTION = clone.ID_ACTION;
			MESSAGE = clone.MESSAGE;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_ACTION_SMS_MESSAGE() {}
	}//DB_ACTION_SMS_MESSAGE

}
