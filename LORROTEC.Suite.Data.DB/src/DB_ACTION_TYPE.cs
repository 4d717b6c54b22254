/*
 * Describes a serializable record with two int keys, NAME and PLUGIN_NAME strings, an
 * IS_ACTION_DATA_FIXED flag and optional keys, plus a copy constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_TYPE
	{
		[DataMember]
		public int ID_ACTION_TYPE;
		[DataMember]
		public int ID_ACTION_TYPE_CLASS;
		[DataMember]
		public string NAME;
		[DataMember]
		public string PLUGIN_NAME;
		[DataMember]
		public Int64? ID_DESCR;
		/// <summary>
		/// Reads false in a record created by the parameterless constructor and not assigned
		/// afterwards.
		/// </summary>
		[DataMember]
		public bool IS_ACTION_DATA_FIXED;
		[DataMember]
		public int? ID_SERVER;

		public DB_ACTION_TYPE(DB_ACTION_TYPE clone)
		{
			ID_ACTION_TYPE = clone.ID_ACTION_TYPE;
			ID_ACTION_TYPE_CLASS = clone.ID_ACTION_TYPE_CLASS;
			NAME = clone.NAME;
			PLUGIN_NAME = clone.PLUGIN_NAME;
			ID_DESCR = clone.ID_DESCR;
			IS_ACTION_DATA_FIXED = clone.IS_ACTION_DATA_FIXED;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_ACTION_TYPE() {}
	}//DB_ACTION_TYPE

}
