/*
 * Holds one row linking a schedule to a work type and work data, with an enabled flag and an
 * optional operator, plus copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One schedule work record. Wrapped by OpScheduleWork.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SCHEDULE_WORK
	{
		[DataMember]
		public Int64 ID_SCHEDULE_WORK;
		[DataMember]
		public int ID_SCHEDULE;
		[DataMember]
		public Int64 ID_WORK_TYPE;
		[DataMember]
		public Int64 ID_WORK_DATA;
		[DataMember]
		public bool IS_ENABLED;
		/// <summary>
		/// The only nullable field, so a row may name no operator.
		/// </summary>
		[DataMember]
		public int? ID_OPERATOR;

		/// <summary>
		/// Copies all six fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_SCHEDULE_WORK(DB_SCHEDULE_WORK clone)
		{
			ID_SCHEDULE_WORK = clone.ID_SCHEDULE_WORK;
			ID_SCHEDULE = clone.ID_SCHEDULE;
			ID_WORK_TYPE = clone.ID_WORK_TYPE;
			ID_WORK_DATA = clone.ID_WORK_DATA;
			IS_ENABLED = clone.IS_ENABLED;
			ID_OPERATOR = clone.ID_OPERATOR;
		}
		public DB_SCHEDULE_WORK() {}
	}//DB_SCHEDULE_WORK

}
