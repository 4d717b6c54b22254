/*
 * Wraps a location state history row and tracks whether it is new, loaded unchanged, or modified.
 * The constructors set the starting state: New for a blank object, Loaded for one copied from a
 * row. Each property setter writes its column and marks the object Modified only when the value
 * actually changes. The Location and LocationStateType setters go through the ID setters, so they
 * follow the same rule. ConvertList wraps rows and resolves references with one batched lookup per
 * type, and the results sort by their notes text.
 */
using System;
using System.Xml.Serialization;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	public class OpLocationStateHistory : LORROTEC.Suite.Data.DB.DB_LOCATION_STATE_HISTORY, IOpChangeState, IComparable
	{
		#region Members
		#endregion

		#region Navigation
		[DataMember]
		private OpLocation _Location;

		[DataMember]
		private OpLocationStateType _LocationStateType;

		[XmlIgnore]
		public long IdLocation
		{
			get { return ID_LOCATION; }
			// Assigning the current value leaves the state as it was, so reapplying identical data
			// does not flag the row.
			set { if (ID_LOCATION != value) { ID_LOCATION = value; OpState = OpChangeState.Modified; } }
		}

		[XmlIgnore]
		public long IdLocationState
		{
			get { return ID_LOCATION_STATE; }
			set { if (ID_LOCATION_STATE != value) { ID_LOCATION_STATE = value; OpState = OpChangeState.Modified; } }
		}

		[XmlIgnore]
		public int IdLocationStateType
		{
			get { return ID_LOCATION_STATE_TYPE; }
			set { if (ID_LOCATION_STATE_TYPE != value) { ID_LOCATION_STATE_TYPE = value; OpState = OpChangeState.Modified; } }
		}

		[XmlIgnore]
		public bool InKpi
		{
			get { return IN_KPI; }
			set { if (IN_KPI != value) { IN_KPI = value; OpState = OpChangeState.Modified; } }
		}

		[XmlIgnore]
		public DateTime StartDate
		{
			get { return START_DATE; }
			set { if (START_DATE != value) { START_DATE = value; OpState = OpChangeState.Modified; } }
		}

		[XmlIgnore]
		public DateTime? EndDate
		{
			get { return END_DATE; }
			// The comparison runs before the write; comparing afterwards would always see equal
			// values and never flag a change.
			set { var diff = END_DATE != value; END_DATE = value; if (diff) OpState = OpChangeState.Modified; }
		}

		[XmlIgnore]
		public string Notes
		{
			get { return NOTES; }
			set { if (NOTES != value) { NOTES = value; OpState = OpChangeState.Modified; } }
		}

		[XmlIgnore]
		public OpLocation Location
		{
			get { return _Location; }
			// Going through IdLocation means a reference with the same ID leaves the state alone.
			// A null reference writes 0 and, if the ID was nonzero, marks the row Modified.
			set { _Location = value; IdLocation = value == null ? (long)0 : value.ID_LOCATION; }
		}

		[XmlIgnore]
		public OpLocationStateType LocationStateType
		{
			get { return _LocationStateType; }
			set { _LocationStateType = value; IdLocationStateType = value == null ? 0 : value.ID_LOCATION_STATE_TYPE; }
		}

		[XmlIgnore]
		public OpChangeState OpState { get; set; }

		public OpLocationStateHistory()
		{
			OpState = OpChangeState.New;
		}

		/// <summary>
		/// Rows wrapped from the database start as Loaded, so only later setter changes move them
		/// to Modified.
		/// </summary>
		public OpLocationStateHistory(LORROTEC.Suite.Data.DB.DB_LOCATION_STATE_HISTORY clone) : base(clone)
		{
			OpState = OpChangeState.Loaded;
		}

		#endregion

		#region Functions
		public override string ToString()
		{
		   return NOTES;
		}

		public static List<OpLocationStateHistory> ConvertList(LORROTEC.Suite.Data.DB.DB_LOCATION_STATE_HISTORY[] list, IDataProvider dataProvider)
		{
			return ConvertList(list, dataProvider, true);
		}

		public static List<OpLocationStateHistory> ConvertList(LORROTEC.Suite.Data.DB.DB_LOCATION_STATE_HISTORY[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			var ret = new List<OpLocationStateHistory>(list.Length);
			list.ToList().ForEach(db_item => { ret.Add(new OpLocationStateHistory(db_item)); });

			if (loadNavigationProperties)
			{
				LoadNavigationProperties(ref ret, dataProvider);
			}

			LoadCustomData(ref ret, dataProvider);

			return ret;
		}

		public static void LoadNavigationProperties(ref List<OpLocationStateHistory> list, IDataProvider dataProvider)
		{
            // A null or empty list is left untouched, and no provider calls are made.
            if (list != null && list.Count > 0)
            {

                var dict_Location = dataProvider.GetLocation(list.Select(l => l.ID_LOCATION).Distinct().ToArray()).ToDictionary(l => l.ID_LOCATION);
                var dict_LocationStateType = dataProvider.GetLocationStateType(list.Select(l => l.ID_LOCATION_STATE_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_LOCATION_STATE_TYPE);

                foreach (var item in list)
                {
                    // If a lookup yields null, the setter writes 0 to the ID and marks the row
                    // Modified. A match with the same ID keeps it Loaded.
                    item.Location = dict_Location.TryGetValue(item.ID_LOCATION);
                    item.LocationStateType = dict_LocationStateType.TryGetValue(item.ID_LOCATION_STATE_TYPE);
                }
            }
		}

		private static void LoadCustomData(ref List<OpLocationStateHistory> list, IDataProvider dataProvider)
		{
		}

		/// <summary>
		/// Fetches each reference with its own provider call, for a single object outside a
		/// ConvertList batch.
		/// </summary>
		public void AssignReferences(IDataProvider dataProvider)
		{
			this.Location = dataProvider.GetLocation(ID_LOCATION);
			this.LocationStateType = dataProvider.GetLocationStateType(ID_LOCATION_STATE_TYPE);
		}

		public int CompareTo(object obj)
		{
            if (obj is OpLocationStateHistory)
            {
				// Orders by notes. Null notes on this object, or an object of another type, count
				// as equal.
				if(this.ToString() != null)
					return this.ToString().CompareTo((obj as OpLocationStateHistory).ToString());
				return 0;
            }
            return 0;
		}
		#endregion
	}
}
