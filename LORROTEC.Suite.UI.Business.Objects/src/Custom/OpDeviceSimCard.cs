/*
 * Wraps a device SIM card row from the data layer, renaming its columns to Pascal-case properties
 * that pass straight through to the base fields. ConvertList copies each row of a data-layer array
 * into a new wrapper and keeps the array order.
 */
using System.Collections.Generic;
using System.Linq;
using DB = LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[System.Serializable]
	public class OpDeviceSimCard : DB.DB_DEVICE_SIM_CARD
	{
		/// <summary>
		/// Nullable, like IdTariff and TariffTax, and a null passes through to the base field
		/// unchanged.
		/// </summary>
		public System.Nullable<int> IdSimCard
		{
			get { return ID_SIM_CARD; }
			set { ID_SIM_CARD = value; }
		}
		public long DeviceSerialNbr
		{
			get { return DEVICE_SERIAL_NBR; }
			set { DEVICE_SERIAL_NBR = value; }
		}
		public int IdDistributor
		{
			get { return ID_DISTRIBUTOR; }
			set { ID_DISTRIBUTOR = value; }
		}
		public string Phone
		{
			get { return PHONE; }
			set { PHONE = value; }
		}
		public System.Nullable<int> IdTariff
		{
			get { return ID_TARIFF; }
			set { ID_TARIFF = value; }
		}
		public string TariffName
		{
			get { return TARIFF_NAME; }
			set { TARIFF_NAME = value; }
		}
		public System.Nullable<float> TariffTax
		{
			get { return TARIFF_TAX; }
			set { TARIFF_TAX = value; }
		}

		public OpDeviceSimCard() : base()
		{
		}

		public OpDeviceSimCard(DB.DB_DEVICE_SIM_CARD clone) : base(clone)
		{
		}

		public static List<OpDeviceSimCard> ConvertList(DB.DB_DEVICE_SIM_CARD[] db_objects, IDataProvider dataProvider)
		{
			// Defaults loadNavigationProperties to true.
			return ConvertList(db_objects, dataProvider, true);
		}

		public static List<OpDeviceSimCard> ConvertList(DB.DB_DEVICE_SIM_CARD[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			// Requires a non-null array; the result is presized to its length.
			List<OpDeviceSimCard> ret = new List<OpDeviceSimCard>(db_objects.Length);
			db_objects.ToList().ForEach((db_object) =>
			{
				ret.Add(new OpDeviceSimCard(db_object));
			});
			return ret;
		}
	}
}
