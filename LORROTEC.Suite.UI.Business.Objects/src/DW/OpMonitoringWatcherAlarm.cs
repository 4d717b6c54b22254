/*
 * Wraps a DB_MONITORING_WATCHER_ALARM row, which refers by id to one watcher and one alarm, as a
 * business object holding both referenced objects and a DataList of OpMonitoringWatcherAlarmData.
 * ConvertList wraps raw rows, then LoadNavigationProperties fetches the watchers and the alarms in
 * one batched provider call each and attaches them by id. The two navigation setters keep
 * ID_MONITORING_WATCHER and ID_MONITORING_ALARM matched to the attached objects. Both constructors
 * give every instance an empty DataList. Equality, hashing and ordering depend only on
 * IdMonitoringWatcherAlarm.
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
    #region DB_MONITORING_WATCHER_ALARM

    /// <summary>
    /// Of the members declared in this class, only DataList is tagged DataMember, so it is the only
    /// one written by DataContractSerializer.
    /// </summary>
    [Serializable]
    [DataContract()]
    public class OpMonitoringWatcherAlarm
        : DB_MONITORING_WATCHER_ALARM, IComparable, IEquatable<OpMonitoringWatcherAlarm>
        , IOpObject<OpMonitoringWatcherAlarmData>
    {
        #region Members

        /// <summary>
        /// Neither cached object is a DataMember, so a DataContractSerializer round trip leaves
        /// both null.
        /// </summary>
        private OpMonitoringWatcher _MonitoringWatcher;
		private OpMonitoringAlarm _MonitoringAlarm;

        #endregion Members

        #region Properties

        /// <summary>
        /// Writing these ids does not touch the cached watcher or alarm, so an id and its object
        /// can disagree until LoadNavigationProperties runs again.
        /// </summary>
        public int IdMonitoringWatcherAlarm { get { return this.ID_MONITORING_WATCHER_ALARM; } set { this.ID_MONITORING_WATCHER_ALARM = value; } }
        public int IdMonitoringWatcher { get { return this.ID_MONITORING_WATCHER; } set { this.ID_MONITORING_WATCHER = value; } }
        public int IdMonitoringAlarm { get { return this.ID_MONITORING_ALARM; } set { this.ID_MONITORING_ALARM = value; } }
        public bool IsActive { get { return this.IS_ACTIVE; } set { this.IS_ACTIVE = value; } }
        public OpMonitoringWatcher MonitoringWatcher
        {
            get { return this._MonitoringWatcher; }
            set
            {
                this._MonitoringWatcher = value;
                // Keeps ID_MONITORING_WATCHER matched to the object; null sets it to 0.
                this.ID_MONITORING_WATCHER = value == null ? 0 : value.ID_MONITORING_WATCHER;
            }
        }
        public OpMonitoringAlarm MonitoringAlarm
        {
            get { return this._MonitoringAlarm; }
            set
            {
                this._MonitoringAlarm = value;
                // Same rule for the alarm: assigning null clears ID_MONITORING_ALARM to 0.
                this.ID_MONITORING_ALARM = value == null ? 0 : value.ID_MONITORING_ALARM;
            }
        }

        #endregion Properties

        #region Custom Configuration

        /// <summary>
        /// IMPORTANT!!!
        /// set Field to ID property
        /// </summary>
        public object IdObject { get { return this.IdMonitoringWatcherAlarm; } set { this.IdMonitoringWatcherAlarm = Convert.ToInt32(value); } }

        /// <summary>
        /// Both constructors start it as an empty list, so it is not null right after construction.
        /// </summary>
        [DataMember]
        public OpDataList<OpMonitoringWatcherAlarmData> DataList { get; set; }

        /// <summary>
        /// No member of this class reads this value.
        /// </summary>
        public String CustomFormatString { get; set; }

        #endregion Custom Configuration

        #region Constructors

        /// <summary>
        /// DataList is created here, so entries can be added straight away.
        /// </summary>
        public OpMonitoringWatcherAlarm() { DataList = new OpDataList<OpMonitoringWatcherAlarmData>(); }
        /// <summary>
        /// The base constructor copies the row's columns; the watcher and alarm stay null until
        /// references are loaded.
        /// </summary>
        public OpMonitoringWatcherAlarm(DB_MONITORING_WATCHER_ALARM clone)
            : base(clone) { DataList = new OpDataList<OpMonitoringWatcherAlarmData>(); }

        #endregion Constructors

        #region Generic

        public override string ToString()
        {
            // CompareTo sorts by this text, so ids order as strings.
            return "MonitoringWatcherAlarm [" + IdMonitoringWatcherAlarm.ToString() + "]";
        }

        #endregion Generic

        #region Convert

        /// <summary>
        /// Convert list of objects from DB_ objects to OP_ objects, iterate each property and create well defined navigation properties
        /// If loadNavigationProperties is set, the ConvertList a List of Ids to method to GET sub - list of navigation properties for each id
        /// </summary>
        public static List<OpMonitoringWatcherAlarm> ConvertList(DB_MONITORING_WATCHER_ALARM[] db_objects, IDataProvider dataProvider
            )
        {            
            // Every argument is written out because, with only two arguments, overload resolution
            // would choose this method again and recurse.
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// Convert list of objects from DB_MONITORING_WATCHER_ALARM to OP_MONITORING_WATCHER_ALARM, iterate each property and create well defined navigation properties
        /// If loadNavigationProperties is set, the ConvertList a List of Ids to method to GET sub - list of navigation properties for each id
        /// </summary>
        public static List<OpMonitoringWatcherAlarm> ConvertList(DB_MONITORING_WATCHER_ALARM[] db_objects, IDataProvider dataProvider
            , bool loadNavigationProperties = true, bool loadCustomData = true
            , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here. An empty one returns an empty list with no provider calls.
            List<OpMonitoringWatcherAlarm> ret = new List<OpMonitoringWatcherAlarm>(db_objects.Length);
            // Each row is wrapped through the copying constructor, and the input order is kept.
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpMonitoringWatcherAlarm(db_object)); });

            // Load Navigation Properties
            if (loadNavigationProperties) { LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout); }
            // Load Custom Data
            if (loadCustomData) { LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout); }

            return ret;
        }

        /// <summary>
        /// Makes two batched provider calls, one for distinct watcher ids and one for distinct
        /// alarm ids, rather than two per item. Links (watcher 4, alarm 7), (watcher 4, alarm 8)
        /// and (watcher 5, alarm 7) ask once for watchers 4 and 5 and once for alarms 7 and 8.
        /// ToDictionary throws if either result repeats an id.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherAlarm> list, IDataProvider dataProvider
            , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list returns before any provider call.
            if (list == null || list.Count <= 0)
                return;

            // MonitoringWatcher
            var list_MonitoringWatcher = dataProvider.
                GetMonitoringWatcherDW(list.Select(l => l.ID_MONITORING_WATCHER).Distinct().ToArray()
                    , false
                    , autoTransaction, transactionLevel, commandTimeout
                    ).ToDictionary(l => l.ID_MONITORING_WATCHER);
            
            // MonitoringAlarm
            var list_MonitoringAlarm = dataProvider.
                GetMonitoringAlarmDW(list.Select(l => l.ID_MONITORING_ALARM).Distinct().ToArray()
                    , false
                    , autoTransaction, transactionLevel, commandTimeout
                    ).ToDictionary(l => l.ID_MONITORING_ALARM);


            // convert to Objects
            foreach (OpMonitoringWatcherAlarm obj in list)
            {
                // Lookup results go straight to the setters, so a null result also resets the
                // matching id to 0.
                obj.MonitoringWatcher = list_MonitoringWatcher.TryGetValue(obj.ID_MONITORING_WATCHER);
                obj.MonitoringAlarm = list_MonitoringAlarm.TryGetValue(obj.ID_MONITORING_ALARM);
            }
        }

        /// <summary>
        /// The body is empty, so the loadCustomData flag has no effect for this type.
        /// </summary>
        private static void LoadCustomData(ref List<OpMonitoringWatcherAlarm> list, IDataProvider dataProvider
            , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion Convert

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringWatcherAlarm)
            {
                // The comparison is culture-aware on text. "MonitoringWatcherAlarm [12]" sorts
                // before "MonitoringWatcherAlarm [3]" because '1' comes before '3'.
                return this.ToString() == null ? 0 : this.ToString().CompareTo(((OpMonitoringWatcherAlarm)obj).ToString());
            }
            else
            {
                // Any other type, including null, compares as equal.
                return 0;
            }
        }

        #endregion IComparable

        #region IEquatable

        public bool Equals(OpMonitoringWatcherAlarm other)
        {
            // The overloaded == only checks references when other is null, so this check does not
            // recurse.
            if (other == null) { return false; }
            // Only the link id counts, so two links with the same watcher and alarm but different
            // ids are not equal.
            return this.IdMonitoringWatcherAlarm.Equals(other.IdMonitoringWatcherAlarm);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMonitoringWatcherAlarm)
            {
                OpMonitoringWatcherAlarm other = (OpMonitoringWatcherAlarm)obj;
                return this.IdMonitoringWatcherAlarm == other.IdMonitoringWatcherAlarm;
            }
            else
            {
                // For arguments of another type, the result comes from the base class's Equals.
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpMonitoringWatcherAlarm left, OpMonitoringWatcherAlarm right)
        {
            // Reference checks handle null on either side before Equals is called.
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static bool operator !=(OpMonitoringWatcherAlarm left, OpMonitoringWatcherAlarm right)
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
            // Uses the same id as Equals, so equal objects hash alike. Changing the id while the
            // object is a key breaks lookups.
            return this.IdMonitoringWatcherAlarm.GetHashCode();
        }

        #endregion IEquatable


    }

    #endregion DB_MONITORING_WATCHER_ALARM
}
