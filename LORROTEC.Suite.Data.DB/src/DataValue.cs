using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
	/// <summary>
	/// One configuration value of a device (element of DB_DEVICE_CONFIGURATION.CONFIGURATION):
	/// a data type, its index and the value.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DataValue
	{
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: VALUE ends up shared by reference with the source.
		/// </summary>
		public DataValue(DataValue clone)
		{
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DataValue() {}
	}//DataValue
}
