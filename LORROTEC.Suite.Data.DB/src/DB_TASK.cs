/*
 * Task row carrying type, status and priority; the registering, performing and accepting
 * operators; optional links to an issue, group, planned route, location and actor; and dates,
 * notes and a distributor id. The copy constructor copies every field one by one, and every field
 * except ROW_VERSION is a value or an immutable string.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One task record. Wrapped by OpTask.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TASK
	{
		[DataMember]
		public int ID_TASK;
		[DataMember]
		public int ID_TASK_TYPE;
		[DataMember]
		public int? ID_ISSUE;
		[DataMember]
		public int? ID_TASK_GROUP;
		[DataMember]
		public Int64? ID_PLANNED_ROUTE;
		[DataMember]
		public int ID_OPERATOR_REGISTERING;
		[DataMember]
		public int? ID_OPERATOR_PERFORMER;
		[DataMember]
		public int ID_TASK_STATUS;
		[DataMember]
		public DateTime CREATION_DATE;
		/// <summary>
		/// ACCEPTED is a nullable bool, so null, true and false are three distinct states.
		/// ID_OPERATOR_ACCEPTED and ACCEPTANCE_DATE are nullable alongside it.
		/// </summary>
		[DataMember]
		public bool? ACCEPTED;
		[DataMember]
		public int? ID_OPERATOR_ACCEPTED;
		[DataMember]
		public DateTime? ACCEPTANCE_DATE;
		[DataMember]
		public string NOTES;
		[DataMember]
		public DateTime? DEADLINE;
		[DataMember]
		public Int64? ID_LOCATION;
		[DataMember]
		public int? ID_ACTOR;
		[DataMember]
		public string TOPIC_NUMBER;
		/// <summary>
		/// PRIORITY is a plain int, and no range is enforced here.
		/// </summary>
		[DataMember]
		public int PRIORITY;
		[DataMember]
		public Int64? OPERATION_CODE;
		/// <summary>
		/// Typed as object, so it holds whatever was assigned without a cast and is null on a
		/// default-constructed instance.
		/// </summary>
		[DataMember]
		public object ROW_VERSION;
		[DataMember]
		public int ID_DISTRIBUTOR;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_TASK(DB_TASK clone)
		{
			ID_TASK = clone.ID_TASK;
			ID_TASK_TYPE = clone.ID_TASK_TYPE;
			ID_ISSUE = clone.ID_ISSUE;
			ID_TASK_GROUP = clone.ID_TASK_GROUP;
			ID_PLANNED_ROUTE = clone.ID_PLANNED_ROUTE;
			ID_OPERATOR_REGISTERING = clone.ID_OPERATOR_REGISTERING;
			ID_OPERATOR_PERFORMER = clone.ID_OPERATOR_PERFORMER;
			ID_TASK_STATUS = clone.ID_TASK_STATUS;
			CREATION_DATE = clone.CREATION_DATE;
			ACCEPTED = clone.ACCEPTED;
			ID_OPERATOR_ACCEPTED = clone.ID_OPERATOR_ACCEPTED;
			ACCEPTANCE_DATE = clone.ACCEPTANCE_DATE;
			NOTES = clone.NOTES;
			DEADLINE = clone.DEADLINE;
			ID_LOCATION = clone.ID_LOCATION;
			ID_ACTOR = clone.ID_ACTOR;
			TOPIC_NUMBER = clone.TOPIC_NUMBER;
			PRIORITY = clone.PRIORITY;
			OPERATION_CODE = clone.OPERATION_CODE;
			ROW_VERSION = clone.ROW_VERSION;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
		}
		public DB_TASK() {}
	}//DB_TASK

}
