/*
 * Flat row that combines shipping list fields (contract and list numbers, creation date) with a
 * device's serial number, order number, component id and optional warranty date. It is only filled
 * and copied here; the copy constructor duplicates each of the eight fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One shipping list devices warranty record. Wrapped by OpShippingListDeviceWarrantyUser.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SHIPPING_LIST_DEVICES_WARRANTY_User
	{
		[DataMember]
		public int ID_SHIPPING_LIST;
		[DataMember]
		public string CONTRACT_NBR;
		[DataMember]
		public string SHIPPING_LIST_NBR;
		[DataMember]
		public DateTime CREATION_DATE;
		[DataMember]
		public Int64 SERIAL_NBR;
		[DataMember]
		public string DEVICE_ORDER_NUMBER;
		[DataMember]
		public int ID_COMPONENT;
		/// <summary>
		/// Null means no warranty date is present, unlike CREATION_DATE, which as a non-nullable
		/// DateTime always holds a value.
		/// </summary>
		[DataMember]
		public DateTime? WARRANTY_DATE;

		public DB_SHIPPING_LIST_DEVICES_WARRANTY_User(DB_SHIPPING_LIST_DEVICES_WARRANTY_User clone)
		{
			ID_SHIPPING_LIST = clone.ID_SHIPPING_LIST;
			CONTRACT_NBR = clone.CONTRACT_NBR;
			SHIPPING_LIST_NBR = clone.SHIPPING_LIST_NBR;
			CREATION_DATE = clone.CREATION_DATE;
			SERIAL_NBR = clone.SERIAL_NBR;
			DEVICE_ORDER_NUMBER = clone.DEVICE_ORDER_NUMBER;
			ID_COMPONENT = clone.ID_COMPONENT;
			WARRANTY_DATE = clone.WARRANTY_DATE;
		}
		public DB_SHIPPING_LIST_DEVICES_WARRANTY_User() {}
	}//DB_SHIPPING_LIST_DEVICES_WARRANTY_User

}
