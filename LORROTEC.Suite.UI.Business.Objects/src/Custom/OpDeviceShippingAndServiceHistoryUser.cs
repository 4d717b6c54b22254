/*
 * Wraps a shipping and service history row from the data layer and exposes its columns under
 * Pascal-case names that read and write the underlying fields directly. ConvertList turns an array
 * of data-layer rows into a list of these wrappers, one per row and in the same order, each built
 * through the copying base constructor.
 */
using System.Collections.Generic;
using System.Linq;
using DB = LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[System.Serializable]
	public class OpDeviceShippingAndServiceHistoryUser : DB.DB_DEVICE_SHIPPING_AND_SERVICE_HISTORY_User
	{
		public enum RowTypeEnum
		{
			ShippedToClient = 1,
			ApprovedForService = 2,
			ServicePerformed = 3,
			MountedInLocation = 4,
			RemoveFromLocation = 5
		}

		public RowTypeEnum RowType
		{
			// The stored integer is cast without a check, so a value outside 1 to 5 comes back as
			// an unnamed RowTypeEnum value rather than an error.
			get { return (RowTypeEnum)ROW_TYPE; }
			set { ROW_TYPE = (int)value; }
		}

		public System.DateTime EventDate
		{
			get { return EVENT_DATE; }
			set { EVENT_DATE = value; }
		}

		public System.String Descr
		{
			get { return DESCR; }
			set { DESCR = value; }
		}

		public System.String LongDescr
		{
			get { return LONG_DESCR; }
			set { LONG_DESCR = value; }
		}

		public System.Nullable<System.DateTime> WarrantyDate
		{
			get { return WARRANTY_DATE; }
			set { WARRANTY_DATE = value; }
		}

		public OpDeviceShippingAndServiceHistoryUser() : base()
		{
		}

		public OpDeviceShippingAndServiceHistoryUser(DB.DB_DEVICE_SHIPPING_AND_SERVICE_HISTORY_User clone) : base(clone)
		{
		}

		public static List<OpDeviceShippingAndServiceHistoryUser> ConvertList(DB.DB_DEVICE_SHIPPING_AND_SERVICE_HISTORY_User[] db_objects, IDataProvider dataProvider)
		{
			// Defaults loadNavigationProperties to true.
			return ConvertList(db_objects, dataProvider, true);
		}

		public static List<OpDeviceShippingAndServiceHistoryUser> ConvertList(DB.DB_DEVICE_SHIPPING_AND_SERVICE_HISTORY_User[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			// db_objects must not be null; its length presizes the result.
			List<OpDeviceShippingAndServiceHistoryUser> ret = new List<OpDeviceShippingAndServiceHistoryUser>(db_objects.Length);
			db_objects.ToList().ForEach((db_object) =>
			{
				ret.Add(new OpDeviceShippingAndServiceHistoryUser(db_object));
			});
			return ret;
		}
	}
}
