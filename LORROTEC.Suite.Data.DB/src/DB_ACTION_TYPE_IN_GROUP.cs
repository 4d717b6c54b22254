/*
 * Pairs an int ID_ACTION_TYPE_GROUP with an ACTION_TYPE_NAME string and an optional ID_SERVER in a
 * serializable record.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_TYPE_IN_GROUP
	{
		[DataMember]
		public int ID_ACTION_TYPE_GROUP;
		[DataMember]
		public string ACTION_TYPE_NAME;
		[DataMember]
		public int? ID_SERVER;

		public DB_ACTION_TYPE_IN_GROUP(DB_ACTION_TYPE_IN_GROUP clone)
		{
			ID_ACTION_TYPE_GROUP = clone.ID_ACTION_TYPE_GROUP;
			// The copy shares the immutable string instance, and a null name stays null.
			ACTION_TYPE_NAME = clone.ACTION_TYPE_NAME;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_ACTION_TYPE_IN_GROUP() {}
	}//DB_ACTION_TYPE_IN_GROUP

}
