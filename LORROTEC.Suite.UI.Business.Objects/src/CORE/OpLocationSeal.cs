/*
 * Wraps a row linking a location to a seal, with references that keep their ID columns in step.
 * ConvertList wraps each row and, unless told not to, fetches its seal with a separate provider
 * call per row. The location reference is not loaded there.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	[DataContract]
	public class OpLocationSeal : LORROTEC.Suite.Data.DB.DB_LOCATION_SEAL, IComparable, IOpChangeState
	{
		#region Members
		#endregion

		#region Navigation
		[DataMember]
		private OpLocation _Location;

		[DataMember]
		private OpSeal _Seal;

		public long IdLocation
		{
			get { return ID_LOCATION; }
			set { ID_LOCATION = value; }
		}

		public long IdSeal
		{
			get { return ID_SEAL; }
			set { ID_SEAL = value; }
		}

		public OpLocation Location
		{
			get { return _Location; }
			set { _Location = value; ID_LOCATION = value == null ? (long)0 : value.ID_LOCATION; }
		}

		public OpSeal Seal
		{
			get { return _Seal; }
			// Clearing either reference writes 0 to its ID column.
			set { _Seal = value; ID_SEAL = value == null ? (long)0 : value.ID_SEAL; }
		}


		[DataMember]
		public OpChangeState OpState { get; set; }

		public OpLocationSeal() { }
		public OpLocationSeal(LORROTEC.Suite.Data.DB.DB_LOCATION_SEAL clone) : base(clone) { }

		#endregion

		#region Functions
		public override string ToString()
		{
			// Sorting goes through this text, so it compares as a string, not a number:
			// "LocationSeal [10]" sorts before "LocationSeal [9]".
			return "LocationSeal [" + IdLocation + "]";
		}

		public static List<OpLocationSeal> ConvertList(LORROTEC.Suite.Data.DB.DB_LOCATION_SEAL[] list, IDataProvider dataProvider)
		{
			return ConvertList(list, dataProvider, true);
		}
		public static List<OpLocationSeal> ConvertList(LORROTEC.Suite.Data.DB.DB_LOCATION_SEAL[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			var ret = new List<OpLocationSeal>(list.Length);
			foreach (var db_item in list)
			{
				OpLocationSeal item = new OpLocationSeal(db_item);

				if (loadNavigationProperties)
				{
					// This is one provider call per row, so rows sharing a seal ID fetch the same
					// seal again each time.
					item.Seal = dataProvider.GetSeal(db_item.ID_SEAL);
				}

				ret.Add(item);
			}

			LoadCustomData(ref ret, dataProvider);

			return ret;

		}

		private static void LoadCustomData(ref List<OpLocationSeal> list, IDataProvider dataProvider) {

		}

		public int CompareTo(object obj)
		{
            if (obj is OpLocationSeal)
            {
				if(this.ToString() != null)
					return this.ToString().CompareTo((obj as OpLocationSeal).ToString());
				return 0;
            }
            return 0;
		}
		#endregion


	}
}
