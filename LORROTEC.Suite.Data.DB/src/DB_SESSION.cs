/*
 * Session row keyed by an Int64 id and a Guid, with module, optional operator and status ids. The
 * copy constructor copies each field; because Guid is a struct, the copy gets its own value.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One session record. Wrapped by OpSession.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SESSION
	{
		[DataMember]
		public Int64 ID_SESSION;
		[DataMember]
		public Guid SESSION_GUID;
		[DataMember]
		public int ID_MODULE;
		[DataMember]
		public int? ID_OPERATOR;
		[DataMember]
		public int ID_SESSION_STATUS;

		public DB_SESSION(DB_SESSION clone)
		{
			ID_SESSION = clone.ID_SESSION;
			SESSION_GUID = clone.SESSION_GUID;
			ID_MODULE = clone.ID_MODULE;
			ID_OPERATOR = clone.ID_OPERATOR;
			ID_SESSION_STATUS = clone.ID_SESSION_STATUS;
		}
		public DB_SESSION() {}
	}//DB_SESSION

}
