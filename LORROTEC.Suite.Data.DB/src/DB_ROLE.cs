using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Role lookup record, sent with the activities when the collector service is initialised.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ROLE
	{
		[DataMember]
		public int ID_ROLE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_ROLE(DB_ROLE clone)
		{
			ID_ROLE = clone.ID_ROLE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_ROLE() {}
	}//DB_ROLE

}
