/*
 * Keeps one connection row as eight public fields for DataContract and binary serialization. The
 * copy constructor reads clone without a null check, so a null argument throws
 * NullReferenceException.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One connection record. Wrapped by OpConnection.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONNECTION
	{
		/// <summary>
		/// Every numeric field is non-nullable, so a row built with the empty constructor holds
		/// zeros and a null NAME.
		/// </summary>
		[DataMember]
		public int ID_CONNECTION;
		[DataMember]
		public Int64 ID;
		[DataMember]
		public int ORDER;
		[DataMember]
		public int LINK_TYPE_OUT;
		[DataMember]
		public int LINK_TYPE_IN;
		[DataMember]
		public int RETRY_ATTEMPT;
		[DataMember]
		public int TIME_ATTEMPT;
		[DataMember]
		public string NAME;

		public DB_CONNECTION(DB_CONNECTION clone)
		{
			ID_CONNECTION = clone.ID_CONNECTION;
			ID = clone.ID;
			ORDER = clone.ORDER;
			LINK_TYPE_OUT = clone.LINK_TYPE_OUT;
			LINK_TYPE_IN = clone.LINK_TYPE_IN;
			RETRY_ATTEMPT = clone.RETRY_ATTEMPT;
			TIME_ATTEMPT = clone.TIME_ATTEMPT;
			NAME = clone.NAME;
		}
		public DB_CONNECTION() {}
	}//DB_CONNECTION

}
