/*
 * One device's entry on a shipping list, with optional meter and article ids and an insert date.
 * The copy constructor copies every field, and all of them are value types.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One shipping list device record. Wrapped by OpShippingListDevice.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SHIPPING_LIST_DEVICE
	{
		[DataMember]
		public int ID_SHIPPING_LIST_DEVICE;
		[DataMember]
		public int ID_SHIPPING_LIST;
		[DataMember]
		public Int64 SERIAL_NBR;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public Int64? ID_ARTICLE;
		/// <summary>
		/// This field is non-nullable, so it reads as DateTime.MinValue until it is set.
		/// </summary>
		[DataMember]
		public DateTime INSERT_DATE;

		public DB_SHIPPING_LIST_DEVICE(DB_SHIPPING_LIST_DEVICE clone)
		{
			ID_SHIPPING_LIST_DEVICE = clone.ID_SHIPPING_LIST_DEVICE;
			ID_SHIPPING_LIST = clone.ID_SHIPPING_LIST;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_ARTICLE = clone.ID_ARTICLE;
			INSERT_DATE = clone.INSERT_DATE;
		}
		public DB_SHIPPING_LIST_DEVICE() {}
	}//DB_SHIPPING_LIST_DEVICE

}
