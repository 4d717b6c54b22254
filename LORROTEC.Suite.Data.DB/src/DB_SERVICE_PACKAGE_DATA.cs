using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a service package, with its index. Wrapped by
	/// OpServicePackageData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_PACKAGE_DATA
	{
		[DataMember]
		public Int64 ID_SERVICE_PACKAGE_DATA;
		[DataMember]
		public Int64 ID_SERVICE_PACKAGE;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public int? MIN;
		[DataMember]
		public int? MAX;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_SERVICE_PACKAGE_DATA(DB_SERVICE_PACKAGE_DATA clone)
		{
			ID_SERVICE_PACKAGE_DATA = clone.ID_SERVICE_PACKAGE_DATA;
			ID_SERVICE_PACKAGE = clone.ID_SERVICE_PACKAGE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			MIN = clone.MIN;
			MAX = clone.MAX;
			VALUE = clone.VALUE;
		}
		public DB_SERVICE_PACKAGE_DATA() {}
	}//DB_SERVICE_PACKAGE_DATA

}
