/*
 * Defines a serializable record with int keys, a nullable ID_REFERENCE_TYPE and ID_PARENT_GROUP,
 * and an object-typed REFERENCE_VALUE.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_TYPE_GROUP
	{
		[DataMember]
		public int ID_ACTION_TYPE_GROUP;
		[DataMember]
		public int ID_ACTION_TYPE_GROUP_TYPE;
		[DataMember]
		public int? ID_REFERENCE_TYPE;
		[DataMember]
		public System.Object REFERENCE_VALUE;
		[DataMember]
		public int? ID_PARENT_GROUP;
		[DataMember]
		public int? ID_SERVER;

		public DB_ACTION_TYPE_GROUP(DB_ACTION_TYPE_GROUP clone)
		{
			ID_ACTION_TYPE_GROUP = clone.ID_ACTION_TYPE_GROUP;
			ID_ACTION_TYPE_GROUP_TYPE = clone.ID_ACTION_TYPE_GROUP_TYPE;
			ID_REFERENCE_TYPE = clone.ID_REFERENCE_TYPE;
			// REFERENCE_VALUE is copied by reference, so a mutable object in it is shared between
			// the copy and clone.
			REFERENCE_VALUE = clone.REFERENCE_VALUE;
			ID_PARENT_GROUP = clone.ID_PARENT_GROUP;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_ACTION_TYPE_GROUP() {}
	}//DB_ACTION_TYPE_GROUP

}
