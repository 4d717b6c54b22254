/*
 * Holds a serializable record of an int ID_ACTION_TYPE_CLASS, a NAME and an optional ID_DESCR,
 * with a constructor that copies all three fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_TYPE_CLASS
	{
		[DataMember]
		public int ID_ACTION_TYPE_CLASS;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_ACTION_TYPE_CLASS(DB_ACTION_TYPE_CLASS clone)
		{
			ID_ACTION_TYPE_CLASS = clone.ID_ACTION_TYPE_CLASS;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_ACTION_TYPE_CLASS() {}
	}//DB_ACTION_TYPE_CLASS

}
