/*
 * Task type row with a group, name, description, remote and authorized flags, an optional duration
 * estimate, creator, creation date and a row version. The copy constructor copies each field.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One task type record.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TASK_TYPE
	{
		[DataMember]
		public int ID_TASK_TYPE;
		[DataMember]
		public int ID_TASK_TYPE_GROUP;
		[DataMember]
		public string NAME;
		[DataMember]
		public string DESCR;
		[DataMember]
		public bool REMOTE;
		/// <summary>
		/// Null when no estimate is set; this class does not fix its unit.
		/// </summary>
		[DataMember]
		public int? DURATION_ESTIMATE;
		[DataMember]
		public int ID_OPERATOR_CREATOR;
		[DataMember]
		public DateTime CREATION_DATE;
		[DataMember]
		public bool AUTHORIZED;
		[DataMember]
		public bool LORROTEC_OPERATOR;
		/// <summary>
		/// Held as an object without a cast, and null on a default-constructed instance.
		/// </summary>
		[DataMember]
		public object ROW_VERSION;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_TASK_TYPE(DB_TASK_TYPE clone)
		{
			ID_TASK_TYPE = clone.ID_TASK_TYPE;
			ID_TASK_TYPE_GROUP = clone.ID_TASK_TYPE_GROUP;
			NAME = clone.NAME;
			DESCR = clone.DESCR;
			REMOTE = clone.REMOTE;
			DURATION_ESTIMATE = clone.DURATION_ESTIMATE;
			ID_OPERATOR_CREATOR = clone.ID_OPERATOR_CREATOR;
			CREATION_DATE = clone.CREATION_DATE;
			AUTHORIZED = clone.AUTHORIZED;
			LORROTEC_OPERATOR = clone.LORROTEC_OPERATOR;
			ROW_VERSION = clone.ROW_VERSION;
		}
		public DB_TASK_TYPE() {}
	}//DB_TASK_TYPE

}
