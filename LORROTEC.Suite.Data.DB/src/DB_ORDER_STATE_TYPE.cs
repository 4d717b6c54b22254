using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a order state type, with a name and an optional description id. Wrapped by
	/// OpOrderStateType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ORDER_STATE_TYPE
	{
		[DataMember]
		public int ID_ORDER_STATE_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public string DESCRIPTION;

		public DB_ORDER_STATE_TYPE(DB_ORDER_STATE_TYPE clone)
		{
			ID_ORDER_STATE_TYPE = clone.ID_ORDER_STATE_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
			DESCRIPTION = clone.DESCRIPTION;
		}
		public DB_ORDER_STATE_TYPE() {}
	}//DB_ORDER_STATE_TYPE

}
