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
    /// This class represents an operational MonitoringWatcherType.
    /// </summary>
    [DataContract]
    [Serializable()]
    public class OpMonitoringWatcherType : DB_MONITORING_WATCHER_TYPE, IOpChangeState, IComparable, IEquatable<OpMonitoringWatcherType>
    {
        #region Private Fields

        /// <summary>
        /// Private Field for <see cref="OpLorrotecServer" /> Property
        /// </summary>
        private OpLorrotecServer _LorrotecServer;

        #endregion

        #region Public Properties
        /// <summary>
        /// Wrapper for the DB Field ID_MONITORING_WATCHER_TYPE.
        /// </summary>
        public int IdMonitoringWatcherType
        {
            get { return ID_MONITORING_WATCHER_TYPE; }
            set { ID_MONITORING_WATCHER_TYPE = value; }
        }
        /// <summary>
        /// Wrapper for the DB Field NAME.
        /// </summary>
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        /// <summary>
        /// Wrapper for the DB Field PLUGIN.
        /// </summary>
        public string Plugin
        {
            get { return PLUGIN; }
            set { PLUGIN = value; }
        }
        /// <summary>
        /// Wrapper for the DB Field ID_LORROTEC_SERVER.
        /// </summary>
        public int? IdLorrotecServer
        {
            get { return ID_LORROTEC_SERVER; }
            set { ID_LORROTEC_SERVER = value; }
        }
        /// <summary>
        /// General Property with Database Support for table LORROTEC_SERVER
        /// </summary>
        public OpLorrotecServer LorrotecServer
        {
            get
            {
                return _LorrotecServer;
            }
            set
            {
                _LorrotecServer = value;
                // A null server clears the nullable foreign key to null rather than 0, which
                // matches the column allowing nulls.
                ID_LORROTEC_SERVER = value == null ? (int?)null : (int?)value.ID_LORROTEC_SERVER;
            }
        }

        /// <summary>
        /// Operational State of the Object.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region Construction

        /// <summary>
        /// No OpState is set here, so new instances keep the default value of OpChangeState.
        /// </summary>
        public OpMonitoringWatcherType() : base()
        {
        }

        /// <summary>
        /// Copies the specified database entity into the operational object.
        /// </summary>
        /// <param name="clone">DB object to copy data from</param>
        public OpMonitoringWatcherType(DB_MONITORING_WATCHER_TYPE clone) : base(clone)
        {
        }

        /// <summary>
        /// <see cref="Object.ToString()"/>
        /// </summary>
        /// <returns><see cref="Object.ToString()"/></returns>
        public override string ToString()
        {
            // Returns NAME, which can be null; CompareTo handles that case.
            return NAME;
        }
        #endregion

        #region Conversion

        /// <summary>
        /// Converts a list of DB Entities into a list of Operational Beans.
        /// </summary>
        /// <param name="db_objects">DB Entity List</param>
        /// <param name="dataProvider">Data Provider to load Navigation Properties</param>        
        /// <returns>List of Operational Beans</returns>
        public static List<OpMonitoringWatcherType> ConvertList(DB_MONITORING_WATCHER_TYPE[] db_objects, IDataProvider dataProvider)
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
        public static List<OpMonitoringWatcherType> ConvertList(DB_MONITORING_WATCHER_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, 
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var ret = new List<OpMonitoringWatcherType>(db_objects.Length);
            // Entities are wrapped in input order. A null array throws when Length is read.
            db_objects.ToList().ForEach(db_object => ret.Add(new OpMonitoringWatcherType(db_object)));
            if (loadNavigationProperties)
            {
                // Navigation properties are loaded before custom data.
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
        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list skips the server query.
            if (list != null && list.Count > 0)
            {
                // Records without a server id are filtered out, so the query asks only for real
                // ids, with no duplicates. ToDictionary throws if the provider returns the same id
                // twice.
                var mapLorrotecServer = dataProvider.GetLorrotecServer(list.Where(l => l.ID_LORROTEC_SERVER.HasValue).Select(l => l.ID_LORROTEC_SERVER.Value).Distinct().ToArray(), false,autoTransaction, transactionLevel , commandTimeout).ToDictionary(l => l.ID_LORROTEC_SERVER);
                // Items with no server id are skipped and keep whatever LorrotecServer they had.
                foreach (var item in list.Where(l => l.ID_LORROTEC_SERVER.HasValue))
                {
                    // A server id that the provider did not find sets LorrotecServer to null, and
                    // the setter then clears ID_LORROTEC_SERVER to null.
                    item.LorrotecServer = mapLorrotecServer.TryGetValue(item.ID_LORROTEC_SERVER.Value);
                }
            }
        }
        #endregion

        #region Custom Code

        /// <summary>
        /// Is called with the converted values of a Load.
        /// </summary>
        /// <param name="list">List of Operational Objects</param>
        private static void LoadCustomData(ref List<OpMonitoringWatcherType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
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
            // Types are ordered by name. Any other type compares as 0.
            if (obj is OpMonitoringWatcherType)
            {
                // A null name compares as 0 against everything. If this name is not null but the
                // other name is null, string comparison puts this one after it.
                return ToString() == null ? 0 : ToString().CompareTo(((OpMonitoringWatcherType)obj).ToString());
            }
            return 0;
        }
        /// <summary>
        /// Compares this to another Object
        /// </summary>
        /// <param name="other">Object to compare to</param>
        /// <returns>true, if the objects are the same</returns>
        public bool Equals(OpMonitoringWatcherType other)
        {
            if (other == null) return false;
            // Equality uses only the id, so two types with different names but the same id are
            // equal.
            return (this.IdMonitoringWatcherType.Equals(other.IdMonitoringWatcherType));
        }
        /// <summary>
        /// <see cref="Object.Equals(object)"/>
        /// </summary>
        /// <param name="obj"><see cref="Object.Equals(object)"/></param>
        /// <returns><see cref="Object.Equals(object)"/></returns>
        public override bool Equals(object obj)
        {
            if (obj is OpMonitoringWatcherType)
            {
                // This must agree with Equals(OpMonitoringWatcherType) and with GetHashCode.
                return this.IdMonitoringWatcherType == ((OpMonitoringWatcherType)obj).IdMonitoringWatcherType;
            }
            return base.Equals(obj);
        }
        /// <summary>
        /// <see cref="Object.Equals(object)"/>
        /// </summary>
        /// <param name="left"><see cref="Object.Equals(object)"/></param>
        /// <param name="right"><see cref="Object.Equals(object)"/></param>
        /// <returns><see cref="Object.Equals(object)"/></returns>
        public static bool operator ==(OpMonitoringWatcherType left, OpMonitoringWatcherType right)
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
        public static bool operator !=(OpMonitoringWatcherType left, OpMonitoringWatcherType right)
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
            // The hash comes from the id, matching Equals. Changing the id while the object is
            // hashed makes it impossible to find.
            return this.IdMonitoringWatcherType.GetHashCode();
        }
        #endregion
    }
}
