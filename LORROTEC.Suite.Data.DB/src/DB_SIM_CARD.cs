/*
 * SIM card row holding a distributor id, serial number, phone, PIN, PUK, an optional mobile
 * network code, an IP and APN login data. Everything except the ids and the network code is a
 * string.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One sim card record. Wrapped by OpSimCard.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SIM_CARD
	{
		[DataMember]
		public int ID_SIM_CARD;
		[DataMember]
		public int ID_DISTRIBUTOR;
		[DataMember]
		public string SERIAL_NBR;
		[DataMember]
		public string PHONE;
		[DataMember]
		public string PIN;
		[DataMember]
		public string PUK;
		[DataMember]
		public int? MOBILE_NETWORK_CODE;
		[DataMember]
		public string IP;
		[DataMember]
		public string APN_LOGIN;
		[DataMember]
		public string APN_PASSWORD;

		/// <summary>
		/// The credential strings are copied as they are, so the copy holds the same PIN, PUK and
		/// APN password values as the source.
		/// </summary>
		public DB_SIM_CARD(DB_SIM_CARD clone)
		{
			ID_SIM_CARD = clone.ID_SIM_CARD;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			SERIAL_NBR = clone.SERIAL_NBR;
			PHONE = clone.PHONE;
			PIN = clone.PIN;
			PUK = clone.PUK;
			MOBILE_NETWORK_CODE = clone.MOBILE_NETWORK_CODE;
			IP = clone.IP;
			APN_LOGIN = clone.APN_LOGIN;
			APN_PASSWORD = clone.APN_PASSWORD;
		}
		public DB_SIM_CARD() {}
	}//DB_SIM_CARD

}
