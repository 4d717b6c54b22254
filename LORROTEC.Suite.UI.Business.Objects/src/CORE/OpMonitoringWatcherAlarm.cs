/*
 * Wraps a DB_MONITORING_WATCHER_ALARM row as a business object that links one monitoring watcher
 * to one monitoring alarm and carries an active flag. ConvertList turns an array of rows into
 * objects and, when asked, resolves the linked watcher and alarm with one batched provider query
 * per kind, keyed by id. Each navigation setter keeps its matching id column in step with the
 * object it is given. Equality and hashing use only IdMonitoringWatcherAlarm, and ordering
 * compares ToString text.
 */
using System.Runtime.Serialization;
using System;
using System.Security.Principal;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract()]
    public class OpMonitoringWatcherAlarm : DB_MONITORING_WATCHER_ALARM, IComparable, IEquatable<OpMonitoringWatcherAlarm>, IOpObject<OpMonitoringWatcherAlarmData>
    {
        #region "Properties"
        
        public int IdMonitoringWatcherAlarm { get { return this.ID_MONITORING_WATCHER_ALARM; } set { this.ID_MONITORING_WATCHER_ALARM = value; } }
        
        public int IdMonitoringWatcher { get { return this.ID_MONITORING_WATCHER; } set { this.ID_MONITORING_WATCHER = value; } }
        
        public int IdMonitoringAlarm { get { return this.ID_MONITORING_ALARM; } set { this.ID_MONITORING_ALARM = value; } }
        
        public bool IsActive { get { return this.IS_ACTIVE; } set { this.IS_ACTIVE = value; } }
        
        /// <summary>
        /// Holds the resolved watcher object. The id column is the stored value, and this field is
        /// filled only through the setter, for example by LoadNavigationProperties.
        /// </summary>
        private OpMonitoringWatcher _MonitoringWatcher;
        public OpMonitoringWatcher MonitoringWatcher
        {
             get { return _MonitoringWatcher; }
             // Assigning null writes 0 to ID_MONITORING_WATCHER, so clearing the link also clears
             // the id. Assigning an object copies that object's id.
             set { _MonitoringWatcher = value; this.ID_MONITORING_WATCHER = value == null ? 0 : value.ID_MONITORING_WATCHER; }
        }
        
        
        private OpMonitoringAlarm _MonitoringAlarm;
        public OpMonitoringAlarm MonitoringAlarm
        {
             get { return _MonitoringAlarm; }
             // Follows the same rule as MonitoringWatcher: null gives ID_MONITORING_ALARM the
             // value 0, and otherwise the alarm's id is copied.
             set { _MonitoringAlarm = value; this.ID_MONITORING_ALARM = value == null ? 0 : value.ID_MONITORING_ALARM; }
        }
        
        

        #region Base members
        public object IdObject
        {
            get
            {
                return IdMonitoringWatcherAlarm;
            }
            set
            {
                // Convert.ToInt32 turns a null value into 0 and parses numeric strings. It throws
                // for values that do not fit in an int or cannot be converted.
                IdMonitoringWatcherAlarm = Convert .ToInt32( value);
            }
        }

        [DataMember]
        public OpDataList<OpMonitoringWatcherAlarmData> DataList { get; set; }

        public string CustomFormatString { get; set; }

        #endregion

        #endregion

        #region "Constructors"

        public OpMonitoringWatcherAlarm()
        {
            // Both constructors create an empty DataList, so callers can add entries without
            // checking for null.
            DataList = new OpDataList<OpMonitoringWatcherAlarmData>();
        }

        public OpMonitoringWatcherAlarm(LORROTEC.Suite.Data.DB.DB_MONITORING_WATCHER_ALARM clone) : base(clone)
        {
            DataList = new OpDataList<OpMonitoringWatcherAlarmData>();
        }

        #endregion

        #region "Methods"

        public override string ToString()
        {
            return "MonitoringWatcherAlarm [" + IdMonitoringWatcherAlarm.ToString() + "]";
        }

        public static List<OpMonitoringWatcherAlarm> ConvertList(DB_MONITORING_WATCHER_ALARM[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false, System.Data.IsolationLevel.ReadUncommitted, 0);
        }

        public static List<OpMonitoringWatcherAlarm> ConvertList(DB_MONITORING_WATCHER_ALARM[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpMonitoringWatcherAlarm> ret = new List<OpMonitoringWatcherAlarm>(db_objects.Length);
            // Builds one wrapper per row, in input order. A null array has already thrown at
            // db_objects.Length.
            db_objects.ToList().ForEach(db_object => ret.Add(new OpMonitoringWatcherAlarm(db_object)));
            if (loadNavigationProperties)
            LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherAlarm> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // An empty or null list returns before any provider call is made.
            if (list != null && list.Count > 0)
            {
                // Making the ids distinct keeps each watcher to one lookup in the batch.
                // ToDictionary throws if the provider returns two watchers with the same id.
                Dictionary<int, OpMonitoringWatcher> dctMonitoringWatcher = dataProvider.GetMonitoringWatcher(Enumerable.Select(list, l => l.ID_MONITORING_WATCHER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_WATCHER);
                Dictionary<int, OpMonitoringAlarm> dctMonitoringAlarm = dataProvider.GetMonitoringAlarm(Enumerable.Select(list, l => l.ID_MONITORING_ALARM).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_ALARM);
                
                foreach(OpMonitoringWatcherAlarm l in list)
                {
                    // If the lookup gives null, the setter writes 0 to ID_MONITORING_WATCHER, so
                    // an id with no matching watcher is replaced by 0 on this object.
                    l.MonitoringWatcher = dctMonitoringWatcher.TryGetValue(l.ID_MONITORING_WATCHER);
                    l.MonitoringAlarm = dctMonitoringAlarm.TryGetValue(l.ID_MONITORING_ALARM);
                    
                }
            }
        }

        /// <summary>
        /// The body is empty, so the loadCustomData flag has no effect on the result.
        /// </summary>
        private static void LoadCustomData(ref List<OpMonitoringWatcherAlarm> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringWatcherAlarm)
                return (this.ToString() != null) ? this.ToString().CompareTo((obj as OpMonitoringWatcherAlarm).ToString()) : 0;
            else
                return 0;
        }

        #endregion

        #region IEquatable

        public bool Equals(OpMonitoringWatcherAlarm other)
        {
            // This check goes through operator ==, which casts to object before its null tests. A
            // null other returns false here, and a non-null other reaches the id check after one
            // nested Equals(null) call that returns false.
            if (other == (OpMonitoringWatcherAlarm)null)
                return false;

            return this.IdMonitoringWatcherAlarm.Equals(other.IdMonitoringWatcherAlarm);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMonitoringWatcherAlarm)
                return this.IdMonitoringWatcherAlarm == ((OpMonitoringWatcherAlarm)obj).IdMonitoringWatcherAlarm;

            // Objects of any other type fall back to the base class's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpMonitoringWatcherAlarm left, OpMonitoringWatcherAlarm right)
        {
            // Casting to object turns these null checks into reference comparisons, so they do not
            // re-enter this operator.
            if ((object)left == null)
                return ((object)right == null) ? true : false;

            return left.Equals(right);
        }

        public static bool operator !=(OpMonitoringWatcherAlarm left, OpMonitoringWatcherAlarm right)
        {
            if ((object)left == null)
                return ((object)right != null) ? true : false;

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes the same id that Equals compares, so equal objects produce equal hash codes.
            // Changing the id of an object stored in a hashed collection makes it unreachable by
            // lookup.
            return this.IdMonitoringWatcherAlarm.GetHashCode();
        }

        #endregion
    }
}
