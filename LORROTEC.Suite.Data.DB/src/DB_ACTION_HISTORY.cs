/*
 * Describes a serializable record with nullable START_TIME and END_TIME plus a copy constructor.
 * Null times stay null through cloning. Non-nullable fields keep their defaults in a record built
 * with the parameterless constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_HISTORY
	{
		[DataMember]
		public Int64 ID_ACTION_HISTORY;
		[DataMember]
		public Int64 ID_ACTION;
		[DataMember]
		public int ID_ACTION_STATUS;
		[DataMember]
		public System.DateTime? START_TIME;
		[DataMember]
		public System.DateTime? END_TIME;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public Int64? ID_ACTION_HISTORY_DATA;
		[DataMember]
		public int? ID_SERVER;
		[DataMember]
		public int? ID_MODULE;
		/// <summary>
		/// Strings are immutable, so sharing the instance in a copy cannot let one record change
		/// the other.
		/// </summary>
		[DataMember]
		public string ASSEMBLY;

		public DB_ACTION_HISTORY(DB_ACTION_HISTORY clone)
		{
			ID_ACTION_HISTORY = clone.ID_ACTION_HISTORY;
			ID_ACTION = clone.ID_ACTION;
			ID_ACTION_STATUS = clone.ID_ACTION_STATUS;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
			ID_DESCR = clone.ID_DESCR;
			ID_ACTION_HISTORY_DATA = clone.ID_ACTION_HISTORY_DATA;
			ID_SERVER = clone.ID_SERVER;
			ID_MODULE = clone.ID_MODULE;
			ASSEMBLY = clone.ASSEMBLY;
		}
		public DB_ACTION_HISTORY() {}
	}//DB_ACTION_HISTORY

}
