/*
 * Links a device serial number and a service list to a service package, with an optional
 * custom-service id. The copy constructor copies all four fields, and since each is a value type,
 * the copy shares nothing with its source.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One service list device action record. Wrapped by OpServiceListDeviceAction.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_LIST_DEVICE_ACTION
	{
		[DataMember]
		public Int64 SERIAL_NBR;
		[DataMember]
		public int ID_SERVICE_LIST;
		[DataMember]
		public Int64 ID_SERVICE_PACKAGE;
		[DataMember]
		public Int64? ID_SERVICE_CUSTOM;

		public DB_SERVICE_LIST_DEVICE_ACTION(DB_SERVICE_LIST_DEVICE_ACTION clone)
		{
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_SERVICE_LIST = clone.ID_SERVICE_LIST;
			ID_SERVICE_PACKAGE = clone.ID_SERVICE_PACKAGE;
			ID_SERVICE_CUSTOM = clone.ID_SERVICE_CUSTOM;
		}
		public DB_SERVICE_LIST_DEVICE_ACTION() {}
	}//DB_SERVICE_LIST_DEVICE_ACTION

}
