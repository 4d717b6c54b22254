using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// One action data source record. Wrapped by OpActionDataSource.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ACTION_DATA_SOURCE
	{
		[DataMember]
		public Int64 ID_ACTION;
		[DataMember]
		public Int64 ID_DATA_SOURCE;

		public DB_ACTION_DATA_SOURCE(DB_ACTION_DATA_SOURCE clone)
		{
			ID_ACTION = clone.ID_ACTION;
			ID_DATA_SOURCE = clone.ID_DATA_SOURCE;
		}
		public DB_ACTION_DATA_SOURCE() {}
	}//DB_ACTION_DATA_SOURCE

}
