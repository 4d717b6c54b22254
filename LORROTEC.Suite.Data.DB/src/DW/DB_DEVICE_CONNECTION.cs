/*
 * A serializable row that links a device serial number to an optional parent serial number at an
 * optional time. The copy constructor copies all four fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// One device connection record. Wrapped by OpDeviceConnection.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DEVICE_CONNECTION
	{
		[DataMember]
		public Int64 ID_DEVICE_CONNECTION;
		[DataMember]
		public Int64 SERIAL_NBR;
		/// <summary>
		/// Null when the row names no parent device.
		/// </summary>
		[DataMember]
		public Int64? SERIAL_NBR_PARENT;
		/// <summary>
		/// Nullable, so a connection row may carry no time.
		/// </summary>
		[DataMember]
		public DateTime? TIME;

		public DB_DEVICE_CONNECTION(DB_DEVICE_CONNECTION clone)
		{
			ID_DEVICE_CONNECTION = clone.ID_DEVICE_CONNECTION;
			SERIAL_NBR = clone.SERIAL_NBR;
			SERIAL_NBR_PARENT = clone.SERIAL_NBR_PARENT;
			TIME = clone.TIME;
		}
		public DB_DEVICE_CONNECTION() {}
	}//DB_DEVICE_CONNECTION

}
