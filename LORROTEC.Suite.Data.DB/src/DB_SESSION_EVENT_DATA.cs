using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a session event. Wrapped by OpSessionEventData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SESSION_EVENT_DATA
	{
		[DataMember]
		public Int64 ID_SESSION_EVENT_DATA;
		[DataMember]
		public Int64 ID_SESSION_EVENT;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_SESSION_EVENT_DATA(DB_SESSION_EVENT_DATA clone)
		{
			ID_SESSION_EVENT_DATA = clone.ID_SESSION_EVENT_DATA;
			ID_SESSION_EVENT = clone.ID_SESSION_EVENT;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			VALUE = clone.VALUE;
		}
		public DB_SESSION_EVENT_DATA() {}
	}//DB_SESSION_EVENT_DATA

}
