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
    /// This class represents an operational MonitoringWatcherData.
    /// </summary>
    [DataContract]
    [Serializable()]
    public class OpMonitoringWatcherData : DB_MONITORING_WATCHER_DATA, IOpChangeState, IComparable, IEquatable<OpMonitoringWatcherData>, IOpData, IOpDataProvider
    {
        #region Private Fields

        /// <summary>
        /// Private Field for <see cref="OpMonitoringWatcher" /> Property
        /// </summary>
        [DataMember] private OpMonitoringWatcher _MonitoringWatcher;
        /// <summary>
        /// Private Field for <see cref="OpDataType" /> Property
        /// </summary>
        [DataMember] private OpDataType _DataType;

        #endregion

        #region Public Properties
        /// <summary>
        /// Wrapper for the DB Field ID_MONITORING_WATCHER_DATA.
        /// </summary>
        public long IdMonitoringWatcherData
        {
            get { return ID_MONITORING_WATCHER_DATA; }
            set { ID_MONITORING_WATCHER_DATA = value; }
        }
        /// <summary>
        /// Wrapper for the DB Field ID_MONITORING_WATCHER.
        /// </summary>
        public int IdMonitoringWatcher
        {
            get { return ID_MONITORING_WATCHER; }
            set { ID_MONITORING_WATCHER = value; }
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
        /// General Property with Database Support for table MONITORING_WATCHER
        /// </summary>
        public OpMonitoringWatcher MonitoringWatcher
        {
            get
            {
                return _MonitoringWatcher;
            }
            set
            {
                _MonitoringWatcher = value;
                // Keeps ID_MONITORING_WATCHER in step with the navigation object; assigning null
                // sets it to 0.
                ID_MONITORING_WATCHER = value == null ? 0 : value.ID_MONITORING_WATCHER;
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
                // Assigning null sets ID_DATA_TYPE to 0, so a later load looks up data type 0.
                ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        /// <summary>
        /// Operational State of the Object.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Property with generic return for DB access.
        /// </summary>
        public long IdData
        {
            // IdData is an alias for IdMonitoringWatcherData, so setting either one changes both.
            get { return IdMonitoringWatcherData; }
            set { IdMonitoringWatcherData = value; }
        }
        /// <summary>
        /// Property with generic return for DB access.
        /// </summary>
        public object ReferencedObject { get; set; }
        #endregion

        #region Construction

        public OpMonitoringWatcherData() : base()
        {
            // An object created directly is marked New, which sets it apart from objects built
            // from stored records.
            this.OpState = OpChangeState.New;
        }

        /// <summary>
        /// Copies the specified database entity into the operational object.
        /// </summary>
        /// <param name="clone">DB object to copy data from</param>
        public OpMonitoringWatcherData(DB_MONITORING_WATCHER_DATA clone) : base(clone)
        {
            // An object wrapped from a DB entity is marked Loaded.
            this.OpState = OpChangeState.Loaded;
        }

        /// <summary>
        /// <see cref="Object.ToString()"/>
        /// </summary>
        /// <returns><see cref="Object.ToString()"/></returns>
        public override string ToString()
        {
            return "MonitoringWatcherData [" + IdMonitoringWatcherData.ToString() + "]";
        }
        #endregion

        #region Conversion

        /// <summary>
        /// Converts a list of DB Entities into a list of Operational Beans.
        /// </summary>
        /// <param name="db_objects">DB Entity List</param>
        /// <param name="dataProvider">Data Provider to load Navigation Properties</param>        
        /// <returns>List of Operational Beans</returns>
        public static List<OpMonitoringWatcherData> ConvertList(DB_MONITORING_WATCHER_DATA[] db_objects, IDataProvider dataProvider)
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
        public static List<OpMonitoringWatcherData> ConvertList(DB_MONITORING_WATCHER_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, 
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var ret = new List<OpMonitoringWatcherData>(db_objects.Length);
            // This wraps each entity in input order, and every wrapped object starts as Loaded. A
            // null array throws.
            db_objects.ToList().ForEach(db_object => ret.Add(new OpMonitoringWatcherData(db_object)));
            if (loadNavigationProperties)
            {
                // Navigation properties are loaded before custom data, so custom code can use the
                // linked objects.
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
        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list skips both provider queries.
            if (list != null && list.Count > 0)
            {
                // Each distinct watcher id is fetched once. ToDictionary throws if the provider
                // returns the same id twice.
                var mapMonitoringWatcher = dataProvider.GetMonitoringWatcher(list.Select(l => l.ID_MONITORING_WATCHER).Distinct().ToArray(), false,autoTransaction, transactionLevel , commandTimeout).ToDictionary(l => l.ID_MONITORING_WATCHER);
                var mapDataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel , commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
                foreach (var item in list)
                {
                    // A missing key gives null, and the setter then resets the foreign key to 0,
                    // so the record loses its watcher id.
                    item.MonitoringWatcher = mapMonitoringWatcher.TryGetValue(item.ID_MONITORING_WATCHER);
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
        private static void LoadCustomData(ref List<OpMonitoringWatcherData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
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
            if (obj is OpMonitoringWatcherData)
            {
                // Ordering is by ToString text, so id 10 sorts before id 9. A different type gives
                // 0.
                return ToString() == null ? 0 : ToString().CompareTo(((OpMonitoringWatcherData)obj).ToString());
            }
            return 0;
        }
        /// <summary>
        /// Compares this to another Object
        /// </summary>
        /// <param name="other">Object to compare to</param>
        /// <returns>true, if the objects are the same</returns>
        public bool Equals(OpMonitoringWatcherData other)
        {
            if (other == null) return false;
            // Equality uses only the id, so all unsaved objects with id 0 count as equal.
            return (this.IdMonitoringWatcherData.Equals(other.IdMonitoringWatcherData));
        }
        /// <summary>
        /// <see cref="Object.Equals(object)"/>
        /// </summary>
        /// <param name="obj"><see cref="Object.Equals(object)"/></param>
        /// <returns><see cref="Object.Equals(object)"/></returns>
        public override bool Equals(object obj)
        {
            if (obj is OpMonitoringWatcherData)
            {
                // This must stay consistent with Equals(OpMonitoringWatcherData) and with
                // GetHashCode.
                return this.IdMonitoringWatcherData == ((OpMonitoringWatcherData)obj).IdMonitoringWatcherData;
            }
            return base.Equals(obj);
        }
        /// <summary>
        /// <see cref="Object.Equals(object)"/>
        /// </summary>
        /// <param name="left"><see cref="Object.Equals(object)"/></param>
        /// <param name="right"><see cref="Object.Equals(object)"/></param>
        /// <returns><see cref="Object.Equals(object)"/></returns>
        public static bool operator ==(OpMonitoringWatcherData left, OpMonitoringWatcherData right)
        {
            // The cast to object avoids recursing into this operator.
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
        public static bool operator !=(OpMonitoringWatcherData left, OpMonitoringWatcherData right)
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
            // Hashing uses the id, so changing the id after the object has been added to a hashed
            // collection makes it impossible to find.
            return this.IdMonitoringWatcherData.GetHashCode();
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
            // The default constructor sets OpState to New; this is overwritten at the end of the
            // method.
            OpMonitoringWatcherData ret = new OpMonitoringWatcherData();
            ret.IdData = this.IdData;
            ret.IdMonitoringWatcherData = this.IdMonitoringWatcherData;
            ret.IdMonitoringWatcher = this.IdMonitoringWatcher;
            ret.IdDataType = this.IdDataType;
            ret.Index = this.Index;
            // Value is copied by reference, not deep-copied.
            ret.Value = this.Value;
            if (dataProvider != null)
            {
                // With a provider, the clone is re-wrapped so its navigation properties load. That
                // new instance starts as Loaded.
                ret = ConvertList(new DB_MONITORING_WATCHER_DATA[] { ret }, dataProvider)[0];
            }
            // OpState is restored last so the clone keeps the original's state instead of New or
            // Loaded.
            ret.OpState = this.OpState;
            return ret;
        }

        /// <summary>
        /// Assigns the referenced objects from a given data provider.
        /// </summary>
        /// <param name="dataProvider">Provider to obtain the referenced object</param>

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Only DataType is refreshed here; MonitoringWatcher is left unchanged.
            DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion
    }
}
