/*
 * Defines a serializable record of an int key, several string fields, an int ID_LANGUAGE and a
 * byte array AVATAR, with a copy constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTOR
	{
		[DataMember]
		public int ID_ACTOR;
		[DataMember]
		public string NAME;
		[DataMember]
		public string SURNAME;
		[DataMember]
		public string CITY;
		[DataMember]
		public string ADDRESS;
		[DataMember]
		public string POSTCODE;
		[DataMember]
		public string EMAIL;
		[DataMember]
		public string MOBILE;
		[DataMember]
		public string PHONE;
		[DataMember]
		public int ID_LANGUAGE;
		[DataMember]
		public string DESCRIPTION;
		[DataMember]
		public byte[] AVATAR;

		public DB_ACTOR(DB_ACTOR clone)
		{
			ID_ACTOR = clone.ID_ACTOR;
			NAME = clone.NAME;
			SURNAME = clone.SURNAME;
			CITY = clone.CITY;
			ADDRESS = clone.ADDRESS;
			POSTCODE = clone.POSTCODE;
			EMAIL = clone.EMAIL;
			MOBILE = clone.MOBILE;
			PHONE = clone.PHONE;
			ID_LANGUAGE = clone.ID_LANGUAGE;
			DESCRIPTION = clone.DESCRIPTION;
			// Assigns the array reference, so the copy and clone share one AVATAR buffer, and
			// writing a byte through either shows in both.
			AVATAR = clone.AVATAR;
		}
		public DB_ACTOR() {}
	}//DB_ACTOR

}
