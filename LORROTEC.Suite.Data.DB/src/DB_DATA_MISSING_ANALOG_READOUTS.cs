/*
 * Holds one row of missing analog readouts as public fields for DataContract and binary
 * serialization: a serial number, an optional parent serial number, a start time and a packet
 * count.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One data missing analog readouts record. Wrapped by OpDataMissingAnalogReadouts.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA_MISSING_ANALOG_READOUTS
	{
		[DataMember]
		public Int64 ID_DATA_MISSING_ANALOG_READOUTS;
		/// <summary>
		/// Non-nullable here, unlike the nullable SERIAL_NBR in DB_CODE and DB_DATA, so every row
		/// carries one.
		/// </summary>
		[DataMember]
		public Int64 SERIAL_NBR;
		[DataMember]
		public Int64? SERIAL_NBR_PARENT;
		[DataMember]
		public DateTime MISSING_DATA_START_TIME;
		[DataMember]
		public int PACKETS_COUNT;

		public DB_DATA_MISSING_ANALOG_READOUTS(DB_DATA_MISSING_ANALOG_READOUTS clone)
		{
			ID_DATA_MISSING_ANALOG_READOUTS = clone.ID_DATA_MISSING_ANALOG_READOUTS;
			SERIAL_NBR = clone.SERIAL_NBR;
			SERIAL_NBR_PARENT = clone.SERIAL_NBR_PARENT;
			MISSING_DATA_START_TIME = clone.MISSING_DATA_START_TIME;
			PACKETS_COUNT = clone.PACKETS_COUNT;
		}
		public DB_DATA_MISSING_ANALOG_READOUTS() {}
	}//DB_DATA_MISSING_ANALOG_READOUTS

}
