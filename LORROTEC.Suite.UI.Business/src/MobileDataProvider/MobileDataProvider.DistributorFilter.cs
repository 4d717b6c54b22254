/*
 * Reads distributors, their data rows and location hierarchy entries from the local SQLite
 * database and turns them into business objects. Each of these lookups logs that it reads SQLite,
 * treats a null array or empty string as no filter on that column, and passes the rows with this
 * provider to the matching ConvertList. An empty query result becomes a new empty list, not null.
 * Distributor filters go into the generated SQLite command, distributor data is filtered in memory
 * after conversion, and hierarchy filters run through a Where on the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Business.Objects.Util;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        #region Filter

        /// <summary>
        /// Builds one SQLiteHelper query and adds a condition for each filter supplied. A non-null
        /// but empty IdDistributor or IdDescr array still adds a Contains test, which no row
        /// passes, so the call returns an empty list.
        /// </summary>
        public virtual List<OpDistributor> GetDistributorFilter(
         bool loadNavigationProperties = true,
         bool loadCustomData = true,
         bool mergeIntoCache = false,
         int[] IdDistributor = null,
         string Name = null,
         string City = null,
         string Address = null,
         long[] IdDescr = null,
         long? topCount = null,
         string customWhereClause = null,
         List<long> customDataTypes = null,
         bool autoTransaction = true,
         System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
         int commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite, null);
            var query = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DISTRIBUTOR>(this.SQLiteClient.Database);
            
            if (IdDistributor != null)
            {
                query.AddWhere(q => IdDistributor.Contains(q.ID_DISTRIBUTOR));
            }

            if (!string.IsNullOrEmpty(Name))
            {
                // Name, Address and City match through StringExtensions.Like, not equality; an
                // empty string skips the filter and does not match blank columns.
                query.AddWhere(q => StringExtensions.Like(q.NAME, Name));
            }

            if (!string.IsNullOrEmpty(Address))
            {
                query.AddWhere(q => StringExtensions.Like(q.ADDRESS, Address));
            }

            if (!string.IsNullOrEmpty(City))
            {
                query.AddWhere(q => StringExtensions.Like(q.CITY, City));
            }

            if (IdDescr != null)
            {
                query.AddWhere(q => IdDescr.Contains(q.ID_DESCR.Value));
            }

            if (!string.IsNullOrEmpty(customWhereClause))
            {
                // The raw clause is added as given, alongside any typed conditions added above.
                query.AddCustomWhere(customWhereClause);
            }

            if (topCount != null)
            {
                // The long limit is narrowed to int, so it is meant to stay within int range.
                query.AddTake((int)topCount.Value);
            }

            // Selects all columns so every DISTRIBUTOR field is filled before conversion.
            var result = query.GenerateCommand("*").ExecuteQuery<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DISTRIBUTOR>();

            if (result == null || result.Count == 0)
            {
                return new List<OpDistributor>();
            }

            // Loading flags and transaction settings pass through to ConvertList, which builds the
            // OpDistributor objects with this provider.
            return OpDistributor.ConvertList(list: result.ToArray(), dataProvider: this, loadNavigationProperties: loadNavigationProperties, loadCustomData: loadCustomData, customDataTypes: customDataTypes, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
        }


        /// <summary>
        /// Loads the whole DISTRIBUTOR_DATA table, converts every row, then filters the converted
        /// objects in memory. Count() runs a query before the rows are read, so an empty table
        /// returns at once without conversion.
        /// </summary>
        public virtual List<OpDistributorData> GetDistributorDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDistributorData = null, int[] IdDistributor = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite, null);

            var query = SQLiteClient.Database.Table<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DISTRIBUTOR_DATA>();

            if (query == null || query.Count() == 0)
            {
                return new List<OpDistributorData>();
            }

            // The false argument is passed positionally to ConvertList for all rows before
            // filtering.
            var result = OpDistributorData.ConvertList(query.ToArray(), this, false);

            // Conditions are ANDed and a null array counts as true. For example, IdDistributor {5}
            // with IdDataType {7} keeps only rows whose IdDistributor is 5 and IdDataType is 7.
            result = result.Where(q => (IdDistributorData != null ? IdDistributorData.Contains(q.IdDistributorData) : true)
            && (IdDistributor != null ? IdDistributor.Contains(q.IdDistributor) : true)
            && (IdDataType != null ? IdDataType.Contains(q.IdDataType) : true)
            && (IndexNbr != null ? IndexNbr.Contains(q.Index) : true)).ToList();
            
            if (result == null || result.Count() == 0)
            {
                return new List<OpDistributorData>();
            }

            // The row count is logged only when at least one row remains.
            MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, MobileLogger.Params(result.Count()));

            return result;
        }

        private List<OpLorrotecServer> GetLorrotecServerFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdLorrotecServer = null, string IpAddress = null, string DnsName = null, string WebserviceAddress = null, int[] WebserviceTimeout = null, string Login = null, string Password = null, string StandardDescription = null, bool? IsGood = null, TypeDateTimeCode CreationDate = null, string UtdcSsecUser = null, string UtdcSsecPass = null, string Collation = null, string DbName = null, int[] LorrotecServerVersion = null, bool? IsImrlt = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.Serializable, int commandTimeout = 0, bool loadCustomData = true, List<long> customDataTypes = null)
        {
            return new List<OpLorrotecServer>();
        }

        public virtual List<OpIssue> GetIssueFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdIssue = null, int[] IdActor = null, int[] IdOperatorRegistering = null,
                    int[] IdOperatorPerformer = null, int[] IdIssueType = null, int[] IdIssueStatus = null, int[] IdDistributor = null, TypeDateTimeCode RealizationDate = null, TypeDateTimeCode CreationDate = null,
                     string ShortDescr = null, string LongDescr = null, long[] IdLocation = null, TypeDateTimeCode Deadline = null, int[] IdPriority = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
                     int commandTimeout = 0, bool loadIssueHistory = false)
        {
            return new List<OpIssue>();
        }

        public virtual List<OpLanguage> GetLanguageFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdLanguage = null, string Name = null, string CultureCode = null, int[] CultureLangid = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            return new List<OpLanguage>();
        }

        public virtual List<OpLocationHierarchy> GetLocationHierarchyFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdLocationHierarchy = null, long[] IdLocationHierarchyParent = null, long[] IdLocation = null, string Hierarchy = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite, null);

            // Every condition is true when its filter is null or empty. The parent filter drops
            // rows with no parent whenever IdLocationHierarchyParent is given. Hierarchy is a
            // substring test applied only when the row's HIERARCHY is non-empty, so "12" keeps
            // "/3/12/7" and also keeps rows with an empty HIERARCHY.
            var query = SQLiteClient.Database.Table<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.LOCATION_HIERARCHY>()
            .Where(q => (
                IdLocationHierarchy != null ? IdLocationHierarchy.Contains(q.ID_LOCATION_HIERARCHY) : true)
                && (IdLocationHierarchyParent != null ? (q.ID_LOCATION_HIERARCHY_PARENT.HasValue && IdLocationHierarchyParent.Contains(q.ID_LOCATION_HIERARCHY_PARENT.Value)) : true)
                && (IdLocation != null ? IdLocation.Contains(q.ID_LOCATION) : true)
                && (!string.IsNullOrEmpty(Hierarchy) && !string.IsNullOrEmpty(q.HIERARCHY) ? q.HIERARCHY.Contains(Hierarchy) : true));

            // Count() runs the filtered query once and ToArray below runs it again to fetch the
            // rows.
            if (query == null || query.Count() == 0)
            {
                return new List<OpLocationHierarchy>();
            }

            var result = query.Select(q => q).ToArray();
            // Custom data is always requested because this method has no flag for it; the other
            // settings come from the caller.
            return OpLocationHierarchy.ConvertList(result, this, loadNavigationProperties, loadCustomData: true, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
        }

        #endregion Filter

    }
}
