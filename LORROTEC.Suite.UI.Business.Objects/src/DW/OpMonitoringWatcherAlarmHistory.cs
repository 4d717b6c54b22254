using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    /// <summary>
    /// Classe OpMonitoringWatcherAlarmHistory
    /// </summary>
	[Serializable]
    [DataContract]
    public class OpMonitoringWatcherAlarmHistory : DB_MONITORING_WATCHER_ALARM_HISTORY, IComparable, IEquatable<OpMonitoringWatcherAlarmHistory>, IOpObject<OpMonitoringWatcherAlarmHistoryData>
    {
        /// <summary>
        /// ID univoco
        /// </summary>
        public Int32 IdMonitoringWatcherAlarmHistory { get { return this.ID_MONITORING_WATCHER_ALARM_HISTORY; } set { ID_MONITORING_WATCHER_ALARM_HISTORY = value; } }

        /// <summary>
        /// ID alarm monitoring watcher
        /// </summary>
        public Int32 IdMonitoringWatcherAlarm { get { return this.ID_MONITORING_WATCHER_ALARM; } set { ID_MONITORING_WATCHER_ALARM = value; } }

        /// <summary>
        /// Timestamp
        /// </summary>
        public DateTime Timestamp { get { return this.TIMESTAMP; } set { TIMESTAMP = value; } }

		/// <summary>
        /// Campo object MonitoringWatcherAlarm
        /// </summary>
        private OpMonitoringWatcherAlarm _MonitoringWatcherAlarm;
        /// <summary>
        /// Keeps ID_MONITORING_WATCHER_ALARM in step with the object; null sets it to 0.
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

		#region IOpObject

        /// <summary>
        /// Boxes the int id; the setter uses Convert.ToInt32, so it accepts numeric types or
        /// numeric strings and throws on values outside Int32 range or non-numeric text.
        /// </summary>
        public object IdObject
        {
            get
            {
                return IdMonitoringWatcherAlarmHistory;
            }
            set
            {
                IdMonitoringWatcherAlarmHistory = Convert.ToInt32(value);
            }
        }

        #region Lista oggetti dipendenti
        /// <summary>
        /// Memorizza l'elenco dei dati storici dello storico watcher alarm
        /// </summary>
        public OpDataList<OpMonitoringWatcherAlarmHistoryData> DataList { get; set; }
        #endregion

        #region Formattazione dati
        /// <summary>
        /// Stringa di formattazione custom
        /// </summary>
        public String CustomFormatString { get; set; }
        #endregion

        #endregion

        #region Costruttori
        /// <summary>
        /// Costruttore senza parametri
        /// </summary>
        public OpMonitoringWatcherAlarmHistory() { DataList = new OpDataList<OpMonitoringWatcherAlarmHistoryData>(); }

        /// <summary>
        /// Costruttore che dato un oggetto lo clona
        /// </summary>
        public OpMonitoringWatcherAlarmHistory(DB_MONITORING_WATCHER_ALARM_HISTORY clone) : base(clone) { DataList = new OpDataList<OpMonitoringWatcherAlarmHistoryData>(); }
        #endregion

		#region metodi
        /// <summary>
        /// (ToString)
        /// </summary>
        /// <returns>Descrizione dell'istanza</returns>
        public override string ToString()
        {
            return "MonitoringWatcherAlarmHistory [" + IdMonitoringWatcherAlarmHistory.ToString() + "]";
        }
        #endregion

        #region convert

        /// <summary>
        /// Conversione di un DB_MONITORING_WATCHER_ALARM_HISTORY[] in una List<OpMonitoringWatcherAlarmHistory>
        /// </summary>
        /// <param name="db_objects">oggetto DB_MONITORING_WATCHER_ALARM_HISTORY[]</param>
        /// <param name="dataProvider">DataProvider da usare per il caricamento dei dati collegati</param>
        public static List<OpMonitoringWatcherAlarmHistory> ConvertList(DB_MONITORING_WATCHER_ALARM_HISTORY[] db_objects, IDataProvider dataProvider)
        {
            // This overload loads navigation properties but not the history data list, which
            // differs from the sibling data classes that load both.
            return ConvertList(db_objects, dataProvider, true, false, false, System.Data.IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// Conversione di un DB_MONITORING_WATCHER_ALARM_HISTORY[] in una List<OpMonitoringWatcherAlarmHistory>
        /// </summary>
        /// <param name="db_objects">oggetto DB_MONITORING_WATCHER_ALARM_HISTORY[]</param>
        /// <param name="dataProvider">DataProvider da usare per il caricamento dei dati collegati</param>
        /// <param name="loadNavigationProperties">carica le proprietà di navigazione</param>
        /// <param name="loadCustomData">carica dati custom</param>
        /// <param name="autoTransaction">Indica se usare o meno la gestione automatizzata delle transazioni</param>
        /// <param name="transactionLevel">Indica il livello di isolamento per la gestione delle transazioni</param>
        /// <param name="commandTimeout">Indica il timeout del comando all'interno della connessione</param>
        public static List<OpMonitoringWatcherAlarmHistory> ConvertList(DB_MONITORING_WATCHER_ALARM_HISTORY[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = false, bool loadCustomData = false, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null. Each new instance starts with an empty DataList from
            // the constructor.
            List<OpMonitoringWatcherAlarmHistory> ret = new List<OpMonitoringWatcherAlarmHistory>(db_objects.Length);

            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpMonitoringWatcherAlarmHistory(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                // Passes null for customDataTypes, so all data types are fetched for every history
                // entry.
                LoadCustomData(ref ret, dataProvider, null, autoTransaction, transactionLevel, commandTimeout);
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
        public static void LoadNavigationProperties(ref List<OpMonitoringWatcherAlarmHistory> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Alarms missing from the provider result leave MonitoringWatcherAlarm null and
                // reset the stored alarm id to 0 through the setter.
                var temp_MonitoringWatcherAlarm = dataProvider.GetMonitoringWatcherAlarmDW(list.Select(l => l.ID_MONITORING_WATCHER_ALARM).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_WATCHER_ALARM);

                foreach (var o in list)
                {
                    o.MonitoringWatcherAlarm = temp_MonitoringWatcherAlarm.TryGetValue(o.ID_MONITORING_WATCHER_ALARM);
                }
            }
        }

        /// <summary>
        /// Caricamento dei dati custom per le liste di oggetti
        /// </summary>
        /// <param name="list">Lista di riferimento</param>
        /// <param name="dataProvider">DataProvider da utilizzare</param>
        /// <param name="customDataTypes">Tipi di dato custom come filtro da passare al provider</param>
        /// <param name="autoTransaction">Indica se usare o meno la gestione automatizzata delle transazioni</param>
        /// <param name="transactionLevel">Indica il livello di isolamento per la gestione delle transazioni</param>
        /// <param name="commandTimeout">Indica il timeout del comando all'interno della connessione</param>
        public static void LoadCustomData(ref List<OpMonitoringWatcherAlarmHistory> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Returns before querying, so an empty list never reaches the provider with an empty
            // id array.
            if (list == null || list.Count == 0) return;

            // Ids are not de-duplicated; duplicates in the list make ToDictionary below throw.
            int[] ids = list.Select(d => d.IdMonitoringWatcherAlarmHistory).ToArray();

            List<OpMonitoringWatcherAlarmHistoryData> list_data = new List<OpMonitoringWatcherAlarmHistoryData>();

            // A null or empty filter means no type filter at all rather than no data.
            if (customDataTypes != null && customDataTypes.Count > 0)
                list_data.AddRange(dataProvider.GetMonitoringWatcherAlarmHistoryDataFilterDW(true, false, null, ids, customDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout));
            else
                list_data.AddRange(dataProvider.GetMonitoringWatcherAlarmHistoryDataFilterDW(true, false, null, ids, null, null, null, null, autoTransaction, transactionLevel, commandTimeout));

            if (list_data.Count > 0)
            {
                // Keyed by history id so each data row can be attached to its parent in one pass.
                var dict = list.ToDictionary(k => k.IdMonitoringWatcherAlarmHistory);
                // Throws KeyNotFoundException if the provider returns a row whose history id is
                // not in the list. Rows are appended, so calling this twice on the same list
                // duplicates entries in DataList.
                list_data.ForEach(d => dict[d.IdMonitoringWatcherAlarmHistory].DataList.Add(d));
            }
        }
		#endregion
		
		#region IComparable,IEquatable,==,!= e GetHashCode
        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringWatcherAlarmHistory)
            {
                // Compares the ToString text, so ids sort as strings ("[10]" before "[9]"); other
                // types compare as 0.
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpMonitoringWatcherAlarmHistory).ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Equality is by history id only; DataList and Timestamp play no part.
        /// </summary>
        public bool Equals(OpMonitoringWatcherAlarmHistory other)
        {
            if (other == null) return false;
            return (this.IdMonitoringWatcherAlarmHistory.Equals(other.IdMonitoringWatcherAlarmHistory));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpMonitoringWatcherAlarmHistory)
            {
                return (this.IdMonitoringWatcherAlarmHistory == (obj as OpMonitoringWatcherAlarmHistory).IdMonitoringWatcherAlarmHistory);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Null on the left is handled here since left.Equals would throw on it.
        /// </summary>
        public static bool operator ==(OpMonitoringWatcherAlarmHistory left, OpMonitoringWatcherAlarmHistory right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (object.ReferenceEquals(right, null)) ? true : false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpMonitoringWatcherAlarmHistory left, OpMonitoringWatcherAlarmHistory right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (object.ReferenceEquals(right, null)) ? false : true;
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hash matches Equals by using the id; do not change the id while the object is a
        /// dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdMonitoringWatcherAlarmHistory.GetHashCode();
        }
        #endregion
    }
}
