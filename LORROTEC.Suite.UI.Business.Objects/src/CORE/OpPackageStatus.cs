/*
 * Wraps a DB_PACKAGE_STATUS row as a status whose text, returned by ToString and GetDescription,
 * comes from the linked OpDescr when one is set and otherwise from the PACKAGE_STATUS column.
 * ConvertList copies each row. When asked, it resolves every Descr with a single batched GetDescr
 * call over the distinct non-null IDs. Setting Descr keeps ID_DESCR in step, and equality, hashing
 * and the reference key all use IdPackageStatus. Neither constructor sets OpState, so it stays at
 * the enum's default until a caller assigns it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LORROTEC.Suite.Data.DB.Objects.CORE;
using LORROTEC.Suite.Data.DB;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// Package Status object
	/// From table: CORE.PACKAGE_STATUS
	/// </summary>
    [Serializable]
    [DataContract]
    public class OpPackageStatus : DB_PACKAGE_STATUS, IComparable, IEquatable<OpPackageStatus>, IReferenceType, IOpDescription, IOpChangeState
    {
		#region PUBLIC FIELDS

		[DataMember] private OpDescr _Descr;

		#endregion PUBLIC FIELDS

		#region PUBLIC OVERRIDE SETTERS SYSTEM

		/// <summary>
		/// Primary Key for [OpPackageStatus]
		/// </summary>        
		public int IdPackageStatus
		{
			get { return base.ID_PACKAGE_STATUS; }
			set { base.ID_PACKAGE_STATUS = value; }
		}
		public string PackageStatus
		{
			get { return base.PACKAGE_STATUS; }
			set { base.PACKAGE_STATUS = value; }
		}
		/// <summary>
		/// Foreign key for ID_DESCR of type [DESCR]
		/// </summary>        
		public long? IdDescr
		{
			get { return base.ID_DESCR; }
			set { base.ID_DESCR = value; }
		}

		#endregion PUBLIC OVERRIDE SETTERS SYSTEM

		#region PUBLIC NAVIGATION & SHORTCUTS

		/// <summary>
		/// Foreign key for IdDescr Referenced by [DESCR] as Descr
		/// </summary>
		public OpDescr Descr
		{
			get { return this._Descr; }
			// A null Descr stores a null ID_DESCR rather than 0, matching the nullable key.
			set { this._Descr = value; base.ID_DESCR = value == null ? (long?)null : value.ID_DESCR; }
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

        public OpPackageStatus() : base() { }
        public OpPackageStatus(DB_PACKAGE_STATUS clone) : base(clone) { }

        #endregion CONSTRUCTORS

        #region METHODS

        public override string ToString()
        {
            // The text depends on Descr, so loading navigation properties can change both what is
            // displayed and the sort order.
            return this.GetDescription();
        }

        #endregion METHODS

        #region STATIC METHODS

		public static List<OpPackageStatus> ConvertList(DB_PACKAGE_STATUS[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }
		public static List<OpPackageStatus> ConvertList(DB_PACKAGE_STATUS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // db_objects must not be null; rows keep their input order.
            List<OpPackageStatus> ret = new List<OpPackageStatus>(db_objects.Length);
			db_objects.ToList().ForEach(db_object =>
			{
				ret.Add(new OpPackageStatus(db_object));
			});
            if (loadNavigationProperties)
            {
                // Without this step Descr stays null and ToString falls back to PACKAGE_STATUS.
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }
		public static void LoadNavigationProperties(ref List<OpPackageStatus> list, IDataProvider dataProvider)
        {
            // A null or empty list returns at once without calling the provider.
            if (list != null && list.Count > 0)
            {
            // Example: ID_DESCR values 5, null, 5 and 7 give one request for [5, 7]; ToDictionary
            // throws if the provider returns two descriptions with the same ID_DESCR.
            Dictionary<long, OpDescr> DescrArr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => (long)l.ID_DESCR).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);
                foreach (var item in list)
                {
                		// Rows with a null ID_DESCR keep whatever Descr they already had; the rest
                		// get the entry looked up by their key.
                		if (item.ID_DESCR != null) item.Descr = DescrArr.TryGetValue((long)item.ID_DESCR);
                }
            }
        }
        private static void LoadCustomData(ref List<OpPackageStatus> list, IDataProvider dataProvider)
        {
        }

		#endregion STATIC METHODS

		#region IComparable

		public int CompareTo(object obj)
        {
            if (obj is OpPackageStatus)
            {
                // Compares description text; a null text on this side returns 0, while a null text
                // only on the other side makes this one sort after it.
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpPackageStatus).ToString());
                else
                    return 0;
            }
            return 0;
        }

        #endregion IComparable

        #region IEquatable

        /// <summary>
        /// CORE.PACKAGE_STATUS
        /// </summary>
        public bool Equals(OpPackageStatus other)
        {
            if (other == null)
            {
                return false;
            }
            // Equality ignores Descr and PACKAGE_STATUS, so two statuses with the same ID are
            // equal even if loaded with different navigation data.
            return (this.IdPackageStatus.Equals(other.IdPackageStatus));
        }

        public override bool Equals(object obj)
        {
            if (obj is OpPackageStatus)
            {
                return this.IdPackageStatus == ((OpPackageStatus)obj).IdPackageStatus;
            }
            return base.Equals(obj);
        }
        public static bool operator ==(OpPackageStatus left, OpPackageStatus right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (object.ReferenceEquals(right, null));
            }

            return left.Equals(right);
        }
        public static bool operator !=(OpPackageStatus left, OpPackageStatus right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (!object.ReferenceEquals(right, null));
            }

            return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            return this.IdPackageStatus.GetHashCode();
        }

        #endregion IEquatable

        #region IReferenceType

        public object GetReferenceKey()
        {
            // The key is the int ID boxed as object.
            return this.IdPackageStatus;
        }
        public object GetReferenceValue()
        {
            return this;
        }
        public ReferenceType GetReferenceType()
        {
            return REF.PACKAGE_STATUS;
        }
        #endregion IReferenceType

        #region IOpDescription

        /// <summary>
        /// Returns Descr or PACKAGE_STATUS in decreasing order
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            // Descr wins whenever it is set, even if its Description is null; PACKAGE_STATUS is
            // used only when Descr itself is null.
            if (this.Descr != null) return this.Descr.Description;
            else return this.PACKAGE_STATUS;
        }

        #endregion IOpDescription
    }
}
