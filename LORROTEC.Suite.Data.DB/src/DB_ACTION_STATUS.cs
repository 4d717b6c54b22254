/*
 * Holds a serializable record of an int key, a NAME string and an optional ID_DESCR, and its
 * constructor can copy one.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_STATUS
	{
		[DataMember]
		public int ID_ACTION_STATUS;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		/// <summary>
		/// clone must not be null.
		/// </summary>
		public DB_ACTION_STATUS(DB_ACTION_STATUS clone)
		{
			ID_ACTION_STATUS = clone.ID_ACTION_STATUS;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_ACTION_STATUS() {}
	}//DB_ACTION_STATUS

}
