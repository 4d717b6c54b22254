/*
 * Holds one priority row, with a description id, a value and an optional realization time, plus
 * copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One priority record. Wrapped by OpPriority.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PRIORITY
	{
		[DataMember]
		public int ID_PRIORITY;
		/// <summary>
		/// Not nullable here, unlike ID_DESCR in the lookup classes.
		/// </summary>
		[DataMember]
		public Int64 ID_DESCR;
		[DataMember]
		public int VALUE;
		[DataMember]
		public int? REALIZATION_TIME;

		/// <summary>
		/// Copies all four fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PRIORITY(DB_PRIORITY clone)
		{
			ID_PRIORITY = clone.ID_PRIORITY;
			ID_DESCR = clone.ID_DESCR;
			VALUE = clone.VALUE;
			REALIZATION_TIME = clone.REALIZATION_TIME;
		}
		public DB_PRIORITY() {}
	}//DB_PRIORITY

}
