using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a service reference type, with a name and an optional description id. Wrapped
	/// by OpServiceReferenceType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_REFERENCE_TYPE
	{
		[DataMember]
		public int ID_SERVICE_REFERENCE_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_SERVICE_REFERENCE_TYPE(DB_SERVICE_REFERENCE_TYPE clone)
		{
			ID_SERVICE_REFERENCE_TYPE = clone.ID_SERVICE_REFERENCE_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_SERVICE_REFERENCE_TYPE() {}
	}//DB_SERVICE_REFERENCE_TYPE

}
