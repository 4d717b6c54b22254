/*
 * Sla row with a description id and text, plus paired WD and FD values. Four receive and support
 * entries are kept as strings, and six response and failure-removal entries are kept as nullable
 * integers.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One sla record. Wrapped by OpSla.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SLA
	{
		[DataMember]
		public int ID_SLA;
		[DataMember]
		public int ID_DESCR;
		[DataMember]
		public string DESCRIPTION;
		/// <summary>
		/// These four are strings, so any unit or format they carry is left to the code that reads
		/// them.
		/// </summary>
		[DataMember]
		public string ISSUE_RECEIVE_WD;
		[DataMember]
		public string ISSUE_RECEIVE_FD;
		[DataMember]
		public string TECHNICAL_SUPPORT_WD;
		[DataMember]
		public string TECHNICAL_SUPPORT_FD;
		/// <summary>
		/// The int? fields from here on are null when no value is set, and all six are null on a
		/// parameterless-constructed instance.
		/// </summary>
		[DataMember]
		public int? ISSUE_RESPONSE_WD;
		[DataMember]
		public int? ISSUE_RESPONSE_FD;
		[DataMember]
		public int? SYSTEM_FAILURE_REMOVE_WD;
		[DataMember]
		public int? SYSTEM_FAILURE_REMOVE_FD;
		[DataMember]
		public int? OBJECT_FAILURE_REMOVE_WD;
		[DataMember]
		public int? OBJECT_FAILURE_REMOVE_FD;

		public DB_SLA(DB_SLA clone)
		{
			ID_SLA = clone.ID_SLA;
			ID_DESCR = clone.ID_DESCR;
			DESCRIPTION = clone.DESCRIPTION;
			ISSUE_RECEIVE_WD = clone.ISSUE_RECEIVE_WD;
			ISSUE_RECEIVE_FD = clone.ISSUE_RECEIVE_FD;
			TECHNICAL_SUPPORT_WD = clone.TECHNICAL_SUPPORT_WD;
			TECHNICAL_SUPPORT_FD = clone.TECHNICAL_SUPPORT_FD;
			ISSUE_RESPONSE_WD = clone.ISSUE_RESPONSE_WD;
			ISSUE_RESPONSE_FD = clone.ISSUE_RESPONSE_FD;
			SYSTEM_FAILURE_REMOVE_WD = clone.SYSTEM_FAILURE_REMOVE_WD;
			SYSTEM_FAILURE_REMOVE_FD = clone.SYSTEM_FAILURE_REMOVE_FD;
			OBJECT_FAILURE_REMOVE_WD = clone.OBJECT_FAILURE_REMOVE_WD;
			OBJECT_FAILURE_REMOVE_FD = clone.OBJECT_FAILURE_REMOVE_FD;
		}
		public DB_SLA() {}
	}//DB_SLA

}
