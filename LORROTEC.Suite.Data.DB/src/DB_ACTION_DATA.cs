/*
 * Carries one record whose VALUE field is typed object, so it can hold any runtime type.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_DATA
	{
		[DataMember]
		public Int64 ID_ACTION_DATA;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public System.Object VALUE;
		[DataMember]
		public int? ID_SERVER;

		public DB_ACTION_DATA(DB_ACTION_DATA clone)
		{
			ID_ACTION_DATA = clone.ID_ACTION_DATA;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			// Copies the reference only, so a mutable object stored in VALUE is shared by both
			// records.
			VALUE = clone.VALUE;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_ACTION_DATA() {}
	}//DB_ACTION_DATA

}
