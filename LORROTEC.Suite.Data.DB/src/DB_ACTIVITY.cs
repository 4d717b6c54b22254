/*
 * Holds a serializable record of ID_ACTIVITY, NAME and two nullable keys, with a field-copying
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTIVITY
	{
		[DataMember]
		public int ID_ACTIVITY;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public int? ID_REFERENCE_TYPE;

		public DB_ACTIVITY(DB_ACTIVITY clone)
		{
			ID_ACTIVITY = clone.ID_ACTIVITY;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
			ID_REFERENCE_TYPE = clone.ID_REFERENCE_TYPE;
		}
		/// <summary>
		/// Kept so empty instances can still be built once the copy constructor is declared.
		/// </summary>
		public DB_ACTIVITY() {}
	}//DB_ACTIVITY

}
