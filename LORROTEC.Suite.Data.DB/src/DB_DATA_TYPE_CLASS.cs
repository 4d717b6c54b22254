using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a data type class, with a name and an optional description id. Wrapped by
	/// OpDataTypeClass.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA_TYPE_CLASS
	{
		[DataMember]
		public int ID_DATA_TYPE_CLASS;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_DATA_TYPE_CLASS(DB_DATA_TYPE_CLASS clone)
		{
			ID_DATA_TYPE_CLASS = clone.ID_DATA_TYPE_CLASS;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_DATA_TYPE_CLASS() {}
	}//DB_DATA_TYPE_CLASS

}
