/*
 * Carries a serializable record of an int key, a NAME and a nullable ID_DESCR, and its constructor
 * copies them from another instance.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_TYPE_GROUP_TYPE
	{
		[DataMember]
		public int ID_ACTION_TYPE_GROUP_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_ACTION_TYPE_GROUP_TYPE(DB_ACTION_TYPE_GROUP_TYPE clone)
		{
			ID_ACTION_TYPE_GROUP_TYPE = clone.ID_ACTION_TYPE_GROUP_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_ACTION_TYPE_GROUP_TYPE() {}
	}//DB_ACTION_TYPE_GROUP_TYPE

}
