using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a system, with its index. Wrapped by OpSystemData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SYSTEM_DATA
	{
		[DataMember]
		public Int64 ID_SYSTEM_DATA;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public object VALUE;
		[DataMember]
		public int INDEX_NBR;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_SYSTEM_DATA(DB_SYSTEM_DATA clone)
		{
			ID_SYSTEM_DATA = clone.ID_SYSTEM_DATA;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			VALUE = clone.VALUE;
			INDEX_NBR = clone.INDEX_NBR;
		}
		public DB_SYSTEM_DATA() {}
	}//DB_SYSTEM_DATA

}
