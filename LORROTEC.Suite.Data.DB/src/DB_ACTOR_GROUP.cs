/*
 * Holds a serializable record with an int key, a NAME, a BUILT_IN flag, an int ID_DISTRIBUTOR and
 * a nullable ID_DESCR.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTOR_GROUP
	{
		[DataMember]
		public int ID_ACTOR_GROUP;
		[DataMember]
		public string NAME;
		[DataMember]
		public bool BUILT_IN;
		/// <summary>
		/// This field is non-nullable, so an unset value reads 0 rather than null.
		/// </summary>
		[DataMember]
		public int ID_DISTRIBUTOR;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_ACTOR_GROUP(DB_ACTOR_GROUP clone)
		{
			ID_ACTOR_GROUP = clone.ID_ACTOR_GROUP;
			NAME = clone.NAME;
			BUILT_IN = clone.BUILT_IN;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_ACTOR_GROUP() {}
	}//DB_ACTOR_GROUP

}
