/*
 * Wraps a DB_PACKAGE_STATUS_HISTORY row that ties a package to a status with a StartDate and an
 * optional EndDate. ConvertList copies rows into objects. When asked, LoadNavigationProperties
 * resolves Package and PackageStatus with one batched provider call each over the distinct keys.
 * It assigns them through setters that copy the keys back into ID_PACKAGE and ID_PACKAGE_STATUS.
 * Equality and hashing use IdPackageStatusHistory only, ordering compares ToString text, and
 * neither constructor sets OpState.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// Package Status History object
	/// From table: CORE.PACKAGE_STATUS_HISTORY
	/// </summary>
    [Serializable]
    [DataContract]
    public class OpPackageStatusHistory : DB_PACKAGE_STATUS_HISTORY, IComparable, IEquatable<OpPackageStatusHistory>, IOpChangeState
    {
		#region PUBLIC FIELDS

		[DataMember] private OpPackage _Package;
		[DataMember] private OpPackageStatus _PackageStatus;

		#endregion PUBLIC FIELDS

		#region PUBLIC OVERRIDE SETTERS SYSTEM

		/// <summary>
		/// Primary Key for [OpPackageStatusHistory]
		/// </summary>        
		public int IdPackageStatusHistory
		{
			get { return base.ID_PACKAGE_STATUS_HISTORY; }
			set { base.ID_PACKAGE_STATUS_HISTORY = value; }
		}
		/// <summary>
		/// Foreign key for ID_PACKAGE of type [PACKAGE]
		/// </summary>        
		public int IdPackage
		{
			get { return base.ID_PACKAGE; }
			set { base.ID_PACKAGE = value; }
		}
		/// <summary>
		/// Foreign key for ID_PACKAGE_STATUS of type [PACKAGE_STATUS]
		/// </summary>        
		public int IdPackageStatus
		{
			get { return base.ID_PACKAGE_STATUS; }
			set { base.ID_PACKAGE_STATUS = value; }
		}
		public DateTime StartDate
		{
			get { return base.START_DATE; }
			set { base.START_DATE = value; }
		}
		public DateTime? EndDate
		{
			get { return base.END_DATE; }
			set { base.END_DATE = value; }
		}

		#endregion PUBLIC OVERRIDE SETTERS SYSTEM

		#region PUBLIC NAVIGATION & SHORTCUTS

		/// <summary>
		/// Foreign key for IdPackage Referenced by [PACKAGE] as Package
		/// </summary>
		public OpPackage Package
		{
			get { return this._Package; }
			// Assigning null resets ID_PACKAGE to 0, and assigning an object replaces the key with
			// that object's ID_PACKAGE.
			set { this._Package = value; base.ID_PACKAGE = value == null ? 0 : value.ID_PACKAGE; }
		}

		/// <summary>
		/// Foreign key for IdPackageStatus Referenced by [PACKAGE_STATUS] as PackageStatus
		/// </summary>
		public OpPackageStatus PackageStatus
		{
			get { return this._PackageStatus; }
			// The same rule holds for ID_PACKAGE_STATUS: after assignment, the navigation object
			// decides the stored ID, not the earlier key.
			set { this._PackageStatus = value; base.ID_PACKAGE_STATUS = value == null ? 0 : value.ID_PACKAGE_STATUS; }
		}

		#endregion PUBLIC NAVIGATION & SHORTCUTS

		#region OpState

		/// <summary>
		/// LazyLoaded, Changed or New
		/// </summary>
		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion OpState

		#region CONSTRUCTORS

		public OpPackageStatusHistory() : base() { }
		public OpPackageStatusHistory(DB_PACKAGE_STATUS_HISTORY clone) : base(clone) { }

		#endregion CONSTRUCTORS

		#region METHODS

		public override string ToString()
		{
			return "PackageStatusHistory" + " [" + this.IdPackageStatusHistory + "]";
		}

		#endregion METHODS

		#region STATIC METHODS

		public static List<OpPackageStatusHistory> ConvertList(DB_PACKAGE_STATUS_HISTORY[] db_objects, IDataProvider dataProvider)
		{
			return ConvertList(db_objects, dataProvider, true);
		}
		public static List<OpPackageStatusHistory> ConvertList(DB_PACKAGE_STATUS_HISTORY[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			// db_objects must not be null; an empty array yields an empty list and no provider
			// calls, since LoadNavigationProperties skips empty lists.
			List<OpPackageStatusHistory> ret = new List<OpPackageStatusHistory>(db_objects.Length);
			db_objects.ToList().ForEach(db_object =>
			{
				ret.Add(new OpPackageStatusHistory(db_object));
			});
			if (loadNavigationProperties)
			{
				LoadNavigationProperties(ref ret, dataProvider);
			}
			LoadCustomData(ref ret, dataProvider);
			return ret;
		}
		public static void LoadNavigationProperties(ref List<OpPackageStatusHistory> list, IDataProvider dataProvider)
		{
			if (list != null && list.Count > 0)
			{
				// Example: rows with ID_PACKAGE 3, 3 and 8 send one request for [3, 8];
				// ToDictionary throws if the provider returns two packages with the same
				// ID_PACKAGE.
				Dictionary<int, OpPackage> PackageArr = dataProvider.GetPackage(list.Select(l => l.ID_PACKAGE).Distinct().ToArray()).ToDictionary(l => l.ID_PACKAGE);
				// Status IDs are batched the same way, so a non-empty list costs exactly two
				// provider calls in total.
				Dictionary<int, OpPackageStatus> PackageStatusArr = dataProvider.GetPackageStatus(list.Select(l => l.ID_PACKAGE_STATUS).Distinct().ToArray()).ToDictionary(l => l.ID_PACKAGE_STATUS);
				foreach (var item in list)
				{
					// Because each setter copies the key from the looked-up object, a lookup that
					// yields null would set that row's key to 0.
					item.Package = PackageArr.TryGetValue(item.ID_PACKAGE);
					item.PackageStatus = PackageStatusArr.TryGetValue(item.ID_PACKAGE_STATUS);
				}
			}
		}
		private static void LoadCustomData(ref List<OpPackageStatusHistory> list, IDataProvider dataProvider)
		{
		}

		#endregion STATIC METHODS

		#region IComparable

		public int CompareTo(object obj)
		{
			if (obj is OpPackageStatusHistory)
			{
				if (this.ToString() != null)
					return this.ToString().CompareTo((obj as OpPackageStatusHistory).ToString());
				else
					return 0;
			}
			return 0;
		}

		#endregion IComparable

		#region IEquatable

		/// <summary>
		/// [CORE].PACKAGE_STATUS_HISTORY
		/// </summary>
		public bool Equals(OpPackageStatusHistory other)
		{
			if (other == null)
			{
				return false;
			}
			// Two unsaved rows, both with ID 0, compare equal regardless of package, status or
			// dates.
			return (this.IdPackageStatusHistory.Equals(other.IdPackageStatusHistory));
		}

		public override bool Equals(object obj)
		{
			if (obj is OpPackageStatusHistory)
			{
				return this.IdPackageStatusHistory == ((OpPackageStatusHistory)obj).IdPackageStatusHistory;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(OpPackageStatusHistory left, OpPackageStatusHistory right)
		{
			if (object.ReferenceEquals(left, null))
			{
				return (object.ReferenceEquals(right, null));
			}

			return left.Equals(right);
		}
		public static bool operator !=(OpPackageStatusHistory left, OpPackageStatusHistory right)
		{
			if (object.ReferenceEquals(left, null))
			{
				return (!object.ReferenceEquals(right, null));
			}

			return !left.Equals(right);
		}
		public override int GetHashCode()
		{
			// The hash uses the same ID as Equals, so it changes if IdPackageStatusHistory is
			// reassigned while the object sits in a hashed collection.
			return this.IdPackageStatusHistory.GetHashCode();
		}

		#endregion IEquatable
	}
}
