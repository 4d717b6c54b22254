using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a session, with its index. Wrapped by OpSessionData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SESSION_DATA
	{
		[DataMember]
		public Int64 ID_SESSION_DATA;
		[DataMember]
		public Int64 ID_SESSION;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public object VALUE;
		[DataMember]
		public int INDEX_NBR;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_SESSION_DATA(DB_SESSION_DATA clone)
		{
			ID_SESSION_DATA = clone.ID_SESSION_DATA;
			ID_SESSION = clone.ID_SESSION;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			VALUE = clone.VALUE;
			INDEX_NBR = clone.INDEX_NBR;
		}
		public DB_SESSION_DATA() {}
	}//DB_SESSION_DATA

}
