using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a service list device, with its index. Wrapped by
	/// OpServiceListDeviceData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_LIST_DEVICE_DATA
	{
		[DataMember]
		public Int64 ID_SERVICE_LIST_DEVICE_DATA;
		[DataMember]
		public int? ID_SERVICE_LIST;
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_SERVICE_LIST_DEVICE_DATA(DB_SERVICE_LIST_DEVICE_DATA clone)
		{
			ID_SERVICE_LIST_DEVICE_DATA = clone.ID_SERVICE_LIST_DEVICE_DATA;
			ID_SERVICE_LIST = clone.ID_SERVICE_LIST;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_SERVICE_LIST_DEVICE_DATA() {}
	}//DB_SERVICE_LIST_DEVICE_DATA

}
