/*
 * Wraps a location hierarchy row with typed properties, references to its location and its parent
 * node, and a change-state flag. ConvertList turns an array of rows into wrappers. When asked, it
 * then resolves every wrapper's location in one batched data provider call and links parents only
 * among rows in that same array. Setting either reference also rewrites the matching ID column, so
 * references and IDs stay in step. Wrappers sort by their hierarchy text.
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
	[Serializable]
	[DataContract]
	public class OpLocationHierarchy : LORROTEC.Suite.Data.DB.DB_LOCATION_HIERARCHY, IComparable, IOpChangeState
	{
		#region Members
		#endregion

		#region Navigation
		[DataMember]
		private OpLocation _Location;

		[DataMember]
		private OpLocationHierarchy _LocationHierarchyParent;

		[XmlIgnore]
		public long IdLocationHierarchy
		{
			get { return ID_LOCATION_HIERARCHY; }
			set { ID_LOCATION_HIERARCHY = value; }
		}

		[XmlIgnore]
		public long? IdLocationHierarchyParent
		{
			get { return ID_LOCATION_HIERARCHY_PARENT; }
			set { ID_LOCATION_HIERARCHY_PARENT = value; }
		}

		[XmlIgnore]
		public long IdLocation
		{
			get { return ID_LOCATION; }
			set { ID_LOCATION = value; }
		}

		[XmlIgnore]
		public string Hierarchy
		{
			get { return HIERARCHY; }
			set { HIERARCHY = value; }
		}

		public OpLocation Location
		{
			get { return _Location; }
			// A null location writes 0 to the ID column, not a null.
			set { _Location = value; ID_LOCATION = value == null ? 0 : value.ID_LOCATION; }
		}

		public OpLocationHierarchy LocationHierarchyParent
		{
			get { return _LocationHierarchyParent; }
			// Unlike the location, a null parent clears the parent ID to null, which leaves the
			// node with no parent.
			set { _LocationHierarchyParent = value; ID_LOCATION_HIERARCHY_PARENT = value == null ? (long?)null : value.ID_LOCATION_HIERARCHY; }
		}


		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion
		#region Constructors

		public OpLocationHierarchy() { }
		public OpLocationHierarchy(LORROTEC.Suite.Data.DB.DB_LOCATION_HIERARCHY clone) : base(clone) { }
		#endregion

		#region Functions
		public override string ToString()
		{
			return HIERARCHY;
		}

		public static List<OpLocationHierarchy> ConvertList(LORROTEC.Suite.Data.DB.DB_LOCATION_HIERARCHY[] list, IDataProvider dataProvider)
		{
			// Loads both navigation properties and custom data, with no automatic transaction,
			// read-uncommitted isolation and a command timeout of 0.
			return ConvertList(list, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
		}

		public static List<OpLocationHierarchy> ConvertList(LORROTEC.Suite.Data.DB.DB_LOCATION_HIERARCHY[] list, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			var dict = new Dictionary<long, OpLocationHierarchy>();
			var ret = new List<OpLocationHierarchy>(list.Length);
			foreach (var db_item in list)
			{
				var item = new OpLocationHierarchy(db_item);
				dict[item.ID_LOCATION_HIERARCHY] = item;
				ret.Add(item);
			}

			if (loadNavigationProperties)
			{
				LoadNavigationProperties(ref ret, dataProvider, autoTransaction:autoTransaction, transactionLevel:transactionLevel, commandTimeout:commandTimeout);
			}

			if (loadCustomData)
			{
				LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
			}

			return ret;
		}


		private static void LoadNavigationProperties(ref List<OpLocationHierarchy> list, IDataProvider dataProvider, Boolean queryDatabase = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			var dict_Location = dataProvider.GetLocation(list.Select(l => l.ID_LOCATION).Distinct().ToArray(), queryDatabase, true, true, autoTransaction, transactionLevel, commandTimeout, true, false).ToDictionary(l => l.ID_LOCATION);
			// Parents are looked up only within the list itself. The list must hold no two rows
			// with the same hierarchy ID, or ToDictionary throws. For example, take rows 1 (no
			// parent), 2 (parent 1) and 3 (parent 9): row 2 gets row 1 as its parent, while row 3
			// keeps parent ID 9 with a null reference.
			var dict_LocationHierarchyParent = list.ToDictionary(l => l.IdLocationHierarchy);

			foreach (var item in list)
			{
				// A row whose location the provider did not return keeps its ID but gets no
				// Location reference.
				if (dict_Location.ContainsKey(item.ID_LOCATION)) item.Location = dict_Location[item.ID_LOCATION];
				if (item.ID_LOCATION_HIERARCHY_PARENT != null && dict_LocationHierarchyParent.ContainsKey(item.ID_LOCATION_HIERARCHY_PARENT.Value)) item.LocationHierarchyParent = dict_LocationHierarchyParent[item.ID_LOCATION_HIERARCHY_PARENT.Value];
			}
		}

		private static void LoadCustomData(ref List<OpLocationHierarchy> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{

		}

		public int CompareTo(object obj)
		{
            if (obj is OpLocationHierarchy)
            {
				// Orders by the hierarchy text. When this object's text is null, or the other
				// object is of another type, the two count as equal.
				if(this.ToString() != null)
					return this.ToString().CompareTo((obj as OpLocationHierarchy).ToString());
				return 0;
            }
            return 0;
		}
		#endregion


	}
}
