/*
 * Stores a serializable record with an Int64 key, an ID_DATA_TYPE key, an INDEX_NBR and an object
 * VALUE.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ALARM_DATA
	{
		[DataMember]
		public Int64 ID_ALARM_DATA;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public System.Object VALUE;

		public DB_ALARM_DATA(DB_ALARM_DATA clone)
		{
			ID_ALARM_DATA = clone.ID_ALARM_DATA;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			// VALUE is shared with clone, not duplicated.
			VALUE = clone.VALUE;
		}
		public DB_ALARM_DATA() {}
	}//DB_ALARM_DATA

}
