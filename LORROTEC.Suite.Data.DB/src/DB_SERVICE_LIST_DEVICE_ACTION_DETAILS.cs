/*
 * Records one detail line of a service action for a device: its own Int64 key, the serial number,
 * the service list, package and service ids, free input text and an optional result id. The copy
 * constructor reproduces each field. The only reference-typed field is an immutable string, so the
 * copy and the source cannot affect each other through it.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One service list device action details record. Wrapped by OpServiceListDeviceActionDetails.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_LIST_DEVICE_ACTION_DETAILS
	{
		[DataMember]
		public Int64 ID_SERVICE_LIST_DEVICE_ACTION_DETAILS;
		[DataMember]
		public Int64 SERIAL_NBR;
		[DataMember]
		public int ID_SERVICE_LIST;
		[DataMember]
		public Int64 ID_SERVICE_PACKAGE;
		[DataMember]
		public int ID_SERVICE;
		[DataMember]
		public string INPUT_TEXT;
		[DataMember]
		public int? ID_SERVICE_ACTION_RESULT;

		public DB_SERVICE_LIST_DEVICE_ACTION_DETAILS(DB_SERVICE_LIST_DEVICE_ACTION_DETAILS clone)
		{
			ID_SERVICE_LIST_DEVICE_ACTION_DETAILS = clone.ID_SERVICE_LIST_DEVICE_ACTION_DETAILS;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_SERVICE_LIST = clone.ID_SERVICE_LIST;
			ID_SERVICE_PACKAGE = clone.ID_SERVICE_PACKAGE;
			ID_SERVICE = clone.ID_SERVICE;
			INPUT_TEXT = clone.INPUT_TEXT;
			ID_SERVICE_ACTION_RESULT = clone.ID_SERVICE_ACTION_RESULT;
		}
		public DB_SERVICE_LIST_DEVICE_ACTION_DETAILS() {}
	}//DB_SERVICE_LIST_DEVICE_ACTION_DETAILS

}
