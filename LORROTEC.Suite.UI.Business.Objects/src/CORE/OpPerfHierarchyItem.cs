/*
 * Represents a performance hierarchy item row (DB_PERF_HIERARCHY_ITEM) that points to a server or
 * a distributor, a data type and optionally a parent item id. Each item also carries a list of
 * attached data values in DataList. ConvertList wraps each row, then by default batch-loads the
 * related server, distributor and data type objects. It then loads every data row for the items
 * and groups them onto each item's DataList. ProblemThreshold and WarningThreshold read and write
 * that DataList rather than columns. Equality and hashing use IdPerfHierarchyItem; ordering
 * compares ToString text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    public class OpPerfHierarchyItem : DB_PERF_HIERARCHY_ITEM, IComparable, IEquatable<OpPerfHierarchyItem>, IOpObject<OpPerfHierarchyItemData>
    {
       
public int IdPerfHierarchyItem
{
    get { return ID_PERF_HIERARCHY_ITEM; }
    set { ID_PERF_HIERARCHY_ITEM = value; }
}
    
public int? IdLorrotecServer
{
    get { return ID_LORROTEC_SERVER; }
    set { ID_LORROTEC_SERVER = value; }
}
    
public int? IdDistributor
{
    get { return ID_DISTRIBUTOR; }
    set { ID_DISTRIBUTOR = value; }
}
    
/// <summary>
/// IdPerfHierarchyItemParent is only a key here: no parent object is loaded for it in this class.
/// </summary>
public int? IdPerfHierarchyItemParent
{
    get { return ID_PERF_HIERARCHY_ITEM_PARENT; }
    set { ID_PERF_HIERARCHY_ITEM_PARENT = value; }
}
    
public long IdDataType
{
    get { return ID_DATA_TYPE; }
    set { ID_DATA_TYPE = value; }
}
     
        

        
        /// <summary>
        /// Cached related objects filled by LoadNavigationProperties; each setter below also writes
        /// the matching key column.
        /// </summary>
        private OpLorrotecServer _LorrotecServer = null;
        
        private OpDistributor _Distributor = null;
        
        private OpDataType _DataType = null;
        
        /// <summary>
        /// Assigning null clears ID_LORROTEC_SERVER to null, so a failed lookup unlinks the item
        /// from its server key.
        /// </summary>
        public OpLorrotecServer LorrotecServer
        {
            get { return _LorrotecServer; }
            set
            {
                _LorrotecServer = value;
                ID_LORROTEC_SERVER = (value == null) ? (int?)null : value.ID_LORROTEC_SERVER;                
            }
        }
        public OpDistributor Distributor
        {
            get { return _Distributor; }
            set
            {
                // Null clears ID_DISTRIBUTOR to null, the same way LorrotecServer treats its key.
                _Distributor = value;
                ID_DISTRIBUTOR = (value == null) ? (int?)null : value.ID_DISTRIBUTOR;                
            }
        }
        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                // ID_DATA_TYPE is not nullable, so assigning null sets it to 0 rather than null.
                _DataType = value;
                ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE;                
            }
        }        

        
        /// <summary>
        /// The value lives in DataList under a fixed data-type key rather than in a column. It is
        /// present only once LoadCustomData has loaded that key, which ConvertList does by loading
        /// all types, or after an earlier set. The setter passes the value, including null, to
        /// DataList.SetValue.
        /// </summary>
        public int? ProblemThreshold
        {
            get { return DataList.TryGetNullableValue<int>(21136L); }
            set { DataList.SetValue(21136L, value); }
        }
        /// <summary>
        /// Uses the same mechanism as ProblemThreshold, under its own data-type key.
        /// </summary>
        public int? WarningThreshold
        {
            get { return DataList.TryGetNullableValue<int>(21137L); }
            set { DataList.SetValue(21137L, value); }
        }

        /// <summary>
        /// DataList is created in both constructors so that LoadCustomData and the threshold
        /// properties can use it without a null check.
        /// </summary>
        public OpPerfHierarchyItem()
        {
            DataList = new OpDataList<OpPerfHierarchyItemData>();
        }

        public OpPerfHierarchyItem(DB_PERF_HIERARCHY_ITEM clone)
            : base(clone)
        {
            DataList = new OpDataList<OpPerfHierarchyItemData>();
        }
        /// <summary>
        /// Builds "[scheme][dataType]", using the loaded object's text where available and the raw
        /// id otherwise. The scheme prefers the server over the distributor and is empty when
        /// neither id is set. For example, unloaded server 7 with unloaded data type 42 gives
        /// "[7][42]", and an item with neither key gives "[][42]".
        /// </summary>
        public override string ToString()
        {
            string dt = this.DataType != null ? this.DataType.ToString() : this.IdDataType.ToString();
            string scheme = "";
            if (IdLorrotecServer.HasValue)
            {
                scheme = LorrotecServer != null ? LorrotecServer.ToString() : IdLorrotecServer.ToString();
            }
            else if(IdDistributor.HasValue)
            {
                scheme = Distributor != null? Distributor.ToString() : IdDistributor.ToString();
            }

            return $"[{scheme}][{dt}]";
        }
        #region Conversion methods to/from DB class

        /// <summary>
        /// Shorthand for the full overload with both loading steps on, no automatic transaction,
        /// read-uncommitted isolation and timeout 0.
        /// </summary>
        public static List<OpPerfHierarchyItem> ConvertList(DB_PERF_HIERARCHY_ITEM[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        /// <summary>
        /// db_objects must not be null. Custom data is loaded with customDataTypes set to null, so
        /// every data type is fetched for each item.
        /// </summary>
        public static List<OpPerfHierarchyItem> ConvertList(DB_PERF_HIERARCHY_ITEM[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpPerfHierarchyItem> ret = new List<OpPerfHierarchyItem>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpPerfHierarchyItem(db_object)));
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData) LoadCustomData(ref ret, dataProvider, null, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }
        #endregion

        #region Navigation properties methods                
        /// <summary>
        /// A null or empty list returns at once. Nullable keys are filtered out and ids
        /// de-duplicated before each of the three provider calls, so each related type costs one
        /// query however many items share it.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpPerfHierarchyItem> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {   
            if (list != null && list.Count > 0)
            {     

            Dictionary<int, OpLorrotecServer> LorrotecServer = dataProvider.GetLorrotecServer(list.Where(l => l.ID_LORROTEC_SERVER != null).Select(l => (int)l.ID_LORROTEC_SERVER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_LORROTEC_SERVER);
            Dictionary<int, OpDistributor> Distributor = dataProvider.GetDistributor(list.Where(l => l.ID_DISTRIBUTOR != null).Select(l => (int)l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);
            Dictionary<long, OpDataType> DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
            foreach (OpPerfHierarchyItem l in list)
                {
                    // Null server or distributor keys skip the assignment. A non-null key whose
                    // lookup yields null is cleared through its setter. DataType is assigned
                    // unconditionally, so a null lookup resets its key to 0.
                    if (l.ID_LORROTEC_SERVER!=null) l.LorrotecServer = LorrotecServer.TryGetValue((int)l.ID_LORROTEC_SERVER);
                    if (l.ID_DISTRIBUTOR!=null) l.Distributor = Distributor.TryGetValue((int)l.ID_DISTRIBUTOR);
                    l.DataType = DataType.TryGetValue(l.ID_DATA_TYPE);
                }

            }
        }
        #endregion

        #region Custom data methods

        /// <summary>
        /// A null or empty list returns at once. A null or empty customDataTypes fetches every data
        /// row for the listed items; otherwise only those data types are requested. The rows are
        /// grouped by item id, e.g. rows for items 1, 1 and 3 form two groups.
        /// </summary>
        public static void LoadCustomData(ref List<OpPerfHierarchyItem> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {   
                List<int> listIds = list.Select(p => p.IdPerfHierarchyItem).ToList();
                Dictionary<int, List<OpPerfHierarchyItemData>> dataList = null;
                if (customDataTypes != null && customDataTypes.Count > 0)
                    dataList = dataProvider.GetPerfHierarchyItemDataFilter(true, false, null, listIds.ToArray(), customDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout).GroupBy(x => x.ID_PERF_HIERARCHY_ITEM).ToDictionary(x => x.Key, x => x.ToList());
                else
                    dataList = dataProvider.GetPerfHierarchyItemDataFilter(true, false, null, listIds.ToArray(), null, null, null, null, autoTransaction, transactionLevel, commandTimeout).GroupBy(x => x.ID_PERF_HIERARCHY_ITEM).ToDictionary(x => x.Key, x => x.ToList());

                // Items without a group keep their DataList unchanged; each group is handed to the
                // matching item's DataList through AddRange.
                if (dataList != null && dataList.Count > 0)
                {
                    foreach (OpPerfHierarchyItem p in list)
                    {
                        if (dataList.ContainsKey(p.IdPerfHierarchyItem))
                        {
                            p.DataList.AddRange(dataList[p.IdPerfHierarchyItem]);
                        }
                    }
                }

            }
        }
        #endregion

        #region IComparable & IEquatable

        /// <summary>
        /// Compares the "[scheme][dataType]" text character by character, so ordering depends on
        /// whether related objects were loaded, since ids and names give different text.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpPerfHierarchyItem)
            {
                if (ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpPerfHierarchyItem).ToString());
                }
                else
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// Equality uses the id only, ignoring server, distributor, data type and DataList
        /// contents.
        /// </summary>
        public bool Equals(OpPerfHierarchyItem other)
        {
            if (other == null) return false;

            return (IdPerfHierarchyItem.Equals(other.IdPerfHierarchyItem));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpPerfHierarchyItem)
                return IdPerfHierarchyItem == (obj as OpPerfHierarchyItem).IdPerfHierarchyItem;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Casting to object keeps the null checks from recursing into this operator; two nulls are
        /// equal.
        /// </summary>
        public static bool operator ==(OpPerfHierarchyItem left, OpPerfHierarchyItem right)
        {
            if ((object)left == null)
                return (object)right == null;
            else
                return left.Equals(right);
        }

        public static bool operator !=(OpPerfHierarchyItem left, OpPerfHierarchyItem right)
        {
            if ((object)left == null)
                return (object)right != null;
            else
                return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal items share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return IdPerfHierarchyItem.GetHashCode();
        }
        #endregion

        #region IOpObject implementation

        /// <summary>
        /// Exposes the int id as object for IOpObject callers. The setter uses Convert.ToInt32, so
        /// a null value sets the id to 0 and a non-numeric string throws a FormatException.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object IdObject
        {
            get { return this.IdPerfHierarchyItem; }
            set { this.IdPerfHierarchyItem = Convert.ToInt32(value); }
        }

        [DataMember]
        public OpDataList<OpPerfHierarchyItemData> DataList { get; set; }

        public string CustomFormatString { get; set; }

        #endregion

    }
}
