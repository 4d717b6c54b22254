/*
 * Holds one module history row as serializable public fields. A copy constructor copies each field
 * and a parameterless constructor leaves them at their defaults.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One module history record. Wrapped by OpModuleHistory.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_MODULE_HISTORY
	{
		[DataMember]
		public int ID_MODULE_HISTORY;
		[DataMember]
		public int ID_MODULE;
		[DataMember]
		public string COMMON_NAME;
		[DataMember]
		public string VERSION;
		[DataMember]
		public DateTime START_TIME;
		/// <summary>
		/// Nullable while START_TIME is not, so a row can have a start without an end; null means
		/// no end time is stored.
		/// </summary>
		[DataMember]
		public DateTime? END_TIME;
		[DataMember]
		public int ID_OPERATOR_UPGRADE;
		[DataMember]
		public int ID_OPERATOR_ACCEPT;
		[DataMember]
		public string UPGRADE_DESCRIPTION;

		/// <summary>
		/// Copies all nine fields one by one. A null clone throws NullReferenceException, and the
		/// three strings stay shared with the source.
		/// </summary>
		public DB_MODULE_HISTORY(DB_MODULE_HISTORY clone)
		{
			ID_MODULE_HISTORY = clone.ID_MODULE_HISTORY;
			ID_MODULE = clone.ID_MODULE;
			COMMON_NAME = clone.COMMON_NAME;
			VERSION = clone.VERSION;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
			ID_OPERATOR_UPGRADE = clone.ID_OPERATOR_UPGRADE;
			ID_OPERATOR_ACCEPT = clone.ID_OPERATOR_ACCEPT;
			UPGRADE_DESCRIPTION = clone.UPGRADE_DESCRIPTION;
		}
		public DB_MODULE_HISTORY() {}
	}//DB_MODULE_HISTORY

}
