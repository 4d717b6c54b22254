using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// This class represents an operational MonitoringWatcherAlarmHistoryData.
    /// </summary>
    [DataContract]
    [Serializable()]
    public class OpMonitoringWatcherAlarmHistoryData : DB_MONITORING_WATCHER_ALARM_HISTORY_DATA, IComparable, IEquatable<OpMonitoringWatcherAlarmHistoryData>, IOpData, IOpChangeState, IOpDataProvider
    {
        #region Private Fields

        /// <summary>
        /// Private Field for <see cref="OpMonitoringWatcherAlarmHistory" /> Property
        /// </summary>
        [DataMember] private OpMonitoringWatcherAlarmHistory _MonitoringWatcherAlarmHistory;
        /// <summary>
        /// Private Field for <see cref="OpDataType" /> Property
        /// </summary>
        [DataMember] private OpDataType _DataType;

        #endregion

        #region Public Properties
        /// <summary>
        /// Wrapper for the DB Field ID_MONITORING_WATCHER_ALARM_HISTORY_DATA.
        /// </summary>
        public long IdMonitoringWatcherAlarmHistoryData
        {
            get { return ID_MONITORING_WATCHER_ALARM_HISTORY_DATA; }
            set { ID_MONITORING_WATCHER_ALARM_HISTORY_DATA = value; }
        }
        /// <summary>
        /// Wrapper for the DB Field ID_MONITORING_WATCHER_ALARM_HISTORY.
        /// </summary>
        public int IdMonitoringWatcherAlarmHistory
        {
            get { return ID_MONITORING_WATCHER_ALARM_HISTORY; }
            set { ID_MONITORING_WATCHER_ALARM_HISTORY = value; }
        }
        /// <summary>
        /// Wrapper for the DB Field ID_DATA_TYPE.
        /// </summary>
        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }
        /// <summary>
        /// Wrapper for the DB Field INDEX.
        /// </summary>
        public int Index
        {
            get { return INDEX; }
            set { INDEX = value; }
        }
        /// <summary>
        /// Wrapper for the DB Field VALUE.
        /// </summary>
        public object Value
        {
            get { return VALUE; }
            set { VALUE = value; }
        }
        /// <summary>
        /// General Property with Database Support for table MONITORING_WATCHER_ALARM_HISTORY
        /// </summary>
        public OpMonitoringWatcherAlarmHistory MonitoringWatcherAlarmHistory
        {
            get
            {
                return _MonitoringWatcherAlarmHistory;
            }
            set
            {
                _MonitoringWatcherAlarmHistory = value;
                // Keeps the foreign key in step with the navigation object; assigning null resets
                // the key to 0 rather than leaving the old id behind.
                ID_MONITORING_WATCHER_ALARM_HISTORY = value == null ? 0 : value.ID_MONITORING_WATCHER_ALARM_HISTORY;
            }
        }
        /// <summary>
        /// General Property with Database Support for table DATA_TYPE
        /// </summary>
        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                // Assigning null sets ID_DATA_TYPE to 0, so a later bulk load looks up data type 0
                // for this record.
                ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        /// <summary>
        /// Property with generic return for DB access.
        /// </summary>
        public long IdData
        {
            // IdData is an alias for IdMonitoringWatcherAlarmHistoryData, so setting either one
            // changes both.
            get { return IdMonitoringWatcherAlarmHistoryData; }
            set { IdMonitoringWatcherAlarmHistoryData = value; }
        }
        /// <summary>
        /// Property with generic return for DB access.
        /// </summary>
        public object ReferencedObject { get; set; }
        /// <summary>
        /// Operational State of the Object.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region Construction

        /// <summary>
        /// No OpState is set here, so a new instance keeps the default value of OpChangeState.
        /// </summary>
        public OpMonitoringWatcherAlarmHistoryData() : base()
        {
        }

        /// <summary>
        /// Copies the specified database entity into the operational object.
        /// </summary>
        /// <param name="clone">DB object to copy data from</param>
        public OpMonitoringWatcherAlarmHistoryData(DB_MONITORING_WATCHER_ALARM_HISTORY_DATA clone) : base(clone)
        {
        }

        /// <summary>
        /// <see cref="Object.ToString()"/>
        /// </summary>
        /// <returns><see cref="Object.ToString()"/></returns>
        public override string ToString()
        {
            return "MonitoringWatcherAlarmHistoryData [" + IdMonitoringWatcherAlarmHistoryData.ToString() + "]";
        }
        #endregion

        #region Conversion

        /// <summary>
        /// Converts a list of DB Entities into a list of Operational Beans.
        /// </summary>
        /// <param name="db_objects">DB Entity List</param>
        /// <param name="dataProvider">Data Provider to load Navigation Properties</param>        
        /// <returns>List of Operational Beans</returns>
        public static List<OpMonitoringWatcherAlarmHistoryData> ConvertList(DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Converts a list of DB Entities into a list of Operational Beans.
        /// </summary>
        /// <param name="db_objects">DB Entity List</param>
        /// <param name="dataProvider">Data Provider to load Navigation Properties</param>
        /// <param name="loadNavigationProperties">Indicator whether to load the navigation properties</param>
        /// <param name="loadCustomData">Indicator whether to call user customization properties</param>
        /// <param name="autoTransaction">Indicates if the method should initiate a transaction or not</param>
        /// <param name="transactionLevel">Indicates the isolation level of the autotransaction</param>
        /// <param name="commandTimeout">Overrides the default command timeout. 0 means default.</param>
        /// <returns>List of Operational Beans</returns>
        public static List<OpMonitoringWatcherAlarmHistoryData> ConvertList(DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, 
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var ret = new List<OpMonitoringWatcherAlarmHistoryData>(db_objects.Length);
            // Each DB entity is wrapped through the copy constructor, and the result keeps the
            // input order. A null array throws when Length is read.
            db_objects.ToList().ForEach(db_object => ret.Add(new OpMonitoringWatcherAlarmHistoryData(db_object)));
            if (loadNavigationProperties)
            {
                // Navigation properties are loaded before custom data, so custom code can already
                // see the linked objects.
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            return ret;
        }
        #endregion

        #region Load Foreign Keys
        /// <summary>
        /// Loads the Navigation Properties from the DB.
        /// </summary>
        /// <param name="list">Operational Data Beans</param>
        /// <param name="dataProvider">Data Provide to use for the loading</param>
        /// <param name="autoTransaction">Indicates if the method should initiate a transaction or not</param>
        /// <param name="transactionLevel">Indicates the isolation level of the autotransaction</param>
        /// <param name="commandTimeout">Overrides the default command timeout. 0 means default.</param>
        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherAlarmHistoryData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list returns without asking the provider, so no empty id arrays are
            // sent.
            if (list != null && list.Count > 0)
            {
                // Ids are passed through Distinct so each history record is fetched once. For
                // example, ids 5, 5 and 7 give one query for 5 and 7. ToDictionary throws if the
                // provider returns the same id twice.
                var mapMonitoringWatcherAlarmHistory = dataProvider.GetMonitoringWatcherAlarmHistory(list.Select(l => l.ID_MONITORING_WATCHER_ALARM_HISTORY).Distinct().ToArray(), false,autoTransaction, transactionLevel , commandTimeout).ToDictionary(l => l.ID_MONITORING_WATCHER_ALARM_HISTORY);
                var mapDataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel , commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
                foreach (var item in list)
                {
                    // This TryGetValue returns a value, not a bool, so a missing key sets the
                    // navigation to null, and the setter then also resets the foreign key to 0.
                    item.MonitoringWatcherAlarmHistory = mapMonitoringWatcherAlarmHistory.TryGetValue(item.ID_MONITORING_WATCHER_ALARM_HISTORY);
                    item.DataType = mapDataType.TryGetValue(item.ID_DATA_TYPE);
                }
            }
        }
        #endregion

        #region Custom Code

        /// <summary>
        /// Is called with the converted values of a Load.
        /// </summary>
        /// <param name="list">List of Operational Objects</param>
        private static void LoadCustomData(ref List<OpMonitoringWatcherAlarmHistoryData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }
        #endregion

        #region " IComparable / IEquatable "

        /// <summary>
        /// <see cref="IComparable.CompareTo(object)"/>
        /// </summary>
        /// <param name="obj"><see cref="IComparable.CompareTo(object)"/></param>
        /// <returns><see cref="IComparable.CompareTo(object)"/></returns>
        public int CompareTo(Object obj)
        {
            // Objects are ordered by their ToString text, so id 10 sorts before id 9. Any other
            // type compares as equal (0).
            if (obj is OpMonitoringWatcherAlarmHistoryData)
            {
                // ToString here is never null, so the null check never takes effect in this class.
                return ToString() == null ? 0 : ToString().CompareTo(((OpMonitoringWatcherAlarmHistoryData)obj).ToString());
            }
            return 0;
        }
        /// <summary>
        /// Compares this to another Object
        /// </summary>
        /// <param name="other">Object to compare to</param>
        /// <returns>true, if the objects are the same</returns>
        public bool Equals(OpMonitoringWatcherAlarmHistoryData other)
        {
            if (other == null) return false;
            // Two objects are equal when their ids are equal. Two unsaved objects that both have
            // id 0 are therefore equal.
            return (this.IdMonitoringWatcherAlarmHistoryData.Equals(other.IdMonitoringWatcherAlarmHistoryData));
        }
        /// <summary>
        /// <see cref="Object.Equals(object)"/>
        /// </summary>
        /// <param name="obj"><see cref="Object.Equals(object)"/></param>
        /// <returns><see cref="Object.Equals(object)"/></returns>
        public override bool Equals(object obj)
        {
            if (obj is OpMonitoringWatcherAlarmHistoryData)
            {
                return this.IdMonitoringWatcherAlarmHistoryData == ((OpMonitoringWatcherAlarmHistoryData)obj).IdMonitoringWatcherAlarmHistoryData;
            }
            // Non-matching types fall back to the base class equality.
            return base.Equals(obj);
        }
        /// <summary>
        /// <see cref="Object.Equals(object)"/>
        /// </summary>
        /// <param name="left"><see cref="Object.Equals(object)"/></param>
        /// <param name="right"><see cref="Object.Equals(object)"/></param>
        /// <returns><see cref="Object.Equals(object)"/></returns>
        public static bool operator ==(OpMonitoringWatcherAlarmHistoryData left, OpMonitoringWatcherAlarmHistoryData right)
        {
            // The cast to object avoids calling this operator again recursively, which would
            // overflow the stack.
            if (
            ((object)left) == null)
                return ((object)right) == null;
            return left.Equals(right);
        }
        /// <summary>
        /// <see cref="Object.Equals(object)"/>
        /// </summary>
        /// <param name="left"><see cref="Object.Equals(object)"/></param>
        /// <param name="right"><see cref="Object.Equals(object)"/></param>
        /// <returns><see cref="Object.Equals(object)"/></returns>
        public static bool operator !=(OpMonitoringWatcherAlarmHistoryData left, OpMonitoringWatcherAlarmHistoryData right)
        {
            if (
            ((object)left) == null)
                return ((object)right) != null;
            return !left.Equals(right);
        }
        /// <summary>
        /// <see cref="Object.GetHashCode()"/>
        /// </summary>
        /// <returns><see cref="Object.GetHashCode()"/></returns>
        public override int GetHashCode()
        {
            // The hash uses the same id as Equals, so changing the id while the object is inside a
            // hashed collection makes it impossible to find.
            return this.IdMonitoringWatcherAlarmHistoryData.GetHashCode();
        }
        #endregion

        #region Transaction Code

        /// <summary>
        /// Clones this object
        /// </summary>
        /// <param name="dataProvider">Reference to database access object</param>
        /// <returns>Cloned object</returns>
        public object Clone(IDataProvider dataProvider)
        {
            OpMonitoringWatcherAlarmHistoryData ret = new OpMonitoringWatcherAlarmHistoryData();
            // IdData and IdMonitoringWatcherAlarmHistoryData point to the same field, so the next
            // line writes the same value again.
            ret.IdData = this.IdData;
            ret.IdMonitoringWatcherAlarmHistoryData = this.IdMonitoringWatcherAlarmHistoryData;
            ret.IdMonitoringWatcherAlarmHistory = this.IdMonitoringWatcherAlarmHistory;
            ret.IdDataType = this.IdDataType;
            ret.Index = this.Index;
            // Value is copied by reference, so the clone shares a mutable value object with the
            // original.
            ret.Value = this.Value;
            if (dataProvider != null)
            {
                // When a provider is given, the clone is wrapped again through ConvertList so its
                // navigation properties get loaded. This replaces ret with a new instance.
                ret = ConvertList(new DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[] { ret }, dataProvider)[0];
            }
            // OpState is set last because the re-wrap above would otherwise overwrite it.
            ret.OpState = this.OpState;
            return ret;
        }

        /// <summary>
        /// Assigns the referenced objects from a given data provider.
        /// </summary>
        /// <param name="dataProvider">Provider to obtain the referenced object</param>

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Only DataType is reassigned here; the history navigation property keeps whatever
            // value it already had.
            DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion
    }
}
