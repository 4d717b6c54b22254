/*
 * Wraps a DB_MONITORING_WATCHER_ALARM_HISTORY row as a timestamped entry tied to one watcher-alarm
 * link. ConvertList builds the objects and, when asked, resolves each entry's
 * OpMonitoringWatcherAlarm from a single batched provider call keyed by
 * ID_MONITORING_WATCHER_ALARM. The MonitoringWatcherAlarm setter keeps that id column matched to
 * the object assigned. Equality and hashing use only IdMonitoringWatcherAlarmHistory, and ordering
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
    public class OpMonitoringWatcherAlarmHistory : DB_MONITORING_WATCHER_ALARM_HISTORY, IComparable, IEquatable<OpMonitoringWatcherAlarmHistory>, IOpObject<OpMonitoringWatcherAlarmHistoryData>
    {
        #region "Properties"
        
        public int IdMonitoringWatcherAlarmHistory { get { return this.ID_MONITORING_WATCHER_ALARM_HISTORY; } set { this.ID_MONITORING_WATCHER_ALARM_HISTORY = value; } }
        
        public int IdMonitoringWatcherAlarm { get { return this.ID_MONITORING_WATCHER_ALARM; } set { this.ID_MONITORING_WATCHER_ALARM = value; } }
        
        public DateTime Timestamp { get { return this.TIMESTAMP; } set { this.TIMESTAMP = value; } }
        
        /// <summary>
        /// Filled only through the setter below, for example by LoadNavigationProperties. The id
        /// column is what the row itself stores.
        /// </summary>
        private OpMonitoringWatcherAlarm _MonitoringWatcherAlarm;
        public OpMonitoringWatcherAlarm MonitoringWatcherAlarm
        {
             get { return _MonitoringWatcherAlarm; }
             // Assigning null writes 0 to ID_MONITORING_WATCHER_ALARM. Otherwise the linked
             // object's id is copied.
             set { _MonitoringWatcherAlarm = value; this.ID_MONITORING_WATCHER_ALARM = value == null ? 0 : value.ID_MONITORING_WATCHER_ALARM; }
        }
        
        

        #region Base members
        public object IdObject
        {
            get
            {
                return IdMonitoringWatcherAlarmHistory;
            }
            set
            {
                // Convert.ToInt32 maps null to 0 and parses numeric strings. It throws for values
                // outside the int range or values that cannot be converted.
                IdMonitoringWatcherAlarmHistory = Convert .ToInt32( value);
            }
        }

        /// <summary>
        /// Not marked DataMember, so data contract serialization of this class leaves the list out.
        /// </summary>
        public OpDataList<OpMonitoringWatcherAlarmHistoryData> DataList { get; set; }

        public string CustomFormatString { get; set; }

        #endregion

        #endregion

        #region "Constructors"

        public OpMonitoringWatcherAlarmHistory()
        {
            // Both constructors start with an empty DataList, so callers can add entries without a
            // null check.
            DataList = new OpDataList<OpMonitoringWatcherAlarmHistoryData>();
        }

        public OpMonitoringWatcherAlarmHistory(LORROTEC.Suite.Data.DB.DB_MONITORING_WATCHER_ALARM_HISTORY clone) : base(clone)
        {
            DataList = new OpDataList<OpMonitoringWatcherAlarmHistoryData>();
        }

        #endregion

        #region "Methods"

        public override string ToString()
        {
            return "MonitoringWatcherAlarmHistory [" + IdMonitoringWatcherAlarmHistory.ToString() + "]";
        }

        public static List<OpMonitoringWatcherAlarmHistory> ConvertList(DB_MONITORING_WATCHER_ALARM_HISTORY[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false, System.Data.IsolationLevel.ReadUncommitted, 0);
        }

        public static List<OpMonitoringWatcherAlarmHistory> ConvertList(DB_MONITORING_WATCHER_ALARM_HISTORY[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpMonitoringWatcherAlarmHistory> ret = new List<OpMonitoringWatcherAlarmHistory>(db_objects.Length);
            // Wraps each row in input order. A null array has already thrown at db_objects.Length.
            db_objects.ToList().ForEach(db_object => ret.Add(new OpMonitoringWatcherAlarmHistory(db_object)));
            if (loadNavigationProperties)
            LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherAlarmHistory> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // An empty or null list returns without querying the provider.
            if (list != null && list.Count > 0)
            {
                // Distinct ids keep the batch to one lookup per link. ToDictionary throws if the
                // provider returns duplicate ids.
                Dictionary<int, OpMonitoringWatcherAlarm> dctMonitoringWatcherAlarm = dataProvider.GetMonitoringWatcherAlarm(Enumerable.Select(list, l => l.ID_MONITORING_WATCHER_ALARM).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_WATCHER_ALARM);
                
                foreach(OpMonitoringWatcherAlarmHistory l in list)
                {
                    // When no link matches, the setter receives null and writes 0 to
                    // ID_MONITORING_WATCHER_ALARM.
                    l.MonitoringWatcherAlarm = dctMonitoringWatcherAlarm.TryGetValue(l.ID_MONITORING_WATCHER_ALARM);
                    
                }
            }
        }

        /// <summary>
        /// The body is empty, so loadCustomData has no effect.
        /// </summary>
        private static void LoadCustomData(ref List<OpMonitoringWatcherAlarmHistory> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringWatcherAlarmHistory)
                return (this.ToString() != null) ? this.ToString().CompareTo((obj as OpMonitoringWatcherAlarmHistory).ToString()) : 0;
            else
                return 0;
        }

        #endregion

        #region IEquatable

        public bool Equals(OpMonitoringWatcherAlarmHistory other)
        {
            // Goes through operator ==, which tests for null with object casts. A null other
            // therefore returns false without recursion.
            if (other == (OpMonitoringWatcherAlarmHistory)null)
                return false;

            return this.IdMonitoringWatcherAlarmHistory.Equals(other.IdMonitoringWatcherAlarmHistory);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMonitoringWatcherAlarmHistory)
                return this.IdMonitoringWatcherAlarmHistory == ((OpMonitoringWatcherAlarmHistory)obj).IdMonitoringWatcherAlarmHistory;

            // Any other type is handed to the base class's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpMonitoringWatcherAlarmHistory left, OpMonitoringWatcherAlarmHistory right)
        {
            // The object casts keep these checks from calling this operator again.
            if ((object)left == null)
                return ((object)right == null) ? true : false;

            return left.Equals(right);
        }

        public static bool operator !=(OpMonitoringWatcherAlarmHistory left, OpMonitoringWatcherAlarmHistory right)
        {
            if ((object)left == null)
                return ((object)right != null) ? true : false;

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes the id that Equals compares. Changing the id while the object sits in a
            // hashed collection makes it unreachable by lookup.
            return this.IdMonitoringWatcherAlarmHistory.GetHashCode();
        }

        #endregion
    }
}
