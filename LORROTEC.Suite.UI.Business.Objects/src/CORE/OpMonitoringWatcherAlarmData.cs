/*
 * Wraps a DB_MONITORING_WATCHER_ALARM_DATA row as one typed value attached to a watcher-alarm
 * link. Each value is identified by a long id and placed by a data type and an index. ConvertList
 * builds the objects and resolves the owning OpMonitoringWatcherAlarm and the OpDataType with one
 * batched provider call each. Clone copies the row fields, while AssignReferences fills only
 * DataType from a single-id lookup. Equality and hashing rely only on the data id.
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
    public class OpMonitoringWatcherAlarmData : DB_MONITORING_WATCHER_ALARM_DATA, IComparable, IEquatable<OpMonitoringWatcherAlarmData>, IOpData, IOpChangeState, IOpDataProvider
    {
        #region "Properties"
        
        public long IdMonitoringWatcherAlarmData { get { return this.ID_MONITORING_WATCHER_ALARM_DATA; } set { this.ID_MONITORING_WATCHER_ALARM_DATA = value; } }
        
        public int IdMonitoringWatcherAlarm { get { return this.ID_MONITORING_WATCHER_ALARM; } set { this.ID_MONITORING_WATCHER_ALARM = value; } }
        
        public long IdDataType { get { return this.ID_DATA_TYPE; } set { this.ID_DATA_TYPE = value; } }
        
        public int Index { get { return this.INDEX; } set { this.INDEX = value; } }
        
        public object Value { get { return this.VALUE; } set { this.VALUE = value; } }
        
        /// <summary>
        /// Marked DataMember so the resolved owner travels with data contract serialization,
        /// alongside its id column.
        /// </summary>
        [DataMember]
        private OpMonitoringWatcherAlarm _MonitoringWatcherAlarm;
        public OpMonitoringWatcherAlarm MonitoringWatcherAlarm
        {
             get { return _MonitoringWatcherAlarm; }
             // A null owner writes 0 to ID_MONITORING_WATCHER_ALARM. Otherwise the owner's id is
             // copied, so the id column always follows the object assigned here.
             set { _MonitoringWatcherAlarm = value; this.ID_MONITORING_WATCHER_ALARM = value == null ? 0 : value.ID_MONITORING_WATCHER_ALARM; }
        }
        
        
        /// <summary>
        /// The resolved type is also serialized as a DataMember, next to ID_DATA_TYPE.
        /// </summary>
        [DataMember]
        private OpDataType _DataType;
        public OpDataType DataType
        {
             get { return _DataType; }
             // A null type writes 0 to ID_DATA_TYPE. Otherwise the type's id is copied.
             set { _DataType = value; this.ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE; }
        }
        
        

        #region Base members
        /// <summary>
        /// Reads and writes the same column as IdMonitoringWatcherAlarmData, so setting either one
        /// changes both.
        /// </summary>
        public long IdData
        {
            get
            {
                return IdMonitoringWatcherAlarmData;
            }
            set
            {
                IdMonitoringWatcherAlarmData = value;
            }
        }
       
        /// <summary>
        /// No code in this class sets this property, and Clone does not copy it.
        /// </summary>
        public object ReferencedObject { get; set; }
        
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #endregion

        #region "Constructors"

        public OpMonitoringWatcherAlarmData()
        {
            
        }

        public OpMonitoringWatcherAlarmData(LORROTEC.Suite.Data.DB.DB_MONITORING_WATCHER_ALARM_DATA clone) : base(clone)
        {
            
        }

        

        #endregion

        #region "Methods"

        public override string ToString()
        {
            return "MonitoringWatcherAlarmData [" + IdMonitoringWatcherAlarmData.ToString() + "]";
        }

        public static List<OpMonitoringWatcherAlarmData> ConvertList(DB_MONITORING_WATCHER_ALARM_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false, System.Data.IsolationLevel.ReadUncommitted, 0);
        }

        public static List<OpMonitoringWatcherAlarmData> ConvertList(DB_MONITORING_WATCHER_ALARM_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpMonitoringWatcherAlarmData> ret = new List<OpMonitoringWatcherAlarmData>(db_objects.Length);
            // Builds one wrapper per row, in input order. A null array throws at db_objects.Length
            // on the line before.
            db_objects.ToList().ForEach(db_object => ret.Add(new OpMonitoringWatcherAlarmData(db_object)));
            if (loadNavigationProperties)
            LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherAlarmData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // An empty or null list skips both provider queries.
            if (list != null && list.Count > 0)
            {
                // Ids are made distinct before the query. ToDictionary throws if two returned
                // owners share an id.
                Dictionary<int, OpMonitoringWatcherAlarm> dctMonitoringWatcherAlarm = dataProvider.GetMonitoringWatcherAlarm(Enumerable.Select(list, l => l.ID_MONITORING_WATCHER_ALARM).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_WATCHER_ALARM);
                // ID_DATA_TYPE is a long, so this map is keyed by long, unlike the int-keyed owner
                // map above.
                Dictionary<long, OpDataType> dctDataType = dataProvider.GetDataType(Enumerable.Select(list, l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
                
                foreach(OpMonitoringWatcherAlarmData l in list)
                {
                    l.MonitoringWatcherAlarm = dctMonitoringWatcherAlarm.TryGetValue(l.ID_MONITORING_WATCHER_ALARM);
                    // When no type matches, the lookup gives null and the setter then writes 0 to
                    // ID_DATA_TYPE.
                    l.DataType = dctDataType.TryGetValue(l.ID_DATA_TYPE);
                    
                }
            }
        }

        /// <summary>
        /// The body is empty, so the loadCustomData flag changes nothing.
        /// </summary>
        private static void LoadCustomData(ref List<OpMonitoringWatcherAlarmData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringWatcherAlarmData)
                return (this.ToString() != null) ? this.ToString().CompareTo((obj as OpMonitoringWatcherAlarmData).ToString()) : 0;
            else
                return 0;
        }

        #endregion

        #region IEquatable

        public bool Equals(OpMonitoringWatcherAlarmData other)
        {
            // Runs through operator ==, whose object casts stop the recursion. A null other yields
            // false.
            if (other == (OpMonitoringWatcherAlarmData)null)
                return false;

            return this.IdMonitoringWatcherAlarmData.Equals(other.IdMonitoringWatcherAlarmData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMonitoringWatcherAlarmData)
                return this.IdMonitoringWatcherAlarmData == ((OpMonitoringWatcherAlarmData)obj).IdMonitoringWatcherAlarmData;

            // Objects that are not OpMonitoringWatcherAlarmData defer to the base class's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpMonitoringWatcherAlarmData left, OpMonitoringWatcherAlarmData right)
        {
            // The object casts make these reference checks, so the operator does not call itself.
            if ((object)left == null)
                return ((object)right == null) ? true : false;

            return left.Equals(right);
        }

        public static bool operator !=(OpMonitoringWatcherAlarmData left, OpMonitoringWatcherAlarmData right)
        {
            if ((object)left == null)
                return ((object)right != null) ? true : false;

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Uses the same id as Equals, so objects that are equal hash alike.
            return this.IdMonitoringWatcherAlarmData.GetHashCode();
        }

        #endregion

        #region IOpData
        /// <summary>
        /// Copies the row fields but not the navigation objects. With a provider, the copy is
        /// rebuilt through ConvertList so DataType and MonitoringWatcherAlarm are resolved.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpMonitoringWatcherAlarmData data = new OpMonitoringWatcherAlarmData();
            // IdData maps to the same column that the next line writes, so the copy ends up with
            // the source's id either way.
            data.IdData = IdData;
            
            data.IdMonitoringWatcherAlarmData = IdMonitoringWatcherAlarmData;
            data.IdMonitoringWatcherAlarm = IdMonitoringWatcherAlarm;
            data.IdDataType = IdDataType;
            data.Index = Index;
            data.Value = Value;
            if (dataProvider != null)
                data = OpMonitoringWatcherAlarmData.ConvertList(new DB_MONITORING_WATCHER_ALARM_DATA[] { data }, dataProvider)[0];
            // OpState is set after the possible rebuild, so the returned object carries the
            // source's OpState in both cases.
            data.OpState = OpState;
            return data;
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Resolves only DataType, through a single-id call, and leaves MonitoringWatcherAlarm
            // as it is. A null dataProvider throws here.
            DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion
    }
}
