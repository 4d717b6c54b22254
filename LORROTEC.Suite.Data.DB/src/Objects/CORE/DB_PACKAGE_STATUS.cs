using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.Objects.CORE 
{

	/// <summary>
	/// Lookup row for a package status, with a name and an optional description id. Wrapped by
	/// OpPackageStatus.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PACKAGE_STATUS
	{
		[DataMember]
		public int ID_PACKAGE_STATUS;
		[DataMember]
		public string PACKAGE_STATUS;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_PACKAGE_STATUS(DB_PACKAGE_STATUS clone)
		{
			ID_PACKAGE_STATUS = clone.ID_PACKAGE_STATUS;
			PACKAGE_STATUS = clone.PACKAGE_STATUS;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_PACKAGE_STATUS() {}
	}//DB_PACKAGE_STATUS

}
