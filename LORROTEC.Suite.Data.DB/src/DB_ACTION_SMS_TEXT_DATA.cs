/*
 * Stores a serializable record of ID_ACTION_SMS_TEXT, ID_LANGUAGE and ARG_NBR alongside an
 * ID_DATA_TYPE key and an optional ID_UNIT.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_SMS_TEXT_DATA
	{
		[DataMember]
		public Int64 ID_ACTION_SMS_TEXT;
		[DataMember]
		public int ID_LANGUAGE;
		[DataMember]
		public int ARG_NBR;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int? ID_UNIT;

		/// <summary>
		/// Every field is a value type, so this copy is fully independent of clone.
		/// </summary>
		public DB_ACTION_SMS_TEXT_DATA(DB_ACTION_SMS_TEXT_DATA clone)
		{
			ID_ACTION_SMS_TEXT = clone.ID_ACTION_SMS_TEXT;
			ID_LANGUAGE = clone.ID_LANGUAGE;
			ARG_NBR = clone.ARG_NBR;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			ID_UNIT = clone.ID_UNIT;
		}
		public DB_ACTION_SMS_TEXT_DATA() {}
	}//DB_ACTION_SMS_TEXT_DATA

}
