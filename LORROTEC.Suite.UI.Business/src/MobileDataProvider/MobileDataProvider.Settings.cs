/*
 * Part of the mobile data provider that supplies session settings, shared data-type lists and a
 * few filter queries, served from the device itself rather than a server. Time is read from the
 * local clock. Every distributor, location, device, meter and task-group filter reads back as a
 * fresh empty collection. Data-type id lists live in static properties, and the virtual instance
 * wrappers read and write them, so every provider instance sees one shared set.
 * GetViewColumnFilter loads the VIEW_COLUMN table from the local SQLite database, converts the
 * rows to OpViewColumn and narrows them in memory. ClearCache resets the cached data-type state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
    {
        #region DataProvider
        /// <summary>
        /// Plain auto-property, so it holds whatever language was last assigned and reads null
        /// until something sets it.
        /// </summary>
        public virtual Language UserLanguage { get; set; }

        /// <summary>
        /// Stored as given; nothing in this part reads it when producing DateTimeNow or
        /// DateTimeUtcNow.
        /// </summary>
        public virtual TimeZoneInfo TimeZoneInfo { get; set; }

        /// <summary>
        /// Each read asks the device clock again, so two reads in one operation can differ; it is
        /// virtual so a derived provider can return a fixed time instead.
        /// </summary>
        public virtual DateTime DateTimeNow { get { return DateTime.Now; } }

        /// <summary>
        /// Same as DateTimeNow but in UTC, read fresh on every access.
        /// </summary>
        public virtual DateTime DateTimeUtcNow { get { return DateTime.UtcNow; } }

        /// <summary>
        /// Each read builds a new zero-length array and the setter discards its value, so assigning
        /// a filter and reading it back still gives zero elements, and writing into the returned
        /// array changes nothing seen by the next read.
        /// </summary>
        public virtual Int32[] DistributorFilter { get { return new Int32[] { }; } set { } }

        /// <summary>
        /// A new empty dictionary is created on every read, so entries a caller adds to it are gone
        /// on the next read, and a lookup such as ContainsKey always returns false.
        /// </summary>
        public virtual Dictionary<Int32, Int32> DistributorFilterDict { get { return new Dictionary<Int32, Int32>(); } set { } }

        /// <summary>
        /// Same pattern as DistributorFilter: a new empty Int64 array per read, with assignments
        /// ignored.
        /// </summary>
        public virtual Int64[] LocationFilter { get { return new Int64[] { }; } set { } }

        public virtual Dictionary<Int64, Int64> LocationFilterDict { get { return new Dictionary<Int64, Int64>(); } set { } }

        /// <summary>
        /// Reads as an empty array no matter what was assigned; the matching dictionary below
        /// behaves the same way.
        /// </summary>
        public virtual Int64[] DeviceFilter { get { return new Int64[] { }; } set { } }

        public virtual Dictionary<Int64, Int64> DeviceFilterDict { get { return new Dictionary<Int64, Int64>(); } set { } }

        /// <summary>
        /// Empty on every read, with assignments ignored, like the other filters in this region.
        /// </summary>
        public virtual Int64[] MeterFilter { get { return new Int64[] { }; } set { } }

        public virtual Dictionary<Int64, Int64> MeterFilterDict { get { return new Dictionary<Int64, Int64>(); } set { } }

        /// <summary>
        /// Int32-keyed like DistributorFilter; empty on every read, with assignments ignored.
        /// </summary>
        public virtual Int32[] TaskGroupFilter { get { return new Int32[] { }; } set { } }

        public virtual Dictionary<Int32, Int32> TaskGroupFilterDict { get { return new Dictionary<Int32, Int32>(); } set { } }

        /// <summary>
        /// These lists are static, so they belong to the class rather than to one provider:
        /// assigning one from any instance, or through its I-prefixed wrapper, replaces the list
        /// that every instance reads.
        /// </summary>
        public static List<Int64> ArticleDataTypes { get; set; }
        public static List<Int64> IssueDataTypes { get; set; }
        public static List<Int64> DeviceDataTypes { get; set; }
        public static List<Int64> MeterDataTypes { get; set; }
        public static List<Int64> MeterTypeDataTypes { get; set; }
        public static List<Int64> LocationDataTypes { get; set; }
        public static List<Int64> TaskDataTypes { get; set; }
        public static List<Int64> RouteDataTypes { get; set; }
        public static List<Int64> RoutePointDataTypes { get; set; }
        public static List<Int64> OperatorDataTypes { get; set; }
        public static List<Int64> DistributorDataTypes { get; set; }
        public static List<Int64> SystemDataTypes { get; set; }
        public static List<Int64> PackageDataTypes { get; set; }
        public static List<Int64> DepositoryElementDataTypes { get; set; }
        public static List<Int64> ReportDataTypes { get; set; }
        public static List<Int64> ConsumerDataTypes { get; set; }
        public static List<Int64> ConsumerTypeDataTypes { get; set; }
        public static List<Int64> TariffDataTypes { get; set; }
        public static List<Int64> RefuelDataTypes { get; set; }
        public static List<Int64> DeviceDriverDataTypes { get; set; }
        public static List<Int64> TransmissionDriverDataTypes { get; set; }
        public static List<Int64> ContractDataTypes { get; set; }
        public static List<Int64> ServicePackageDataTypes { get; set; }
        public static List<Int64> DiagnosticActionDataTypes { get; set; }
        public static List<Int64> DeviceInServiceListDataTypes { get; set; }
        public static List<Int64> DeviceOrderNumberDataTypes { get; set; }
        public static List<Int64> DeviceDetailsDataTypes { get; set; }
        public static List<Int64> MessageDataTypes { get; set; }
        public static List<Int64> ServiceListDataTypes { get; set; }
        /// <summary>
        /// The name is used as it stands by the ILorrotecSeverDataTypes wrapper, so renaming it
        /// means renaming that wrapper together with it.
        /// </summary>
        public static List<Int64> LorrotecSeverDataTypes { get; set; }
        public static List<Int64> ServiceDataTypes { get; set; }
        public static List<Int64> ShippingListDataTypes { get; set; }
        public static List<Int64> SimCardDataTypes { get; set; }
        public static List<Int64> FaultCodeDataTypes { get; set; }
        public static List<Int64> LanguageDataTypes { get; set; }
        public static List<Int64> ViewDataTypes { get; set; }
        public static List<Int64> ViewColumnDataTypes { get; set; }
        public static List<Int64> ModuleDataTypes { get; set; }
        /// <summary>
        /// Each list holds Int64 data-type ids for one kind of object; nothing here sorts them or
        /// checks them for duplicates.
        /// </summary>
        public static List<Int64> ProfileDataTypes { get; set; }

        /// <summary>
        /// Each I-prefixed property forwards to the static list of the same base name. The getter
        /// hands out the shared List object itself, so Add or Remove on the returned list changes
        /// what every instance sees, not just a copy.
        /// </summary>
        public virtual List<Int64> IArticleDataTypes { get { return ArticleDataTypes; } set { ArticleDataTypes = value; } }
        public virtual List<Int64> IIssueDataTypes { get { return IssueDataTypes; } set { IssueDataTypes = value; } }
        /// <summary>
        /// Setting this through any instance swaps the static DeviceDataTypes for all instances at
        /// once; reading it back from another instance returns the same new reference.
        /// </summary>
        public virtual List<Int64> IDeviceDataTypes { get { return DeviceDataTypes; } set { DeviceDataTypes = value; } }
        public virtual List<Int64> IMeterDataTypes { get { return MeterDataTypes; } set { MeterDataTypes = value; } }
        public virtual List<Int64> IMeterTypeDataTypes { get { return MeterTypeDataTypes; } set { MeterTypeDataTypes = value; } }
        public virtual List<Int64> ILocationDataTypes { get { return LocationDataTypes; } set { LocationDataTypes = value; } }
        public virtual List<Int64> ITaskDataTypes { get { return TaskDataTypes; } set { TaskDataTypes = value; } }
        public virtual List<Int64> IRouteDataTypes { get { return RouteDataTypes; } set { RouteDataTypes = value; } }
        public virtual List<Int64> IRoutePointDataTypes { get { return RoutePointDataTypes; } set { RoutePointDataTypes = value; } }
        public virtual List<Int64> IOperatorDataTypes { get { return OperatorDataTypes; } set { OperatorDataTypes = value; } }
        public virtual List<Int64> IDistributorDataTypes { get { return DistributorDataTypes; } set { DistributorDataTypes = value; } }
        public virtual List<Int64> ISystemDataTypes { get { return SystemDataTypes; } set { SystemDataTypes = value; } }
        public virtual List<Int64> IPackageDataTypes { get { return PackageDataTypes; } set { PackageDataTypes = value; } }
        public virtual List<Int64> IDepositoryElementDataTypes { get { return DepositoryElementDataTypes; } set { DepositoryElementDataTypes = value; } }
        public virtual List<Int64> IReportDataTypes { get { return ReportDataTypes; } set { ReportDataTypes = value; } }
        /// <summary>
        /// Consumer and consumer-type ids are separate static lists, so assigning one leaves the
        /// other as it was.
        /// </summary>
        public virtual List<Int64> IConsumerDataTypes { get { return ConsumerDataTypes; } set { ConsumerDataTypes = value; } }
        public virtual List<Int64> IConsumerTypeDataTypes { get { return ConsumerTypeDataTypes; } set { ConsumerTypeDataTypes = value; } }
        public virtual List<Int64> ITariffDataTypes { get { return TariffDataTypes; } set { TariffDataTypes = value; } }
        public virtual List<Int64> IRefuelDataTypes { get { return RefuelDataTypes; } set { RefuelDataTypes = value; } }
        public virtual List<Int64> IDeviceDriverDataTypes { get { return DeviceDriverDataTypes; } set { DeviceDriverDataTypes = value; } }
        public virtual List<Int64> ITransmissionDriverDataTypes { get { return TransmissionDriverDataTypes; } set { TransmissionDriverDataTypes = value; } }
        public virtual List<Int64> IContractDataTypes { get { return ContractDataTypes; } set { ContractDataTypes = value; } }
        public virtual List<Int64> IServicePackageDataTypes { get { return ServicePackageDataTypes; } set { ServicePackageDataTypes = value; } }
        public virtual List<Int64> IDiagnosticActionDataTypes { get { return DiagnosticActionDataTypes; } set { DiagnosticActionDataTypes = value; } }
        public virtual List<Int64> IDeviceInServiceListDataTypes { get { return DeviceInServiceListDataTypes; } set { DeviceInServiceListDataTypes = value; } }
        public virtual List<Int64> IDeviceOrderNumberDataTypes { get { return DeviceOrderNumberDataTypes; } set { DeviceOrderNumberDataTypes = value; } }
        public virtual List<Int64> IDeviceDetailsDataTypes { get { return DeviceDetailsDataTypes; } set { DeviceDetailsDataTypes = value; } }
        public virtual List<Int64> IMessageDataTypes { get { return MessageDataTypes; } set { MessageDataTypes = value; } }
        public virtual List<Int64> IServiceListDataTypes { get { return ServiceListDataTypes; } set { ServiceListDataTypes = value; } }
        /// <summary>
        /// The property name is kept in the same form as the static LorrotecSeverDataTypes it
        /// forwards to, so both spellings must change together.
        /// </summary>
        public virtual List<Int64> ILorrotecSeverDataTypes { get { return LorrotecSeverDataTypes; } set { LorrotecSeverDataTypes = value; } }
        /// <summary>
        /// The remaining wrappers follow the same forwarding pattern, each paired with exactly one
        /// static list of the same base name.
        /// </summary>
        public virtual List<Int64> IServiceDataTypes { get { return ServiceDataTypes; } set { ServiceDataTypes = value; } }
        public virtual List<Int64> ISimCardDataTypes { get { return SimCardDataTypes; } set { SimCardDataTypes = value; } }
        public virtual List<Int64> IShippingListDataTypes { get { return ShippingListDataTypes; } set { ShippingListDataTypes = value; } }
        public virtual List<Int64> IFaultCodeDataTypes { get { return FaultCodeDataTypes; } set { FaultCodeDataTypes = value; } }
        public virtual List<Int64> ILanguageDataTypes { get { return LanguageDataTypes; } set { LanguageDataTypes = value; } }
        public virtual List<Int64> IViewDataTypes { get { return ViewDataTypes; } set { ViewDataTypes = value; } }
        public virtual List<Int64> IViewColumnDataTypes { get { return ViewColumnDataTypes; } set { ViewColumnDataTypes = value; } }
        public virtual List<Int64> IModuleDataTypes { get { return ModuleDataTypes; } set { ModuleDataTypes = value; } }
        /// <summary>
        /// Last of the wrappers; a new data-type group needs both a static list above and a wrapper
        /// like this one.
        /// </summary>
        public virtual List<Int64> IProfileDataTypes { get { return ProfileDataTypes; } set { ProfileDataTypes = value; } }

        /// <summary>
        /// Calls GetDistributor with the fixed id 1 on every read, with no caching in this
        /// property, so the result is whatever GetDistributor returns for that id at the time of
        /// the call.
        /// </summary>
        public virtual OpDistributor SystemOwner { get { return GetDistributor(1); } }

        /// <summary>
        /// Only this class or a derived one can change it, and it stays false, the default for
        /// Boolean, until one of them sets it.
        /// </summary>
        public virtual Boolean LoadOptionsEnabled { get; protected set; }

        /// <summary>
        /// Reads and writes the longTimeOut field directly, with no range check, so zero or
        /// negative values are stored as given.
        /// </summary>
        public virtual Int32 LongTimeout
        {
            get
            {
                return longTimeOut;
            }
            set
            {
                longTimeOut = value;
            }
        }

        #endregion

        #region Methods

        public DateTime? ConvertUtcTimeToTimeZone(DateTime? dateTime)
        {
            throw new NotImplementedException("ConvertUtcTimeToTimeZone");
        }

        public DateTime ConvertUtcTimeToTimeZone(DateTime dateTime)
        {
            throw new NotImplementedException("ConvertUtcTimeToTimeZone");
        }

        public DateTime? ConvertTimeZoneToUtcTime(DateTime? dateTime)
        {
            throw new NotImplementedException("ConvertTimeZoneToUtcTime");
        }

        public DateTime ConvertTimeZoneToUtcTime(DateTime dateTime)
        {
            throw new NotImplementedException("ConvertTimeZoneToUtcTime");
        }

        public void Close()
        {
            throw new NotImplementedException("Close");
        }

        #endregion

        #region Utils

        /// <summary>
        /// Empties the data-type-in-group cache first and then the data-type cache, and finally
        /// gives DataTypeGroup a new empty list.
        /// </summary>
        public void ClearCache()
        {
            this.ClearDataTypeInGroupCache();
            this.ClearDataTypeCache();

            // A new list is assigned rather than the old one being cleared, so code still holding
            // the previous list keeps its old groups, and only later reads of DataTypeGroup see
            // the empty one.
            DataTypeGroup = new List<OpDataTypeGroup>();
        }

        public bool InitializeDBCollector(string Binding, string Endpoint, Module Module, string Login, string Password, string UserCulture, int[] DistributorFilter)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Filter

        /// <summary>
        /// Only IdView, IdViewColumn, IdViewColumnSource, IdViewColumnType and customDataTypes
        /// shape the result; the other arguments are accepted but play no part in this query. The
        /// whole table is read and converted first, and filtering follows, so the cost grows with
        /// table size regardless of how narrow the filter is.
        /// </summary>
        public List<OpViewColumn> GetViewColumnFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, int[] IdViewColumn = null, int[] IdView = null, long[] IdDataType = null, string Name = null, string Table = null, bool? PrimaryKey = null, long[] Size = null, int[] IdViewColumnSource = null, int[] IdViewColumnType = null, bool? Key = null, int[] IdKeyViewColumn = null, long? topCount = null, string customWhereClause = null, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Logged before any database access, so the entry appears even when the table is
            // empty.
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            // Gets a query over the local VIEW_COLUMN table; no rows are fetched yet, and the
            // Count call below runs the first query against the database.
            var viewColumns = SQLiteClient.Database.Table<Services.Common.Utils.SQLiteDB.VIEW_COLUMN>();
            // A missing or empty table ends the call here with a new empty list, so callers never
            // receive null and need no null check.
            if (viewColumns == null || viewColumns.Count() == 0)
                return new List<OpViewColumn>();
            // Runs a second query and copies every row into an array typed as DB_VIEW_COLUMN,
            // which the converter on the next line takes as input.
            var tmpViewColumns = viewColumns.Select(q => q).ToArray<DB_VIEW_COLUMN>();
            // Converts every row to OpViewColumn through this provider, passing customDataTypes so
            // the converter can use those data-type ids.
            var res = OpViewColumn.ConvertList(tmpViewColumns, this, true, false, customDataTypes);
            // For each id array, null means no restriction on that field, and a non-null array
            // keeps only rows whose value is in it, so an empty array matches nothing. The four
            // tests are joined with AND. Example: IdView = {3} and IdViewColumnType = {1, 2}, with
            // the other two null, keeps only columns of view 3 whose type is 1 or 2.
            res = res.Where(q =>
                  (IdView != null ? IdView.Contains(q.IdView) : true) &&
                  (IdViewColumn != null ? IdViewColumn.Contains(q.IdViewColumn) : true) &&
                  (IdViewColumnSource != null ? IdViewColumnSource.Contains(q.IdViewColumnSource) : true) &&
                  (IdViewColumnType != null ? IdViewColumnType.Contains(q.IdViewColumnType) : true)
                  ).ToList();
            // An empty result after filtering also ends with a new empty list, so the count below
            // is logged only when at least one column matched.
            if (res == null || res.Count() == 0)
                return new List<OpViewColumn>();
            // Records how many columns passed the filter, which is the size of the returned list.
            MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, MobileLogger.Params(res.Count()));
            return res;
        }

        /// <summary>
        /// Returns a new empty list for every call whatever the arguments, so callers can iterate
        /// the result without a null check but never get any column data from this provider.
        /// </summary>
        public List<OpViewColumnData> GetViewColumnDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int64[] IdViewColumnData = null, int[] IdViewColumn = null, Int64[] IdDataType = null, int[] IndexNbr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            return new List<OpViewColumnData>();
        }
        public List<OpViewColumnSource> GetViewColumnSourceFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdViewColumnSource = null, string Name = null, Int64[] IdDescr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public List<OpViewColumnType> GetViewColumnTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdViewColumnType = null, string Name = null, Int64[] IdDescr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpWarrantyContract> GetWarrantyContractFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDeviceOrderNumber = null, int[] IdComponent = null, int[] IdContract = null, int[] WarrantyTime = null, int[] IdWarrantyStartDateCalculationMethod = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpWmbusTransmissionType> GetWmbusTransmissionTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int64[] IdWmbusTransmissionType = null, string Name = null, Int64[] IdDescr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpWork> GetWorkFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int64[] IdWork = null, Int64[] IdWorkType = null, int[] IdWorkStatus = null, Int64[] IdWorkData = null, Int64[] IdWorkParent = null, int[] IdModule = null, int[] IdOperator = null, TypeDateTimeCode CreationDate = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpWorkHistory> GetWorkHistoryFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int64[] IdWorkHistory = null, Int64[] IdWork = null, int[] IdWorkStatus = null, TypeDateTimeCode StartTime = null, TypeDateTimeCode EndTime = null, Int64[] IdDescr = null, int[] IdModule = null, string Assembly = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false)
        {
            throw new NotImplementedException();
        }
        public List<OpWorkHistoryData> GetWorkHistoryDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int64[] IdWorkHistoryData = null, Int64[] IdWorkHistory = null, int[] ArgNbr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpWorkStatus> GetWorkStatusFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdWorkStatus = null, string Name = null, Int64[] IdDescr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public List<OpWorkType> GetWorkTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdWorkType = null, string Name = null, string PluginName = null, Int64[] IdDescr = null, int[] IdWorkTypeClass = null, Int64[] IdWorkData = null, bool? IsActive = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.Serializable, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpWorkOrderJalberio> GetWorkOrderJalberioFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdWorkOrderJalberio = null, String Wonum = null, TypeDateTimeCode Sentdatetime = null, String Wodesc = null, String Ivrcode = null, String Subcasdesc = null, String Problemdesc = null, int[] Priority = null, String Typedesc = null, String Statusdesc = null, TypeDateTimeCode Reportdatetime = null, TypeDateTimeCode Rfdatetime = null, String Ponumber = null, String Supplierid = null, String Suppliername = null, String Siteid = null, String Sitename = null, String Sitephone = null, String Equipid = null, String Equipdesc = null, String Downtime = null, String Lumpsum = null, String Disclaimertext = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpActorInGroup> GetActorInGroupFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdActor = null, int[] IdActorGroup = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpActionHistoryData> GetActionHistoryDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int64[] IdActionHistoryData = null, int[] ArgNbr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpWorkData> GetWorkDataFilter(bool loadNavigationProperties = true, Int64[] IdWorkData = null, Int64[] IdDataType = null, int[] IndexNbr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpSupplierData> GetSupplierDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, Int64[] IdSupplierData = null, int[] IdSupplier = null, Int64[] IdDataType = null, int[] IndexNbr = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpSupplier> GetSupplierFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdSupplier = null, string Name = null, String SupplierCode = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.Serializable, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
        public virtual List<OpSupplier> GetSupplierFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, bool loadCustomData = true, int[] IdSupplier = null, string Name = null, String SupplierCode = null, Int64? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.Serializable, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }

        #endregion

    }

}
