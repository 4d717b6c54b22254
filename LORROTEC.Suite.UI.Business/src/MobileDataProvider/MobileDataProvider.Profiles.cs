using System;
using System.Collections.Generic;
using System.Linq;


using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using System.Data;
using SQLite;

using LORROTEC.Suite.UI.Business.Objects.CORE;

using LORROTEC.Suite.Data.DB;


namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : LORROTEC.Suite.UI.Business.Objects.Util.IMobileDataProvider
    {

        #region ISQLiteImplementations

        #region Order

        /// <summary>
        /// Indicates if the Order cache exists
        /// </summary>
        public virtual bool OrderIsFullCache { get; set; }

        /// <summary>
        /// Indicates if Order cache is enabled
        /// </summary>
		public bool OrderCacheEnabled{ get; set; }

        /// <summary>
        /// Current Order elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpOrder> Order{ get; set; }

        #endregion


        #region OrderData

        /// <summary>
        /// Indicates if the OrderData cache exists
        /// </summary>
		public virtual bool OrderDataIsFullCache { get; set; }

        /// <summary>
        /// Indicates if OrderData cache is enabled
        /// </summary>
		public bool OrderDataCacheEnabled{ get; set; }

        /// <summary>
        /// Current OrderData elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpOrderData> OrderData{ get; set; }

        #endregion


        #region OrderStateType

        /// <summary>
        /// Indicates if the OrderStateType cache exists
        /// </summary>
        public virtual bool OrderStateTypeIsFullCache { get; set; }

        /// <summary>
        /// Indicates if OrderStateType cache is enabled
        /// </summary>
		public bool OrderStateTypeCacheEnabled{ get; set; }

        /// <summary>
        /// Current OrderStateType elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpOrderStateType> OrderStateType{ get; set; }

        #endregion


        #region Package

        /// <summary>
        /// Indicates if the Package cache exists
        /// </summary>
        public virtual bool PackageIsFullCache { get; set; }

        /// <summary>
        /// Indicates if Package cache is enabled
        /// </summary>
		public bool PackageCacheEnabled{ get; set; }

        /// <summary>
        /// Current Package elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPackage> Package{ get; set; }

        #endregion


        #region PackageData

        /// <summary>
        /// Indicates if the PackageData cache exists
        /// </summary>
        public virtual bool PackageDataIsFullCache { get; set; }

        /// <summary>
        /// Indicates if PackageData cache is enabled
        /// </summary>
		public bool PackageDataCacheEnabled{ get; set; }

        /// <summary>
        /// Current PackageData elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPackageData> PackageData{ get; set; }

        #endregion


        #region PackageStatus

        /// <summary>
        /// Indicates if the PackageStatus cache exists
        /// </summary>
        public virtual bool PackageStatusIsFullCache { get; set; }

        /// <summary>
        /// Indicates if PackageStatus cache is enabled
        /// </summary>
		public bool PackageStatusCacheEnabled{ get; set; }

        /// <summary>
        /// Current PackageStatus elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPackageStatus> PackageStatus{ get; set; }

        #endregion


        #region PackageStatusHistory

        /// <summary>
        /// Indicates if the PackageStatusHistory cache exists
        /// </summary>
        public virtual bool PackageStatusHistoryIsFullCache { get; set; }

        /// <summary>
        /// Indicates if PackageStatusHistory cache is enabled
        /// </summary>
		public bool PackageStatusHistoryCacheEnabled{ get; set; }

        /// <summary>
        /// Current PackageStatusHistory elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPackageStatusHistory> PackageStatusHistory{ get; set; }

        #endregion


        #region PaymentModule

        /// <summary>
        /// Indicates if the PaymentModule cache exists
        /// </summary>
        public virtual bool PaymentModuleIsFullCache { get; set; }

        /// <summary>
        /// Indicates if PaymentModule cache is enabled
        /// </summary>
		public bool PaymentModuleCacheEnabled{ get; set; }

        /// <summary>
        /// Current PaymentModule elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPaymentModule> PaymentModule{ get; set; }

        #endregion


        #region PaymentModuleData

        /// <summary>
        /// Indicates if the PaymentModuleData cache exists
        /// </summary>
        public virtual bool PaymentModuleDataIsFullCache { get; set; }

        /// <summary>
        /// Indicates if PaymentModuleData cache is enabled
        /// </summary>
		public bool PaymentModuleDataCacheEnabled{ get; set; }

        /// <summary>
        /// Current PaymentModuleData elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPaymentModuleData> PaymentModuleData{ get; set; }

        #endregion


        #region PaymentModuleType

        /// <summary>
        /// Indicates if the PaymentModuleType cache exists
        /// </summary>
        public virtual bool PaymentModuleTypeIsFullCache { get; set; }

        /// <summary>
        /// Indicates if PaymentModuleType cache is enabled
        /// </summary>
		public bool PaymentModuleTypeCacheEnabled{ get; set; }

        /// <summary>
        /// Current PaymentModuleType elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPaymentModuleType> PaymentModuleType{ get; set; }

        #endregion


        #region PerfHierarchyItem

        /// <summary>
        /// Unlike most regions, there is no IsFullCache flag for PerfHierarchyItem. Only the
        /// enabled switch is kept.
        /// </summary>
        public bool PerfHierarchyItemCacheEnabled { get; set; }
        /// <summary>
        /// This is a getter-only auto-property, so it can be assigned only inside a constructor of
        /// this class. Callers cannot replace the list, unlike the settable lists in the other
        /// regions.
        /// </summary>
        public List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPerfHierarchyItem> PerfHierarchyItem { get; }

        #endregion


        #region PerfHierarchyItemData

        /// <summary>
        /// There is no IsFullCache flag here either. Only the enabled switch exists for
        /// PerfHierarchyItemData.
        /// </summary>
        public bool PerfHierarchyItemDataCacheEnabled { get; set; }
        /// <summary>
        /// This is getter-only like PerfHierarchyItem. Its value can only be set within a
        /// constructor of this class.
        /// </summary>
        public List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPerfHierarchyItemData> PerfHierarchyItemData { get; }

        #endregion


        #region Priority

        /// <summary>
        /// Indicates if the Priority cache exists
        /// </summary>
        public virtual bool PriorityIsFullCache { get; set; }

        /// <summary>
        /// Indicates if Priority cache is enabled
        /// </summary>
		public bool PriorityCacheEnabled{ get; set; }

        /// <summary>
        /// Current Priority elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpPriority> Priority{ get; set; }

        #endregion


        #region ProductCode

        /// <summary>
        /// Indicates if the ProductCode cache exists
        /// </summary>
        public virtual bool ProductCodeIsFullCache { get; set; }

        /// <summary>
        /// Indicates if ProductCode cache is enabled
        /// </summary>
		public bool ProductCodeCacheEnabled{ get; set; }

        /// <summary>
        /// Current ProductCode elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpProductCode> ProductCode{ get; set; }

        #endregion


        #region Profile

        /// <summary>
        /// Indicates if the Profile cache exists
        /// </summary>
        public virtual bool ProfileIsFullCache { get; set; }

        /// <summary>
        /// Indicates if Profile cache is enabled
        /// </summary>
		public bool ProfileCacheEnabled{ get; set; }

        /// <summary>
        /// Current Profile elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpProfile> Profile{ get; set; }

        /// <summary>
        /// Get Profile
        /// </summary>
        /// <param name="Ids">PK values</param>
        /// <returns></returns>
        public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpProfile> GetProfile(int[] Ids)
        {
            // Every call logs the lookup first, whether or not any rows match, so the log shows
            // the call even when nothing is found.
            LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger.Log(LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.DataProvider.GetMethod.GetDataFromSQLite, LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger.Params("GetProfile"));

            // A null or empty Ids array means no filter, so every PROFILE row is returned rather
            // than none. With a non-empty array, sqlite-net turns Contains into an IN list on
            // ID_PROFILE. For example, Ids {3, 7} yields only rows whose ID_PROFILE is 3 or 7.
            // Duplicate ids do not duplicate rows.
            var query = Ids != null && Ids.Length > 0 ?
            SQLiteClient.Database.Table<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.PROFILE>().Where(q => Ids.Contains(q.ID_PROFILE))

            : SQLiteClient.Database.Table<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.PROFILE>();

            // The query is lazy, so each Count() call here and below runs its own COUNT statement
            // against the local store. The later ToArray runs the SELECT as well. A row count that
            // changes between these calls would make the logged count differ from the rows
            // actually returned.
            if (query == null || query.Count() == 0)
            {
                // An empty result always gives a new empty list, never null, so callers can
                // iterate without a null check. In this case the result-count log entry below is
                // not written.
                return new List<Business.Objects.CORE.OpProfile>();
            }

            // This is logged only when at least one row matched, after the lookup entry written at
            // the start of the method.
            LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger.Log(LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.DataProvider.GetMethod.ResultCount, LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger.Params(query.Count()));

            // The identity Select keeps the PROFILE rows as they are. ToArray is the point where
            // the rows are actually read from SQLite.
            var sqlResult = query.Select(q => q).ToArray<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.PROFILE>();

            // The rows are converted with this provider passed in, so the conversion can reach the
            // provider's other data.
            return OpProfile.ConvertList(sqlResult, this, false, false);
        }

        #endregion


        #region ProfileData

        /// <summary>
        /// Indicates if the ProfileData cache exists
        /// </summary>
        public virtual bool ProfileDataIsFullCache { get; set; }

        /// <summary>
        /// Indicates if ProfileData cache is enabled
        /// </summary>
		public bool ProfileDataCacheEnabled{ get; set; }

        /// <summary>
        /// Current ProfileData elements
        /// </summary>
		public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpProfileData> ProfileData{ get; set; }

        #endregion



        /// <summary>
        /// Indicates if the Protocol cache exists
        /// </summary>
        public virtual bool ProtocolIsFullCache { get; set; }


        /// <summary>
        /// Indicates if Protocol cache is enabled.
        /// </summary>
        public bool ProtocolCacheEnabled { get; set; }


        /// <summary>
        /// Current Protocol elements. Unlike the getter-only PerfHierarchyItem lists, this one is
        /// virtual and settable, like the other entity lists.
        /// </summary>
        public virtual List<LORROTEC.Suite.UI.Business.Objects.CORE.OpProtocol> Protocol { get; set; }


        #endregion
    }
}
