using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a profile, with its index.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PROFILE_DATA
	{
		[DataMember]
		public Int64 ID_PROFILE_DATA;
		[DataMember]
		public int ID_PROFILE;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;
		[DataMember]
		public int? ID_SERVER;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_PROFILE_DATA(DB_PROFILE_DATA clone)
		{
			ID_PROFILE_DATA = clone.ID_PROFILE_DATA;
			ID_PROFILE = clone.ID_PROFILE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_PROFILE_DATA() {}
	}//DB_PROFILE_DATA

}
