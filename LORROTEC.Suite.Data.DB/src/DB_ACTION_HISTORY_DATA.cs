/*
 * Pairs an Int64 key and an int ARG_NBR with an object VALUE in a serializable record.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_HISTORY_DATA
	{
		[DataMember]
		public Int64 ID_ACTION_HISTORY_DATA;
		[DataMember]
		public int ARG_NBR;
		[DataMember]
		public System.Object VALUE;

		public DB_ACTION_HISTORY_DATA(DB_ACTION_HISTORY_DATA clone)
		{
			ID_ACTION_HISTORY_DATA = clone.ID_ACTION_HISTORY_DATA;
			ARG_NBR = clone.ARG_NBR;
			// Copies the reference only, so both records then point at the same VALUE object.
			VALUE = clone.VALUE;
		}
		public DB_ACTION_HISTORY_DATA() {}
	}//DB_ACTION_HISTORY_DATA

}
