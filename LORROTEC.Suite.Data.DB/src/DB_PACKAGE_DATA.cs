using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a package, with its index. Wrapped by OpPackageData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PACKAGE_DATA
	{
		[DataMember]
		public Int64 ID_PACKAGE_DATA;
		[DataMember]
		public int ID_PACKAGE;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_PACKAGE_DATA(DB_PACKAGE_DATA clone)
		{
			ID_PACKAGE_DATA = clone.ID_PACKAGE_DATA;
			ID_PACKAGE = clone.ID_PACKAGE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_PACKAGE_DATA() {}
	}//DB_PACKAGE_DATA

}
