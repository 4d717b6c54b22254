/*
 * Stores depository elements in the local SQLite database through SQLiteClient.Database, and
 * answers device lookups by sending every Int64-based GetDevice overload into one nine-argument
 * array overload. Saving runs two steps in order: a MIN query over the stored ids, then an insert.
 * The query step sets a local id for a new row before it is written. For each entity the partial
 * class also exposes a full-cache flag, a cache-enabled flag and a list property, all plain
 * auto-properties.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Utils;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Business.Objects;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        public virtual List<OpDepositoryElement> GetAllDepositoryElement()
        {
            throw new NotImplementedException();
        }

        public virtual OpDepositoryElement GetDepositoryElement(int Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDepositoryElement> GetDepositoryElement(int[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDepositoryElement GetDepositoryElement(int Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDepositoryElement> GetDepositoryElement(int[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Converts the business object into its SQLite row, gives a new row a local id, clears its
        /// package link and inserts it. The result is what sqlite-net's Insert returns, which is
        /// the count of rows added. So 1 means stored, and 0 means a SQLiteException came from the
        /// MIN query or the insert. It is not the id of the new row.
        /// </summary>
        public virtual int SaveDepositoryElement(OpDepositoryElement toBeSaved)
        {
            try
            {
                // The row is built in two steps, first into the DB_DEPOSITORY_ELEMENT shape and
                // then into the SQLiteDB table type. The id and package changes below are made on
                // s, the object that is actually inserted.
                var s = new SQLiteDB.DEPOSITORY_ELEMENT(new DB_DEPOSITORY_ELEMENT(toBeSaved));
               
                // An id of 0 marks a row with no id yet. Any other id, positive or negative, is
                // inserted as given.
                if( s.ID_DEPOSITORY_ELEMENT==0)
                {
                    // The MIN is aliased to the column name so that sqlite-net maps it into the
                    // ID_DEPOSITORY_ELEMENT property of a row object. An aggregate without GROUP
                    // BY returns one row even when the table is empty. Its NULL then reaches the
                    // property, and if it arrives as 0 the else branch below still produces -1.
                    var existing = SQLiteClient.Database.Query<SQLiteDB.DEPOSITORY_ELEMENT>("Select MIN(ID_DEPOSITORY_ELEMENT) AS ID_DEPOSITORY_ELEMENT FROM DEPOSITORY_ELEMENT");
                    // Both null and an empty list are guarded before the first element is read.
                    // FirstOrDefault on an empty list returns null, and reading its id would then
                    // throw.
                    if (existing != null && existing.Count > 0)
                    {
                        // A positive minimum means no zero or negative ids are stored yet, so
                        // numbering starts at -1. Example: stored ids 5 and 12 give MIN 5, and the
                        // new row gets -1.
                        if (existing.FirstOrDefault().ID_DEPOSITORY_ELEMENT > 0)
                        {
                            s.ID_DEPOSITORY_ELEMENT = -1;
                        }
                        else
                        {
                            // Otherwise the new id goes one below the current minimum, so local
                            // ids count down and stay below every stored id. Example: stored ids
                            // -3, -1 and 8 give MIN -3, and the new row gets -4. A minimum of
                            // exactly 0 gives -1.
                            s.ID_DEPOSITORY_ELEMENT = existing.FirstOrDefault().ID_DEPOSITORY_ELEMENT - 1;
                        }
                    }
                    else
                    {
                        // With no result row at all, the first local id, -1, is used, the same as
                        // for a table holding only positive ids.
                        s.ID_DEPOSITORY_ELEMENT = -1;
                    }
                }
                // The package reference is cleared before every insert, whatever value the
                // converted object carried.
                s.ID_PACKAGE = null;
                // Insert writes s as a new row, and its row count goes straight back to the
                // caller.
                return SQLiteClient.Database.Insert(s);
            }
            catch (SQLiteException)
            {
                // Only SQLiteException is caught. Other exceptions, such as one raised while
                // converting toBeSaved, reach the caller unchanged.
                return 0;
            }
        }

        public virtual void DeleteDepositoryElement(OpDepositoryElement toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDepositoryElementCache()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each entity below gets the same trio: a virtual full-cache flag, a cache-enabled flag
        /// and a virtual list. The cache-enabled flags are not virtual, so a subclass can hide them
        /// with new but cannot override them. A call through a base-class reference always reaches
        /// the storage declared here.
        /// </summary>
        public virtual bool DepositoryElementDataIsFullCache { get; set; }
        public bool DepositoryElementDataCacheEnabled { get; set; }
        public virtual List<OpDepositoryElementData> DepositoryElementData { get; set; }

        public virtual List<OpDepositoryElementData> GetAllDepositoryElementData()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Data, device and hierarchy lookups take Int64 ids, while depository elements, depots,
        /// drivers and memory maps take int. Passing an int to an Int64 overload widens implicitly;
        /// the reverse needs an explicit cast.
        /// </summary>
        public virtual OpDepositoryElementData GetDepositoryElementData(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDepositoryElementData> GetDepositoryElementData(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDepositoryElementData GetDepositoryElementData(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDepositoryElementData> GetDepositoryElementData(Int64[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual Int64 SaveDepositoryElementData(OpDepositoryElementData toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDepositoryElementData(OpDepositoryElementData toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDepositoryElementDataCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DepotIsFullCache { get; set; }
        public bool DepotCacheEnabled { get; set; }
        public virtual List<OpDepot> Depot { get; set; }

        public virtual List<OpDepot> GetAllDepot()
        {
            throw new NotImplementedException();
        }

        public virtual OpDepot GetDepot(int Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDepot> GetDepot(int[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDepot GetDepot(int Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDepot> GetDepot(int[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual int SaveDepot(OpDepot toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDepot(OpDepot toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDepotCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceIsFullCache { get; set; }
        public bool DeviceCacheEnabled { get; set; }
        public virtual List<OpDevice> Device { get; set; }

        public virtual List<OpDevice> GetAllDevice()
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDevice> GetAllDevice(bool loadNavigationProperties, bool loadCustomData)
        {
            throw new NotImplementedException();
        }

        public virtual OpDevice GetDevice(Int64 Id)
        {
            // Forwards with queryDatabase false. Since the two-argument overload is virtual, a
            // subclass override of it also changes what this method returns.
            return this.GetDevice(Id, false);
        }

        public virtual List<OpDevice> GetDevice(Int64[] Ids)
        {
            // Passes queryDatabase as false together with the same fixed trailing arguments the
            // single-id overload uses, so single-id and multi-id lookups share one argument set
            // apart from queryDatabase. The array is handed on as given, so null or empty arrays
            // are handled by the nine-argument overload. That overload is reached by a virtual
            // call, so overriding it changes this result too.
            return GetDevice(Ids, false, true, true, false, IsolationLevel.ReadUncommitted, 0, true, false);
        }

        public virtual OpDevice GetDevice(Int64 Id, bool queryDatabase)
        {
            // Wraps the id into a one-element array and keeps only the first device of the result.
            // When nothing is found, FirstOrDefault gives the type's default, which is null for a
            // class, so callers must check it before use. A null list from the array overload
            // would make FirstOrDefault throw ArgumentNullException.
            return this.GetDevice(new Int64[1] { Id }, queryDatabase, true, true, false, IsolationLevel.ReadUncommitted, 0, true, false).FirstOrDefault();
        }

        public virtual void DeleteDevice(OpDevice toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceDetailsIsFullCache { get; set; }
        public bool DeviceDetailsCacheEnabled { get; set; }
        public virtual List<OpDeviceDetails> DeviceDetails { get; set; }
        /// <summary>
        /// DeviceDetailsCustom has its own backing field, separate from DeviceDetails. Assigning
        /// one list leaves the other unchanged.
        /// </summary>
        public virtual List<OpDeviceDetails> DeviceDetailsCustom { get; set; }

        /// <summary>
        /// Optional parameter defaults are compiled into each caller, so changing ReadUncommitted
        /// or the 0 timeout here affects only callers rebuilt afterwards. An override may declare
        /// different defaults, and which set applies depends on the static type of the reference
        /// used for the call.
        /// </summary>
        public virtual List<OpDeviceDetails> GetAllDeviceDetails(bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDetails> GetAllDeviceDetailsCustom(int[] distributorFilter = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDetails GetDeviceDetails(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDetails GetDeviceDetailsCustom(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDetails> GetDeviceDetails(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDetails> GetDeviceDetailsCustom(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDetails GetDeviceDetails(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDetails GetDeviceDetailsCustom(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// queryDatabase has no default while the transaction options do. Callers must always state
        /// whether to query, but may leave the isolation level and timeout implicit.
        /// </summary>
        public virtual List<OpDeviceDetails> GetDeviceDetails(Int64[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDetails> GetDeviceDetailsCustom(Int64[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Of the methods here, this is the only one whose commandTimeout default is 600 rather
        /// than 0. A caller that omits the argument gets a different timeout here than in the other
        /// device detail lookups.
        /// </summary>
        public virtual List<OpDeviceDetails> GetDeviceDetailsByDistributorCustom(int[] IdDistributor, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 600)
        {
            throw new NotImplementedException();
        }

        public virtual Int64 SaveDeviceDetails(OpDeviceDetails toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceDetails(OpDeviceDetails toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceDetailsCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceDistributorHistoryIsFullCache { get; set; }
        public bool DeviceDistributorHistoryCacheEnabled { get; set; }
        public virtual List<OpDeviceDistributorHistory> DeviceDistributorHistory { get; set; }

        public virtual List<OpDeviceDistributorHistory> GetAllDeviceDistributorHistory(bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDistributorHistory GetDeviceDistributorHistory(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDistributorHistory> GetDeviceDistributorHistory(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDistributorHistory GetDeviceDistributorHistory(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The optional transaction parameters follow queryDatabase, so positional calls must keep
        /// that order. Named arguments let a caller set only the timeout.
        /// </summary>
        public virtual List<OpDeviceDistributorHistory> GetDeviceDistributorHistory(Int64[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }

        public virtual Int64 SaveDeviceDistributorHistory(OpDeviceDistributorHistory toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceDistributorHistory(OpDeviceDistributorHistory toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceDistributorHistoryCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceDriverIsFullCache { get; set; }
        public bool DeviceDriverCacheEnabled { get; set; }
        public virtual List<OpDeviceDriver> DeviceDriver { get; set; }

        public virtual List<OpDeviceDriver> GetAllDeviceDriver(bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDriver GetDeviceDriver(int Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDriver> GetDeviceDriver(int[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDriver GetDeviceDriver(int Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a new empty list whatever ids or options are passed, without touching the
        /// database. Callers always get a non-null list with no drivers, and FirstOrDefault on it
        /// yields null.
        /// </summary>
        public virtual List<OpDeviceDriver> GetDeviceDriver(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            return new List<OpDeviceDriver>();
        }

        public virtual int SaveDeviceDriver(OpDeviceDriver toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceDriver(OpDeviceDriver toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceDriverCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceDriverDataIsFullCache { get; set; }
        public bool DeviceDriverDataCacheEnabled { get; set; }
        public virtual List<OpDeviceDriverData> DeviceDriverData { get; set; }

        public virtual List<OpDeviceDriverData> GetAllDeviceDriverData()
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDriverData GetDeviceDriverData(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDriverData> GetDeviceDriverData(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDriverData GetDeviceDriverData(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDriverData> GetDeviceDriverData(Int64[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual Int64 SaveDeviceDriverData(OpDeviceDriverData toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceDriverData(OpDeviceDriverData toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceDriverDataCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceDriverMemoryMapIsFullCache { get; set; }
        public bool DeviceDriverMemoryMapCacheEnabled { get; set; }
        public virtual List<OpDeviceDriverMemoryMap> DeviceDriverMemoryMap { get; set; }

        public virtual List<OpDeviceDriverMemoryMap> GetAllDeviceDriverMemoryMap()
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDriverMemoryMap GetDeviceDriverMemoryMap(int Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDriverMemoryMap> GetDeviceDriverMemoryMap(int[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDriverMemoryMap GetDeviceDriverMemoryMap(int Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDriverMemoryMap> GetDeviceDriverMemoryMap(int[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual int SaveDeviceDriverMemoryMap(OpDeviceDriverMemoryMap toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceDriverMemoryMap(OpDeviceDriverMemoryMap toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceDriverMemoryMapCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceDriverMemoryMapDataIsFullCache { get; set; }
        public bool DeviceDriverMemoryMapDataCacheEnabled { get; set; }
        public virtual List<OpDeviceDriverMemoryMapData> DeviceDriverMemoryMapData { get; set; }

        public virtual List<OpDeviceDriverMemoryMapData> GetAllDeviceDriverMemoryMapData()
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDriverMemoryMapData GetDeviceDriverMemoryMapData(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDriverMemoryMapData> GetDeviceDriverMemoryMapData(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceDriverMemoryMapData GetDeviceDriverMemoryMapData(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceDriverMemoryMapData> GetDeviceDriverMemoryMapData(Int64[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual Int64 SaveDeviceDriverMemoryMapData(OpDeviceDriverMemoryMapData toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceDriverMemoryMapData(OpDeviceDriverMemoryMapData toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceDriverMemoryMapDataCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceHierarchyIsFullCache { get; set; }
        public bool DeviceHierarchyCacheEnabled { get; set; }
        public virtual List<OpDeviceHierarchy> DeviceHierarchy { get; set; }

        public virtual List<OpDeviceHierarchy> GetAllDeviceHierarchy()
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceHierarchy GetDeviceHierarchy(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceHierarchy> GetDeviceHierarchy(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceHierarchy GetDeviceHierarchy(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceHierarchy> GetDeviceHierarchy(Int64[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceHierarchy(OpDeviceHierarchy toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceHierarchyCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceHierarchyGroupIsFullCache { get; set; }
        public bool DeviceHierarchyGroupCacheEnabled { get; set; }
        public virtual List<OpDeviceHierarchyGroup> DeviceHierarchyGroup { get; set; }

        public virtual List<OpDeviceHierarchyGroup> GetAllDeviceHierarchyGroup()
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceHierarchyGroup GetDeviceHierarchyGroup(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceHierarchyGroup> GetDeviceHierarchyGroup(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceHierarchyGroup GetDeviceHierarchyGroup(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceHierarchyGroup> GetDeviceHierarchyGroup(Int64[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual Int64 SaveDeviceHierarchyGroup(OpDeviceHierarchyGroup toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceHierarchyGroup(OpDeviceHierarchyGroup toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceHierarchyGroupCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceHierarchyInGroupIsFullCache { get; set; }
        public bool DeviceHierarchyInGroupCacheEnabled { get; set; }
        public virtual List<OpDeviceHierarchyInGroup> DeviceHierarchyInGroup { get; set; }

        public virtual List<OpDeviceHierarchyInGroup> GetAllDeviceHierarchyInGroup()
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceHierarchyInGroup GetDeviceHierarchyInGroup(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceHierarchyInGroup> GetDeviceHierarchyInGroup(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceHierarchyInGroup GetDeviceHierarchyInGroup(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceHierarchyInGroup> GetDeviceHierarchyInGroup(Int64[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual Int64 SaveDeviceHierarchyInGroup(OpDeviceHierarchyInGroup toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceHierarchyInGroup(OpDeviceHierarchyInGroup toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceHierarchyInGroupCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceHierarchyPatternIsFullCache { get; set; }
        public bool DeviceHierarchyPatternCacheEnabled { get; set; }
        public virtual List<OpDeviceHierarchyPattern> DeviceHierarchyPattern { get; set; }

        public virtual OpDeviceHierarchyPattern GetDeviceHierarchyPattern(Int64 Id)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceHierarchyPattern> GetDeviceHierarchyPattern(Int64[] Ids)
        {
            throw new NotImplementedException();
        }

        public virtual OpDeviceHierarchyPattern GetDeviceHierarchyPattern(Int64 Id, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual List<OpDeviceHierarchyPattern> GetDeviceHierarchyPattern(Int64[] Ids, bool queryDatabase)
        {
            throw new NotImplementedException();
        }

        public virtual Int64 SaveDeviceHierarchyPattern(OpDeviceHierarchyPattern toBeSaved)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteDeviceHierarchyPattern(OpDeviceHierarchyPattern toBeDeleted)
        {
            throw new NotImplementedException();
        }

        public virtual void ClearDeviceHierarchyPatternCache()
        {
            throw new NotImplementedException();
        }

        public virtual bool DeviceOrderNumberIsFullCache { get; set; }
        public bool DeviceOrderNumberCacheEnabled { get; set; }
        public virtual List<OpDeviceOrderNumber> DeviceOrderNumber { get; set; }

        /// <summary>
        /// Every parameter is optional, as in the other GetAll lookups with transaction options. A
        /// bare GetAllDeviceOrderNumber() call binds here with ReadUncommitted and a 0 timeout.
        /// </summary>
        public virtual List<OpDeviceOrderNumber> GetAllDeviceOrderNumber(bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            throw new NotImplementedException();
        }
    }
}
