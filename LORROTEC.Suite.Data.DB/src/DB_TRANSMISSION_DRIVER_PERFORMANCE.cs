/*
 * A serializable data row for one driver performance figure. Every public field is a [DataMember],
 * so data contract serialization carries each of them, and the copy constructor duplicates every
 * field into a new row.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One transmission driver performance record. Wrapped by OpTransmissionDriverPerformance.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TRANSMISSION_DRIVER_PERFORMANCE
	{
		[DataMember]
		public Int64 ID_TRANSMISSION_DRIVER_PERFORMANCE;
		[DataMember]
		public int ID_TRANSMISSION_DRIVER;
		[DataMember]
		public int ID_AGGREGATION_TYPE;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public DateTime START_TIME;
		[DataMember]
		public DateTime END_TIME;
		/// <summary>
		/// Typed as object, so any value the loader stored passes through unchanged. A consumer has
		/// to check its runtime type before casting it.
		/// </summary>
		[DataMember]
		public object VALUE;
		/// <summary>
		/// Nullable, unlike the other int columns, so a row may have no data source type.
		/// </summary>
		[DataMember]
		public int? ID_DATA_SOURCE_TYPE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_TRANSMISSION_DRIVER_PERFORMANCE(DB_TRANSMISSION_DRIVER_PERFORMANCE clone)
		{
			ID_TRANSMISSION_DRIVER_PERFORMANCE = clone.ID_TRANSMISSION_DRIVER_PERFORMANCE;
			ID_TRANSMISSION_DRIVER = clone.ID_TRANSMISSION_DRIVER;
			ID_AGGREGATION_TYPE = clone.ID_AGGREGATION_TYPE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
			VALUE = clone.VALUE;
			ID_DATA_SOURCE_TYPE = clone.ID_DATA_SOURCE_TYPE;
		}
		/// <summary>
		/// Leaves every field at its default: ids 0, both times DateTime.MinValue, and VALUE and
		/// ID_DATA_SOURCE_TYPE null.
		/// </summary>
		public DB_TRANSMISSION_DRIVER_PERFORMANCE() {}
	}//DB_TRANSMISSION_DRIVER_PERFORMANCE

}
