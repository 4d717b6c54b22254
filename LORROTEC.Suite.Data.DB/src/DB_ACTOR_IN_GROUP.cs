/*
 * Links two int keys, ID_ACTOR and ID_ACTOR_GROUP, in a serializable record. Neither is nullable,
 * so both default to 0.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTOR_IN_GROUP
	{
		[DataMember]
		public int ID_ACTOR;
		[DataMember]
		public int ID_ACTOR_GROUP;

		public DB_ACTOR_IN_GROUP(DB_ACTOR_IN_GROUP clone)
		{
			ID_ACTOR = clone.ID_ACTOR;
			ID_ACTOR_GROUP = clone.ID_ACTOR_GROUP;
		}
		public DB_ACTOR_IN_GROUP() {}
	}//DB_ACTOR_IN_GROUP

}
