using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a task status, with a name and an optional description id.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TASK_STATUS
	{
		[DataMember]
		public int ID_TASK_STATUS;
		[DataMember]
		public Int64 ID_DESCR;
		[DataMember]
		public string DESCRIPTION;
		[DataMember]
		public bool IS_FINISHED;

		public DB_TASK_STATUS(DB_TASK_STATUS clone)
		{
			ID_TASK_STATUS = clone.ID_TASK_STATUS;
			ID_DESCR = clone.ID_DESCR;
			DESCRIPTION = clone.DESCRIPTION;
			IS_FINISHED = clone.IS_FINISHED;
		}
		public DB_TASK_STATUS() {}
	}//DB_TASK_STATUS

}
