using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    /// <summary>
    /// Classe OpMonitoringWatcherAlarmHistoryData
    /// </summary>
	[Serializable]
    [DataContract]
    public class OpMonitoringWatcherAlarmHistoryData : DB_MONITORING_WATCHER_ALARM_HISTORY_DATA, IComparable, IEquatable<OpMonitoringWatcherAlarmHistoryData>, IOpData, IOpChangeState, IOpDataProvider
    {
        /// <summary>
        /// ID univoco
        /// </summary>
        public Int64 IdMonitoringWatcherAlarmHistoryData { get { return this.ID_MONITORING_WATCHER_ALARM_HISTORY_DATA; } set { ID_MONITORING_WATCHER_ALARM_HISTORY_DATA = value; } }

        /// <summary>
        /// ID storico watcher alarm history
        /// </summary>
        public Int32 IdMonitoringWatcherAlarmHistory { get { return this.ID_MONITORING_WATCHER_ALARM_HISTORY; } set { ID_MONITORING_WATCHER_ALARM_HISTORY = value; } }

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
        /// Campo object MonitoringWatcherAlarmHistory
        /// </summary>
        [DataMember]
        private OpMonitoringWatcherAlarmHistory _MonitoringWatcherAlarmHistory;
        /// <summary>
        /// Setting the parent history also rewrites ID_MONITORING_WATCHER_ALARM_HISTORY, to 0 when
        /// null.
        /// </summary>
        public OpMonitoringWatcherAlarmHistory MonitoringWatcherAlarmHistory
        {
            get { return this._MonitoringWatcherAlarmHistory; }
            set
            {
                this._MonitoringWatcherAlarmHistory = value;
                this.ID_MONITORING_WATCHER_ALARM_HISTORY = (value == null) ? 0 : value.ID_MONITORING_WATCHER_ALARM_HISTORY;
            }
        }

		/// <summary>
        /// Campo object DataType
        /// </summary>
        [DataMember]
        private LORROTEC.Suite.UI.Business.Objects.CORE.OpDataType _DataType;
        /// <summary>
        /// Keeps ID_DATA_TYPE tied to the assigned data type; null sets it to 0.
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
        /// IdData and IdMonitoringWatcherAlarmHistoryData share one backing field.
        /// </summary>
        public Int64 IdData { get { return IdMonitoringWatcherAlarmHistoryData; } set { IdMonitoringWatcherAlarmHistoryData = value; } }

        public object ReferencedObject { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

		#region Costruttori
        /// <summary>
        /// Costruttore senza parametri
        /// </summary>
        public OpMonitoringWatcherAlarmHistoryData():base() { }

        /// <summary>
        /// Costruttore che dato un oggetto lo clona
        /// </summary>
        public OpMonitoringWatcherAlarmHistoryData(DB_MONITORING_WATCHER_ALARM_HISTORY_DATA clone):base(clone) { }
        #endregion

		#region metodi
        /// <summary>
        /// (ToString)
        /// </summary>
        /// <returns>Descrizione dell'istanza</returns>
        public override string ToString()
        {
            return "MonitoringWatcherAlarmHistoryData [" + IdMonitoringWatcherAlarmHistoryData.ToString() + "]";
        }
		#endregion

		#region convert

        /// <summary>
        /// Conversione di un DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[] in una List<OpMonitoringWatcherAlarmHistoryData>
        /// </summary>
		/// <param name="db_objects">oggetto DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[]</param>
        /// <param name="dataProvider">DataProvider da usare per il caricamento dei dati collegati</param>
        public static List<OpMonitoringWatcherAlarmHistoryData> ConvertList(DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[] db_objects, IDataProvider dataProvider)
        {
            // Loads both navigation properties and custom data with the default transaction
            // settings.
            return ConvertList(db_objects, dataProvider, true, true , false, System.Data.IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// Conversione di un DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[] in una List<OpMonitoringWatcherAlarmHistoryData>
        /// </summary>
        /// <param name="db_objects">oggetto DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[]</param>
        /// <param name="dataProvider">DataProvider da usare per il caricamento dei dati collegati</param>
        /// <param name="loadNavigationProperties">carica le proprietà di navigazione</param>
        /// <param name="loadCustomData">carica dati custom</param>
        /// <param name="autoTransaction">Indica se usare o meno la gestione automatizzata delle transazioni</param>
        /// <param name="transactionLevel">Indica il livello di isolamento per la gestione delle transazioni</param>
        /// <param name="commandTimeout">Indica il timeout del comando all'interno della connessione</param>
        public static List<OpMonitoringWatcherAlarmHistoryData> ConvertList(DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true , bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null; Length is read first.
            List<OpMonitoringWatcherAlarmHistoryData> ret = new List<OpMonitoringWatcherAlarmHistoryData>(db_objects.Length);

            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpMonitoringWatcherAlarmHistoryData(db_object));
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
        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherAlarmHistoryData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Fetches each distinct parent history once. This loads a full
                // OpMonitoringWatcherAlarmHistory per row, whose own ConvertList behaviour decides
                // whether its DataList is filled.
                var temp_MonitoringWatcherAlarmHistory = dataProvider.GetMonitoringWatcherAlarmHistoryDW(list.Select(l => l.ID_MONITORING_WATCHER_ALARM_HISTORY).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_WATCHER_ALARM_HISTORY);
                // ToDictionary throws on duplicate data type ids in the provider result.
                var temp_DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (var o in list)
                {
                    // A parent not returned by the provider leaves the reference null and resets
                    // the history id to 0.
                    o.MonitoringWatcherAlarmHistory = temp_MonitoringWatcherAlarmHistory.TryGetValue(o.ID_MONITORING_WATCHER_ALARM_HISTORY);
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
        private static void LoadCustomData(ref List<OpMonitoringWatcherAlarmHistoryData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }
        
		#endregion

		#region IComparable,IEquatable,==,!= e GetHashCode
        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringWatcherAlarmHistoryData)
            {
                // String ordering of the ToString text: "[100]" sorts before "[20]". Non-matching
                // types compare as 0.
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpMonitoringWatcherAlarmHistoryData).ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Equality depends only on IdMonitoringWatcherAlarmHistoryData; unsaved rows with id 0 all
        /// compare equal.
        /// </summary>
        public bool Equals(OpMonitoringWatcherAlarmHistoryData other)
        {
            if (other == null) return false;
            return (this.IdMonitoringWatcherAlarmHistoryData.Equals(other.IdMonitoringWatcherAlarmHistoryData));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpMonitoringWatcherAlarmHistoryData)
            {
                return (this.IdMonitoringWatcherAlarmHistoryData == (obj as OpMonitoringWatcherAlarmHistoryData).IdMonitoringWatcherAlarmHistoryData);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Explicit null test for the left operand, since left.Equals would throw on null.
        /// </summary>
        public static bool operator ==(OpMonitoringWatcherAlarmHistoryData left, OpMonitoringWatcherAlarmHistoryData right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (object.ReferenceEquals(right, null)) ? true : false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpMonitoringWatcherAlarmHistoryData left, OpMonitoringWatcherAlarmHistoryData right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (object.ReferenceEquals(right, null)) ? false : true;
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Uses the same id as Equals so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdMonitoringWatcherAlarmHistoryData.GetHashCode();
        }

        /// <summary>
        /// Copies scalar fields, then with a provider rebuilds through ConvertList to reload
        /// DataType and the parent history. IdMonitoringWatcherAlarmHistory is copied before
        /// that reload, so the parent lookup uses the original id.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpMonitoringWatcherAlarmHistoryData o = new OpMonitoringWatcherAlarmHistoryData();

            o.IdData = this.IdData;
            o.IdMonitoringWatcherAlarmHistoryData = this.IdMonitoringWatcherAlarmHistoryData;
            o.IdMonitoringWatcherAlarmHistory = this.IdMonitoringWatcherAlarmHistory;
            o.IdDataType = this.IdDataType;
            o.Index = this.Index;
            o.Value = this.Value;

            if (dataProvider != null)
            {
                // Replaces o with a new instance; only what the base copy constructor carries
                // survives.
                o = ConvertList(new DB_MONITORING_WATCHER_ALARM_HISTORY_DATA[] { o }, dataProvider)[0];
            }

            // Applied last because the reloaded instance does not carry OpState.
            o.OpState = this.OpState;

            return o;
        }
        #endregion

        #region Options
        /// <summary>
        /// Resolves only DataType; the parent history reference is untouched. dataProvider must not
        /// be null.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion
    }
}
