/*
 * Holds one device's entry in a service list: failure notes, service descriptions, photo ids,
 * status ids and a start and end date. Instances are filled field by field or copied with the copy
 * constructor, and pass through data contract or runtime serialization unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One service list device record. Wrapped by OpServiceListDevice.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_LIST_DEVICE
	{
		[DataMember]
		public int ID_SERVICE_LIST;
		/// <summary>
		/// SERIAL_NBR is an Int64 here, unlike the string serial number on a seal row.
		/// </summary>
		[DataMember]
		public Int64 SERIAL_NBR;
		[DataMember]
		public string FAILURE_DESCRIPTION;
		[DataMember]
		public string FAILURE_SUGGESTION;
		[DataMember]
		public string NOTES;
		/// <summary>
		/// PHOTO and PHOTO_SERVICED are Int64 ids rather than image data; null means no photo id is
		/// set.
		/// </summary>
		[DataMember]
		public Int64? PHOTO;
		[DataMember]
		public int? ID_OPERATOR_SERVICER;
		[DataMember]
		public string SERVICE_SHORT_DESCR;
		[DataMember]
		public string SERVICE_LONG_DESCR;
		[DataMember]
		public Int64? PHOTO_SERVICED;
		[DataMember]
		public bool? ATEX_OK;
		[DataMember]
		public bool? PAY_FOR_SERVICE;
		[DataMember]
		public int ID_SERVICE_STATUS;
		[DataMember]
		public int ID_DIAGNOSTIC_STATUS;
		/// <summary>
		/// START_DATE is a non-nullable DateTime, so a default-constructed instance holds
		/// DateTime.MinValue until it is assigned, while END_DATE stays null.
		/// </summary>
		[DataMember]
		public DateTime START_DATE;
		[DataMember]
		public DateTime? END_DATE;

		public DB_SERVICE_LIST_DEVICE(DB_SERVICE_LIST_DEVICE clone)
		{
			ID_SERVICE_LIST = clone.ID_SERVICE_LIST;
			SERIAL_NBR = clone.SERIAL_NBR;
			FAILURE_DESCRIPTION = clone.FAILURE_DESCRIPTION;
			FAILURE_SUGGESTION = clone.FAILURE_SUGGESTION;
			NOTES = clone.NOTES;
			PHOTO = clone.PHOTO;
			ID_OPERATOR_SERVICER = clone.ID_OPERATOR_SERVICER;
			SERVICE_SHORT_DESCR = clone.SERVICE_SHORT_DESCR;
			SERVICE_LONG_DESCR = clone.SERVICE_LONG_DESCR;
			PHOTO_SERVICED = clone.PHOTO_SERVICED;
			ATEX_OK = clone.ATEX_OK;
			PAY_FOR_SERVICE = clone.PAY_FOR_SERVICE;
			ID_SERVICE_STATUS = clone.ID_SERVICE_STATUS;
			ID_DIAGNOSTIC_STATUS = clone.ID_DIAGNOSTIC_STATUS;
			START_DATE = clone.START_DATE;
			END_DATE = clone.END_DATE;
		}
		public DB_SERVICE_LIST_DEVICE() {}
	}//DB_SERVICE_LIST_DEVICE

}
