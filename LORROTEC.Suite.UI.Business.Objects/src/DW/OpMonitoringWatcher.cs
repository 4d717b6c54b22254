/*
 * Wraps a DB_MONITORING_WATCHER row as a business object that also holds its
 * OpMonitoringWatcherType and a DataList of OpMonitoringWatcherData entries. ConvertList wraps raw
 * rows, then LoadNavigationProperties attaches watcher types fetched in one batched provider call.
 * The MonitoringWatcherType setter keeps ID_MONITORING_WATCHER_TYPE in step with the attached
 * object. IdObject exposes the id as an object and converts writes with Convert.ToInt32, so null
 * becomes 0 and an out-of-range number throws. Equality, hashing and ordering depend only on
 * IdMonitoringWatcher.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.DW;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    #region DB_MONITORING_WATCHER

    /// <summary>
    /// Of the members declared in this class, DataContractSerializer writes the DataMember ones:
    /// the cached type, DataList and OpState. CustomFormatString is left out.
    /// </summary>
    [Serializable]
    [DataContract()]
    public class OpMonitoringWatcher
        : DB_MONITORING_WATCHER, IComparable, IEquatable<OpMonitoringWatcher>
        , IOpChangeState, IOpObject<OpMonitoringWatcherData>
    {
        #region Members

        /// <summary>
        /// Cached watcher type, set only through the MonitoringWatcherType setter.
        /// </summary>
        [DataMember] private OpMonitoringWatcherType _MonitoringWatcherType;

        #endregion Members

        #region Properties

        /// <summary>
        /// Writing these ids does not update or clear the cached type object, so the two can differ
        /// until references are reloaded.
        /// </summary>
        public int IdMonitoringWatcher { get { return this.ID_MONITORING_WATCHER; } set { this.ID_MONITORING_WATCHER = value; } }
        public int IdMonitoringWatcherType { get { return this.ID_MONITORING_WATCHER_TYPE; } set { this.ID_MONITORING_WATCHER_TYPE = value; } }
        public bool IsActive { get { return this.IS_ACTIVE; } set { this.IS_ACTIVE = value; } }
        public OpMonitoringWatcherType MonitoringWatcherType
        {
            get { return this._MonitoringWatcherType; }
            set
            {
                this._MonitoringWatcherType = value;
                // Keeps the foreign key matched to the object; assigning null sets it to 0.
                this.ID_MONITORING_WATCHER_TYPE = value == null ? 0 : value.ID_MONITORING_WATCHER_TYPE;
            }
        }

        #endregion Properties

        #region Custom Configuration

        /// <summary>
        /// IMPORTANT!!!
        /// set Field to ID property
        /// </summary>
        public object IdObject { get { return this.IdMonitoringWatcher; } set { this.IdMonitoringWatcher = Convert.ToInt32(value); } }

        /// <summary>
        /// Neither constructor assigns DataList, so it stays null until a caller sets it.
        /// </summary>
        [DataMember]
        public OpDataList<OpMonitoringWatcherData> DataList { get; set; }

        /// <summary>
        /// No member of this class reads it.
        /// </summary>
        public String CustomFormatString { get; set; }

        /// <summary>
        /// Change-tracking state; no method in this class sets or reads it.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Custom Configuration

        #region Constructors

        public OpMonitoringWatcher() { }
        /// <summary>
        /// The base constructor copies the row's columns, and the type object stays null until
        /// references are loaded.
        /// </summary>
        public OpMonitoringWatcher(DB_MONITORING_WATCHER clone)
            : base(clone) { }

        #endregion Constructors

        #region Generic

        public override string ToString()
        {
            // CompareTo sorts by this text, so the id's string form decides the order.
            return "MonitoringWatcher [" + IdMonitoringWatcher.ToString() + "]";
        }

        #endregion Generic

        #region Convert

        /// <summary>
        /// Convert list of objects from DB_ objects to OP_ objects, iterate each property and create well defined navigation properties
        /// If loadNavigationProperties is set, the ConvertList a List of Ids to method to GET sub - list of navigation properties for each id
        /// </summary>
        public static List<OpMonitoringWatcher> ConvertList(DB_MONITORING_WATCHER[] db_objects, IDataProvider dataProvider
            )
        {            
            // Every argument is written out because, with only two arguments, overload resolution
            // would choose this method again and recurse.
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// Convert list of objects from DB_MONITORING_WATCHER to OP_MONITORING_WATCHER, iterate each property and create well defined navigation properties
        /// If loadNavigationProperties is set, the ConvertList a List of Ids to method to GET sub - list of navigation properties for each id
        /// </summary>
        public static List<OpMonitoringWatcher> ConvertList(DB_MONITORING_WATCHER[] db_objects, IDataProvider dataProvider
            , bool loadNavigationProperties = true, bool loadCustomData = true
            , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here. An empty one returns an empty list without any provider
            // call.
            List<OpMonitoringWatcher> ret = new List<OpMonitoringWatcher>(db_objects.Length);
            // Each row is wrapped through the copying constructor, and the input order is kept.
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpMonitoringWatcher(db_object)); });

            // Load Navigation Properties
            if (loadNavigationProperties) { LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout); }
            // Load Custom Data
            if (loadCustomData) { LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout); }

            return ret;
        }

        /// <summary>
        /// Makes one batched provider call for the list's distinct type ids, then keys the results
        /// with ToDictionary, which throws on a duplicate id. Three watchers with types 1, 1 and 2
        /// lead to a single request for 1 and 2.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpMonitoringWatcher> list, IDataProvider dataProvider
            , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list returns before any provider call.
            if (list == null || list.Count <= 0)
                return;

            // MonitoringWatcherType
            var list_MonitoringWatcherType = dataProvider.
                GetMonitoringWatcherTypeDW(list.Select(l => l.ID_MONITORING_WATCHER_TYPE).Distinct().ToArray()
                    , false
                    , autoTransaction, transactionLevel, commandTimeout
                    ).ToDictionary(l => l.ID_MONITORING_WATCHER_TYPE);
            


            // convert to Objects
            foreach (OpMonitoringWatcher obj in list)
            {
                // The lookup result goes straight to the setter, so a null result also resets this
                // watcher's type id to 0.
                obj.MonitoringWatcherType = list_MonitoringWatcherType.TryGetValue(obj.ID_MONITORING_WATCHER_TYPE);
            }
        }

        /// <summary>
        /// The body is empty, so the loadCustomData flag has no effect for this type.
        /// </summary>
        private static void LoadCustomData(ref List<OpMonitoringWatcher> list, IDataProvider dataProvider
            , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion Convert

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringWatcher)
            {
                // The comparison is culture-aware on text, not numeric. "MonitoringWatcher [100]"
                // sorts before "MonitoringWatcher [20]" because '1' comes before '2'.
                return this.ToString() == null ? 0 : this.ToString().CompareTo(((OpMonitoringWatcher)obj).ToString());
            }
            else
            {
                // Objects of another type, and null, compare as equal.
                return 0;
            }
        }

        #endregion IComparable

        #region IEquatable

        public bool Equals(OpMonitoringWatcher other)
        {
            // The overloaded == only checks references when other is null, so this check does not
            // recurse.
            if (other == null) { return false; }
            // Only the id matters, so two new watchers that both hold id 0 are equal.
            return this.IdMonitoringWatcher.Equals(other.IdMonitoringWatcher);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMonitoringWatcher)
            {
                OpMonitoringWatcher other = (OpMonitoringWatcher)obj;
                return this.IdMonitoringWatcher == other.IdMonitoringWatcher;
            }
            else
            {
                // Non-watcher arguments go to the base class's Equals.
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpMonitoringWatcher left, OpMonitoringWatcher right)
        {
            // Reference checks handle null on either side without calling Equals on null.
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static bool operator !=(OpMonitoringWatcher left, OpMonitoringWatcher right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }
            else
            {
                return !left.Equals(right);
            }
        }

        public override int GetHashCode()
        {
            // Uses the same id as Equals, so equal watchers hash alike. Changing the id while the
            // watcher is used as a key breaks lookups.
            return this.IdMonitoringWatcher.GetHashCode();
        }

        #endregion IEquatable


    }

    #endregion DB_MONITORING_WATCHER
}
