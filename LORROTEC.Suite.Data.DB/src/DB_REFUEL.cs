/*
 * Holds one refuel row, with optional meter and location ids, a data source and an optional start
 * and end time, plus copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One refuel record. Wrapped by OpRefuel.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_REFUEL
	{
		[DataMember]
		public Int64 ID_REFUEL;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public Int64? ID_LOCATION;
		[DataMember]
		public Int64 ID_DATA_SOURCE;
		/// <summary>
		/// Both START_TIME and END_TIME are nullable, so either one can be missing on its own.
		/// </summary>
		[DataMember]
		public DateTime? START_TIME;
		[DataMember]
		public DateTime? END_TIME;

		/// <summary>
		/// Copies all six fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_REFUEL(DB_REFUEL clone)
		{
			ID_REFUEL = clone.ID_REFUEL;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			ID_DATA_SOURCE = clone.ID_DATA_SOURCE;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
		}
		public DB_REFUEL() {}
	}//DB_REFUEL

}
