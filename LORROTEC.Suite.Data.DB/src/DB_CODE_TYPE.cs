using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a code type, with a name and an optional description id. Wrapped by OpCodeType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CODE_TYPE
	{
		[DataMember]
		public int ID_CODE_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public int? ID_DATA_TYPE_FORMAT;

		public DB_CODE_TYPE(DB_CODE_TYPE clone)
		{
			ID_CODE_TYPE = clone.ID_CODE_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
			ID_DATA_TYPE_FORMAT = clone.ID_DATA_TYPE_FORMAT;
		}
		public DB_CODE_TYPE() {}
	}//DB_CODE_TYPE

}
