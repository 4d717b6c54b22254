using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// Current value row as the data warehouse keeps it. Same columns as DB_DATA of Data.DB, but
	/// STATUS is wider than an int, so copies into an int column need an explicit cast.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA
	{
		[DataMember]
		public Int64 ID_DATA;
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
		public Int64 STATUS;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_DATA(DB_DATA clone)
		{
			ID_DATA = clone.ID_DATA;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
			STATUS = clone.STATUS;
		}
		public DB_DATA() {}
	}//DB_DATA

}
