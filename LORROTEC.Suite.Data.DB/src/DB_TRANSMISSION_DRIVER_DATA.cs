using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a transmission driver, with its index. Wrapped by
	/// OpTransmissionDriverData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TRANSMISSION_DRIVER_DATA
	{
		[DataMember]
		public Int64 ID_TRANSMISSION_DRIVER_DATA;
		[DataMember]
		public int ID_TRANSMISSION_DRIVER;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_TRANSMISSION_DRIVER_DATA(DB_TRANSMISSION_DRIVER_DATA clone)
		{
			ID_TRANSMISSION_DRIVER_DATA = clone.ID_TRANSMISSION_DRIVER_DATA;
			ID_TRANSMISSION_DRIVER = clone.ID_TRANSMISSION_DRIVER;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_TRANSMISSION_DRIVER_DATA() {}
	}//DB_TRANSMISSION_DRIVER_DATA

}
