using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    /// <summary>
    /// Classe OpMonitoringWatcherAlarmData
    /// </summary>
	[Serializable]
    [DataContract]
    public class OpMonitoringWatcherAlarmData : DB_MONITORING_WATCHER_ALARM_DATA, IComparable, IEquatable<OpMonitoringWatcherAlarmData>, IOpData, IOpChangeState, IOpDataProvider
    {
        /// <summary>
        /// ID univoco
        /// </summary>
        public Int64 IdMonitoringWatcherAlarmData { get { return this.ID_MONITORING_WATCHER_ALARM_DATA; } set { ID_MONITORING_WATCHER_ALARM_DATA = value; } }

        /// <summary>
        /// ID alarm monitoring watcher
        /// </summary>
        public Int32 IdMonitoringWatcherAlarm { get { return this.ID_MONITORING_WATCHER_ALARM; } set { ID_MONITORING_WATCHER_ALARM = value; } }

        /// <summary>
        /// ID Tipo
        /// </summary>
        public Int64 IdDataType { get { return this.ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }

        /// <summary>
        /// Indice
        /// </summary>
        public Int32 Index { get { return this.INDEX; } set { INDEX = value; } }

        /// <summary>
        /// valore
        /// </summary>
        public Object Value { get { return this.VALUE; } set { VALUE = value; } }

		/// <summary>
        /// Campo object MonitoringWatcherAlarm
        /// </summary>
        [DataMember]
        private OpMonitoringWatcherAlarm _MonitoringWatcherAlarm;
        /// <summary>
        /// Setting the navigation object also overwrites the foreign key; assigning null resets
        /// ID_MONITORING_WATCHER_ALARM to 0 rather than leaving the old id.
        /// </summary>
        public OpMonitoringWatcherAlarm MonitoringWatcherAlarm
        {
            get { return this._MonitoringWatcherAlarm; }
            set
            {
                this._MonitoringWatcherAlarm = value;
                this.ID_MONITORING_WATCHER_ALARM = (value == null) ? 0 : value.ID_MONITORING_WATCHER_ALARM;
            }
        }

		/// <summary>
        /// Campo object DataType
        /// </summary>
        [DataMember]
        private LORROTEC.Suite.UI.Business.Objects.CORE.OpDataType _DataType;
        /// <summary>
        /// Keeps ID_DATA_TYPE in step with the object: null sets the id to 0, otherwise it copies
        /// the id of the assigned data type.
        /// </summary>
        public LORROTEC.Suite.UI.Business.Objects.CORE.OpDataType DataType
        {
            get { return this._DataType; }
            set
            {
                this._DataType = value;
                this.ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE;
            }
        }

		#region IOpObject
        /// <summary>
        /// IdData is an alias of IdMonitoringWatcherAlarmData, so writing either one changes both.
        /// </summary>
        public Int64 IdData { get { return IdMonitoringWatcherAlarmData; } set { IdMonitoringWatcherAlarmData = value; } }

        public object ReferencedObject { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

		#region Costruttori
        /// <summary>
        /// Costruttore senza parametri
        /// </summary>
        public OpMonitoringWatcherAlarmData():base() { }

        /// <summary>
        /// Costruttore che dato un oggetto lo clona
        /// </summary>
        public OpMonitoringWatcherAlarmData(DB_MONITORING_WATCHER_ALARM_DATA clone):base(clone) { }
        #endregion

		#region metodi
        /// <summary>
        /// (ToString)
        /// </summary>
        /// <returns>Descrizione dell'istanza</returns>
        public override string ToString()
        {
            return "MonitoringWatcherAlarmData [" + IdMonitoringWatcherAlarmData.ToString() + "]";
        }
		#endregion

		#region convert

        /// <summary>
        /// Conversione di un DB_MONITORING_WATCHER_ALARM_DATA[] in una List<OpMonitoringWatcherAlarmData>
        /// </summary>
		/// <param name="db_objects">oggetto DB_MONITORING_WATCHER_ALARM_DATA[]</param>
        /// <param name="dataProvider">DataProvider da usare per il caricamento dei dati collegati</param>
        public static List<OpMonitoringWatcherAlarmData> ConvertList(DB_MONITORING_WATCHER_ALARM_DATA[] db_objects, IDataProvider dataProvider)
        {
            // This overload loads both navigation properties and custom data, unlike the
            // optional-parameter overload's callers that may pass false.
            return ConvertList(db_objects, dataProvider, true, true , false, System.Data.IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// Conversione di un DB_MONITORING_WATCHER_ALARM_DATA[] in una List<OpMonitoringWatcherAlarmData>
        /// </summary>
        /// <param name="db_objects">oggetto DB_MONITORING_WATCHER_ALARM_DATA[]</param>
        /// <param name="dataProvider">DataProvider da usare per il caricamento dei dati collegati</param>
        /// <param name="loadNavigationProperties">carica le proprietà di navigazione</param>
        /// <param name="loadCustomData">carica dati custom</param>
        /// <param name="autoTransaction">Indica se usare o meno la gestione automatizzata delle transazioni</param>
        /// <param name="transactionLevel">Indica il livello di isolamento per la gestione delle transazioni</param>
        /// <param name="commandTimeout">Indica il timeout del comando all'interno della connessione</param>
        public static List<OpMonitoringWatcherAlarmData> ConvertList(DB_MONITORING_WATCHER_ALARM_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true , bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null; Length is read before any check. An empty array yields
            // an empty list and the loaders below return early.
            List<OpMonitoringWatcherAlarmData> ret = new List<OpMonitoringWatcherAlarmData>(db_objects.Length);

            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpMonitoringWatcherAlarmData(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        /// <summary>
        /// Caricamento delle proprietà di navigazione per le liste di oggetti
        /// </summary>
        /// <param name="list">Lista di riferimento</param>
        /// <param name="dataProvider">DataProvider da utilizzare</param>
        /// <param name="autoTransaction">Indica se usare o meno la gestione automatizzata delle transazioni</param>
        /// <param name="transactionLevel">Indica il livello di isolamento per la gestione delle transazioni</param>
        /// <param name="commandTimeout">Indica il timeout del comando all'interno della connessione</param>
        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherAlarmData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // One batched lookup per distinct alarm id; ids absent from the result leave the
                // navigation property null and, through the setter, reset the stored id to 0.
                var temp_MonitoringWatcherAlarm = dataProvider.GetMonitoringWatcherAlarmDW(list.Select(l => l.ID_MONITORING_WATCHER_ALARM).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_WATCHER_ALARM);
                // ToDictionary throws if the provider returns two entries with the same
                // ID_DATA_TYPE; Distinct keeps the request itself free of duplicates.
                var temp_DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (var o in list)
                {
                    // Assigning through the property rewrites ID_MONITORING_WATCHER_ALARM from the
                    // loaded object, or to 0 when no match was found.
                    o.MonitoringWatcherAlarm = temp_MonitoringWatcherAlarm.TryGetValue(o.ID_MONITORING_WATCHER_ALARM);
                    o.DataType = temp_DataType.TryGetValue(o.ID_DATA_TYPE);
                }
            }
        }

        /// <summary>
        /// Caricamento dei dati custom per le liste di oggetti
        /// </summary>
        /// <param name="list">Lista di riferimento</param>
        /// <param name="dataProvider">DataProvider da utilizzare</param>
        /// <param name="autoTransaction">Indica se usare o meno la gestione automatizzata delle transazioni</param>
        /// <param name="transactionLevel">Indica il livello di isolamento per la gestione delle transazioni</param>
        /// <param name="commandTimeout">Indica il timeout del comando all'interno della connessione</param>
        private static void LoadCustomData(ref List<OpMonitoringWatcherAlarmData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }
        
		#endregion

		#region IComparable,IEquatable,==,!= e GetHashCode
        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringWatcherAlarmData)
            {
                // Ordering is by the ToString text, so ids compare as strings: "[10]" sorts before
                // "[9]". Objects of other types compare as equal (0).
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpMonitoringWatcherAlarmData).ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Identity is the id alone; two unsaved objects with id 0 are equal even if their values
        /// differ.
        /// </summary>
        public bool Equals(OpMonitoringWatcherAlarmData other)
        {
            if (other == null) return false;
            return (this.IdMonitoringWatcherAlarmData.Equals(other.IdMonitoringWatcherAlarmData));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpMonitoringWatcherAlarmData)
            {
                return (this.IdMonitoringWatcherAlarmData == (obj as OpMonitoringWatcherAlarmData).IdMonitoringWatcherAlarmData);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Handles a null left side here because calling Equals on it would throw; a null right
        /// side is caught inside Equals.
        /// </summary>
        public static bool operator ==(OpMonitoringWatcherAlarmData left, OpMonitoringWatcherAlarmData right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (object.ReferenceEquals(right, null)) ? true : false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpMonitoringWatcherAlarmData left, OpMonitoringWatcherAlarmData right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (object.ReferenceEquals(right, null)) ? false : true;
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hash uses the same id as Equals, so changing the id of an object stored in a hash set or
        /// dictionary key loses it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdMonitoringWatcherAlarmData.GetHashCode();
        }

        /// <summary>
        /// Copies the scalar fields, then, with a provider, rebuilds the copy through ConvertList
        /// so the navigation properties are reloaded. IdMonitoringWatcherAlarm is copied before
        /// that reload.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpMonitoringWatcherAlarmData o = new OpMonitoringWatcherAlarmData();

            o.IdData = this.IdData;
            o.IdMonitoringWatcherAlarmData = this.IdMonitoringWatcherAlarmData;
            o.IdMonitoringWatcherAlarm = this.IdMonitoringWatcherAlarm;
            o.IdDataType = this.IdDataType;
            o.Index = this.Index;
            o.Value = this.Value;

            if (dataProvider != null)
            {
                // ConvertList returns new instances, so anything set on o before this line that
                // the base copy constructor does not carry is lost.
                o = ConvertList(new DB_MONITORING_WATCHER_ALARM_DATA[] { o }, dataProvider)[0];
            }

            // Set after the reload because ConvertList produces a fresh object whose OpState would
            // otherwise be the default.
            o.OpState = this.OpState;

            return o;
        }
        #endregion

        #region Options
        /// <summary>
        /// Only DataType is resolved; MonitoringWatcherAlarm is left unchanged. dataProvider must
        /// not be null.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion
    }
}
