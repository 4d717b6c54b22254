using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a unique type, with a name and an optional description id. Wrapped by
	/// OpUniqueType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_UNIQUE_TYPE
	{
		[DataMember]
		public int ID_UNIQUE_TYPE;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public string PROC_NAME;

		public DB_UNIQUE_TYPE(DB_UNIQUE_TYPE clone)
		{
			ID_UNIQUE_TYPE = clone.ID_UNIQUE_TYPE;
			ID_DESCR = clone.ID_DESCR;
			PROC_NAME = clone.PROC_NAME;
		}
		public DB_UNIQUE_TYPE() {}
	}//DB_UNIQUE_TYPE

}
