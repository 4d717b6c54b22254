/*
 * Holds one profile row, with its name and optional description, module and server ids, plus copy
 * and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One profile record. Wrapped by OpProfile.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PROFILE
	{
		[DataMember]
		public int ID_PROFILE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public int? ID_MODULE;
		[DataMember]
		public int? ID_SERVER;

		/// <summary>
		/// Copies all five fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PROFILE(DB_PROFILE clone)
		{
			ID_PROFILE = clone.ID_PROFILE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
			ID_MODULE = clone.ID_MODULE;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_PROFILE() {}
	}//DB_PROFILE

}
