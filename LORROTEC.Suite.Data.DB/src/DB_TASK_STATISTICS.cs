/*
 * Per-operator task counters: total, finished, planned, in progress, waiting for acceptance and
 * not paid. The class only stores and copies them; nothing here makes the category counts add up
 * to TOTAL_NO.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One task statistics record. Wrapped by OpTaskStatistics.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TASK_STATISTICS
	{
		[DataMember]
		public int ID_OPERATOR;
		[DataMember]
		public int TOTAL_NO;
		[DataMember]
		public int FINISHED_NO;
		[DataMember]
		public int PLANNED_NO;
		[DataMember]
		public int IN_PROGRESS_NO;
		[DataMember]
		public int WAITING_FOR_ACCEPTANCE_NO;
		[DataMember]
		public int NOT_PAID_NO;

		/// <summary>
		/// All seven fields are ints, so the copy is fully independent of its source.
		/// </summary>
		public DB_TASK_STATISTICS(DB_TASK_STATISTICS clone)
		{
			ID_OPERATOR = clone.ID_OPERATOR;
			TOTAL_NO = clone.TOTAL_NO;
			FINISHED_NO = clone.FINISHED_NO;
			PLANNED_NO = clone.PLANNED_NO;
			IN_PROGRESS_NO = clone.IN_PROGRESS_NO;
			WAITING_FOR_ACCEPTANCE_NO = clone.WAITING_FOR_ACCEPTANCE_NO;
			NOT_PAID_NO = clone.NOT_PAID_NO;
		}
		public DB_TASK_STATISTICS() {}
	}//DB_TASK_STATISTICS

}
