/*
 * Defines a serializable record whose SMS_TEXT string sits beside an int ID_LANGUAGE and two
 * nullable keys, with a field-by-field copy constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_SMS_TEXT
	{
		[DataMember]
		public Int64 ID_ACTION_SMS_TEXT;
		[DataMember]
		public int ID_LANGUAGE;
		[DataMember]
		public string SMS_TEXT;
		[DataMember]
		public Int64? ID_DATA_TYPE;
		[DataMember]
		public bool IS_INCOMING;
		[DataMember]
		public int? ID_TRANSMISSION_TYPE;
		[DataMember]
		public int? ID_SERVER;

		public DB_ACTION_SMS_TEXT(DB_ACTION_SMS_TEXT clone)
		{
			ID_ACTION_SMS_TEXT = clone.ID_ACTION_SMS_TEXT;
			ID_LANGUAGE = clone.ID_LANGUAGE;
			SMS_TEXT = clone.SMS_TEXT;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			IS_INCOMING = clone.IS_INCOMING;
			ID_TRANSMISSION_TYPE = clone.ID_TRANSMISSION_TYPE;
			ID_SERVER = clone.ID_SERVER;
		}
		/// <summary>
		/// Needed explicitly because declaring the copy constructor removes the parameterless
		/// constructor the compiler would otherwise supply.
		/// </summary>
		public DB_ACTION_SMS_TEXT() {}
	}//DB_ACTION_SMS_TEXT

}
