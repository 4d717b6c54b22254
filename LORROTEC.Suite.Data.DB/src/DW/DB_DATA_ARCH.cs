using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// Archived reading as the data warehouse keeps it: besides the serial number it carries the
	/// meter,
	/// location and data source, and STATUS holds the data status bits. Not the DAQ row of the same
	/// name.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA_ARCH
	{
		[DataMember]
		public Int64 ID_DATA_ARCH;
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public Int64? ID_LOCATION;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;
		[DataMember]
		public DateTime TIME;
		[DataMember]
		public Int64? ID_DATA_SOURCE;
		[DataMember]
		public int? ID_DATA_SOURCE_TYPE;
		[DataMember]
		public Int64? ID_ALARM_EVENT;
		[DataMember]
		public Int64 STATUS;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_DATA_ARCH(DB_DATA_ARCH clone)
		{
			ID_DATA_ARCH = clone.ID_DATA_ARCH;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
			TIME = clone.TIME;
			ID_DATA_SOURCE = clone.ID_DATA_SOURCE;
			ID_DATA_SOURCE_TYPE = clone.ID_DATA_SOURCE_TYPE;
			ID_ALARM_EVENT = clone.ID_ALARM_EVENT;
			STATUS = clone.STATUS;
		}
		public DB_DATA_ARCH() {}
	}//DB_DATA_ARCH

}
