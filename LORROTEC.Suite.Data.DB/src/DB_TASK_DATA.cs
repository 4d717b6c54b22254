using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a task, with its index.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TASK_DATA
	{
		[DataMember]
		public Int64 ID_TASK_DATA;
		[DataMember]
		public int ID_TASK;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_TASK_DATA(DB_TASK_DATA clone)
		{
			ID_TASK_DATA = clone.ID_TASK_DATA;
			ID_TASK = clone.ID_TASK;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_TASK_DATA() {}
	}//DB_TASK_DATA

}
