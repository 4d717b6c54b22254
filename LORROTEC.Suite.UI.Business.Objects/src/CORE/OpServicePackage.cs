/*
 * Wraps a service package row together with its optional contract and a list of typed data
 * entries. ConvertList copies each row into a package, and LoadNavigationProperties attaches
 * contracts through one batched id lookup. LoadCustomData then fills each package's DataList with
 * the stored entries that match the provider's configured data types. Packages are equal and hash
 * by IdServicePackage, and they sort by Name.
 */
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// Represents a OPService Service Package
	/// </summary>
	[Serializable]
	[DataContract]
	public class OpServicePackage : DB_SERVICE_PACKAGE, IComparable, IEquatable<OpServicePackage>
		, IOpChangeState
	{
		#region DB_TABLE
		#region Getter / Setter

		/// <summary>
		/// ID_SERVICE_PACKAGE
		/// </summary>
		public long IdServicePackage
		{
			get { return this.ID_SERVICE_PACKAGE; }
			set { this.ID_SERVICE_PACKAGE = value; }
		}
		/// <summary>
		/// ID_CONTRACT
		/// </summary>
		public int? IdContract
		{
			get { return this.ID_CONTRACT; }
			set { this.ID_CONTRACT = value; }
		}
		/// <summary>
		/// NAME
		/// </summary>
		/// <returns>Name</returns>
		public string Name
		{
			get { return this.NAME; }
			set { this.NAME = value; }
		}
		/// <summary>
		/// DESCR
		/// </summary>
		/// <returns>Descr</returns>
		public string Descr
		{
			get { return this.DESCR; }
			set { this.DESCR = value; }
		}
		/// <summary>
		/// IS_SINGLE
		/// </summary>
		/// <returns>IsSingle</returns>
		public bool IsSingle
		{
			get { return this.IS_SINGLE; }
			set { this.IS_SINGLE = value; }
		}

		#endregion
		#endregion

		#region References
		#region Member variables

		/// <summary>
		/// Contract reference kept beside the nullable ID_CONTRACT column; set it through Contract
		/// so both stay in step.
		/// </summary>
		[DataMember]
		private OpContract _Contract;

		#endregion

        /// <summary>
        /// ID_CONTRACT
        /// </summary>
        public OpContract Contract
        {
            get { return this._Contract; }
            set
            {
                this._Contract = value;
                // A null contract clears ID_CONTRACT, so IdContract then has no value.
                this.ID_CONTRACT = (value == null ? (int?)null : value.ID_CONTRACT);
            }
        }

		#endregion

		#region Public

		[DataMember]
		public OpChangeState OpState
		{
			get;
			set;
		}

		/// <summary>
		/// Filled by LoadCustomData with this package's data entries; both constructors create it
		/// empty, so entries can be added without a null check.
		/// </summary>
		[DataMember]
		public OpDataList<OpServicePackageData> DataList
		{
			get;
			set;
		}

		#endregion

		#region Constructors

		public OpServicePackage()
			: base()
		{
            this.DataList = new OpDataList<OpServicePackageData>();
		}

		public OpServicePackage(DB_SERVICE_PACKAGE clone)
		: base(clone)
		{
            this.DataList = new OpDataList<OpServicePackageData>();
		}
		#endregion

		public override string ToString()
		{
			// NAME may be null, and in that case CompareTo treats this package as equal to any
			// other.
			return this.NAME;
		}

		#region Convert

		/// <summary>
		/// This Method converts an array of database objects into a list of business objects
		/// </summary>
		/// <param name="db_objects">Array of Database Objects</param>
		/// <returns>List of business objects</returns>
		public static List<OpServicePackage> ConvertList(DB_SERVICE_PACKAGE[] db_objects, IDataProvider dataProvider)
		{
			// Shorthand that always loads navigation properties, with no automatic transaction, at
			// ReadUncommitted isolation and with a command timeout of 0.
			return ConvertList(db_objects, dataProvider, true, false, System.Data.IsolationLevel.ReadUncommitted, 0);
		}

		/// <summary>
		/// This Method converts an array of database objects into a list of business objects
		/// </summary>
		/// <param name="db_objects">Array of Database Objects</param>
        /// <returns>List of business objects</returns>
        public static List<OpServicePackage> ConvertList(DB_SERVICE_PACKAGE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// db_objects must be non-null because its Length is read to size the list.
			List<OpServicePackage> ret = new List<OpServicePackage>(db_objects.Length);
			db_objects.ToList().ForEach(delegate(DB_SERVICE_PACKAGE db_object)
			{
				ret.Add(new OpServicePackage(db_object));
			});

			if (loadNavigationProperties != false)
			{
				LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
			}

			// Runs whether or not navigation properties were requested, so DataList is filled on
			// both paths.
			LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

			return ret;
		}

		/// <summary>
		/// This Method converts a list of unfilled Objects into a
		/// list of objects with complete navigation properties
		/// </summary>
		/// <param name="list">the list to be filled with related objects</param>
		/// <param name="dataProvider">data provider used to fill the objects (DB, SERVICE, ...)</param>
        public static void LoadNavigationProperties(ref List<OpServicePackage> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Only packages with a contract id contribute, and repeated ids are dropped, so
                // one provider call covers the whole list.
                int[] idContracts = list.Where(t => t.IdContract.HasValue).Select(l => l.ID_CONTRACT.Value).Distinct().ToArray();
                Dictionary<int, OpContract> dictContract = dataProvider.GetContract(idContracts, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_CONTRACT);

                foreach (var item in list)
                {
                    // Packages without a contract keep Contract unset and IdContract empty.
                    if (item.ID_CONTRACT.HasValue)
                        item.Contract = dictContract.TryGetValue(item.ID_CONTRACT.Value);
                }
            }
        }

		private static void LoadCustomData(ref List<OpServicePackage> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// Loading is skipped when the provider exposes no service package data types at all.
			if (list == null || list.Count == 0 || dataProvider.IServicePackageDataTypes == null)
				return;

			// Package ids that limit the data query to the packages in this list.
			var idList = list.Select(l => l.IdServicePackage).ToList();

			if (dataProvider.IServicePackageDataTypes.Count > 0)
			{
				dataProvider.GetServicePackageDataFilter(true, false, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
				dataProvider.GetServicePackageData(1);
				// Requests entries that belong to the listed packages and are limited to the
				// provider's configured data types; entries of other types are not loaded.
				List<OpServicePackageData> serv_pcg_data = dataProvider.GetServicePackageDataFilter(true, false, null, idList.ToArray(), dataProvider.IServicePackageDataTypes.ToArray(), null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);

				if (serv_pcg_data != null && serv_pcg_data.Count > 0)
				{
					// ToDictionary throws ArgumentException if two packages in the list share an
					// id, so the list must hold each package only once.
					var dictServicePackage = list.ToDictionary(l => l.IdServicePackage);

					foreach (OpServicePackageData servicePackageData in serv_pcg_data)
					{
						// Each entry is appended to its own package's DataList; an entry whose
						// package id is not in the list would raise KeyNotFoundException.
						dictServicePackage[servicePackageData.IdServicePackage].DataList.Add(servicePackageData);
					}
				}
			}
		}
		#endregion

		#region Compare, Equals

		/// <summary>
		/// Compares by Name, so 'Basic' sorts before 'Premium'. A null Name on this package gives
		/// 0, a null Name on the other package makes this one sort after it, and an object of
		/// another type gives 0.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is OpServicePackage)
			{
				if (ToString() != null)
				{
					return ToString().CompareTo((obj as OpServicePackage).ToString());
				}
				return 0;
			}
			else
			{
				return 0;
			}

		}

		/// <summary>
		/// Identity is IdServicePackage alone, so two packages with the same id are equal even when
		/// their Name or DataList differ.
		/// </summary>
		public bool Equals(OpServicePackage other)
		{
			if ((Object)other == null)
			{
				return false;
			}
			return (IdServicePackage.Equals(other.IdServicePackage));
		}


		public override bool Equals(Object obj)
		{
			if (obj is OpServicePackage)
			{
				return IdServicePackage == ((OpServicePackage)obj).IdServicePackage;
			}
			else
			{
				return base.Equals(obj);
			}
		}

        public static bool operator ==(OpServicePackage left, OpServicePackage right)
        {
#pragma warning disable CS0253 // Possible unintended reference comparison; right hand side needs cast
            // Casting to object makes the null test a reference check rather than a recursive call
            // into this operator; two nulls are equal, and null never equals an instance.
            if ((object)left == null)
            {
                return (object)right == null;
            }
            return left.Equals(right);
#pragma warning restore CS0253 // Possible unintended reference comparison; right hand side needs cast
        }

        public static bool operator !=(OpServicePackage left, OpServicePackage right)
		{
			if ((Object)left == null)
			{
				return !((Object)right == null);
			}
			return !left.Equals(right);
		}


		public override int GetHashCode()
		{
			// Uses the same id as Equals, so equal packages share a hash code.
			return IdServicePackage.GetHashCode();
		}

		#endregion
	}
}
