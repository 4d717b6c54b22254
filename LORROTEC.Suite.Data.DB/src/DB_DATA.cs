using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Current value of one data type for a device, meter or location. VALUE is an object; the local
	/// table form stores it as text.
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
		public int STATUS;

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
