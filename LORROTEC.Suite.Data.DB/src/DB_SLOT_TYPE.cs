using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a slot type, with a name and an optional description id. Wrapped by OpSlotType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SLOT_TYPE
	{
		[DataMember]
		public int ID_SLOT_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_SLOT_TYPE(DB_SLOT_TYPE clone)
		{
			ID_SLOT_TYPE = clone.ID_SLOT_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_SLOT_TYPE() {}
	}//DB_SLOT_TYPE

}
