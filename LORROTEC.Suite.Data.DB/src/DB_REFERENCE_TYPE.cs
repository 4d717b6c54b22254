using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a reference type, with a name and an optional description id.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_REFERENCE_TYPE
	{
		[DataMember]
		public int ID_REFERENCE_TYPE;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public string NAME;

		public DB_REFERENCE_TYPE(DB_REFERENCE_TYPE clone)
		{
			ID_REFERENCE_TYPE = clone.ID_REFERENCE_TYPE;
			ID_DESCR = clone.ID_DESCR;
			NAME = clone.NAME;
		}
		public DB_REFERENCE_TYPE() {}
	}//DB_REFERENCE_TYPE

}
