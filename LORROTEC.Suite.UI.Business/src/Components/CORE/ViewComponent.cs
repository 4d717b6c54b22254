using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    public class ViewComponent : BaseComponent
    {
        #region Constants
        // RESOURCE KEY
        private const string InvalidValueResourceKey = "InvalidValue";
        // tabella OpView
        private const string DefaultActionView = "ACTION_DETAILS";
        private const string DefaultActorView = "ACTOR_DETAILS";
        private const string DefaultAlarmView = "ALARM_DETAILS";
        private const string DefaultAlarmEventView = "ALARM_EVENT_DETAILS";
        private const string DefaultDeviceView = "DEVICE_DETAILS";
        private const string DefaultDeviceConnectionView = "DEVICE_CONNECTION_DETAILS";
        private const string DefaultDistributorView = "DISTRIBUTOR_DETAILS";
        private const string DefaultIssueView = "ISSUE_DETAILS";
        private const string DefaultLocationView = "LOCATION_DETAILS";
        private const string DefaultMeterView = "METER_DETAILS";
        private const string DefaultOperatorView = "OPERATOR_DETAILS";
        private const string DefaultRouteView = "ROUTE_DETAILS";
        private const string DefaultReportView = "REPORT_DETAILS";
        private const string DefaultTaskView = "TASK_DETAILS";
        private const string DefaultSimCardView = "SIM_CARD_DETAILS";
        #endregion
        #region Services
        /// <summary>
        /// Restituisce una lista di viste ordinata per nome
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <returns></returns>
        public static List<OpView> GetViewConfiguration(IDataProvider dataProvider)
        {
            // Passes no view ids, so the selection rests only on the data-type filter in the
            // overload.
            return GetViewConfiguration(dataProvider, null);
        }

        /// <summary>
        /// Restituisce una lista di viste ordinata per nome
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <returns></returns>
        public static List<OpView> GetViewConfiguration(IDataProvider dataProvider, int[] idView)
        {
            // Creo la lista
            List<OpView> viewList = new List<OpView>();
            // Imposto la lista dei tipi di dato da ricercare
            List<long> dataTypes = new List<long> { 34501, 34505, 34504, 34503, 34506, 34507, 34508, 34509, 34510, 34511, 34512, 34502, 34513, 34514, 34515 };
            List<long> viewColumnDataTypes = new List<long> { 34701, 34702, 34703, 34704, 34705, 34706, 34707, 34708, 34709, 34710, 34712 };
            // The data types select which view attributes are loaded. 34501 is the one
            // LoadLorrotecServers later reads server ids from. A null idView, as passed by the
            // single-argument overload, is handed to the provider unchanged.
            viewList = dataProvider.GetViewFilter(true, true, false, idView, null, null, null, null, dataTypes);
            // Carico eventuali colonne
            if (viewList != null && viewList.Count > 0)
            {
                // Carico le viste con le colonne
                OpView.LoadViewColumns(ref viewList, dataProvider, viewColumnDataTypes);

                // Carico gli LorrotecServer destinati alle vedi
                LoadLorrotecServers(dataProvider, viewList);
            }
            // Restituisco la lista
            return viewList;
        }

        public static void LoadLorrotecServers(IDataProvider dataProvider, List<OpView> vList)
        {
            List<int> idLorrotecServer = new List<int>();
            foreach (OpView item in vList)
            {
                // Only values whose runtime type is exactly int are taken; an id stored as long,
                // short or string is skipped here and in the second pass, so such a view gets no
                // server attached.
                idLorrotecServer.AddRange(item.DataList.Where(d => d.IdDataType == 34501 && d.Value != null && d.Value is int).Select(d => Convert.ToInt32(d.Value)));
            }
            // Distinct keeps the provider query to one row per server when several views point at
            // the same one. The views still get their own references in the loop below.
            idLorrotecServer = idLorrotecServer.Distinct().ToList();
            // Every id gathered from the views must come back from GetLorrotecServer, because the
            // lookup on isDict below throws KeyNotFoundException for any missing id. ToDictionary
            // also throws if the provider returns two servers with the same IdLorrotecServer.
            Dictionary<int, OpLorrotecServer> isDict = dataProvider.GetLorrotecServer(idLorrotecServer.ToArray()).ToDictionary(d => d.IdLorrotecServer);
            foreach (OpView vItem in vList)
            {
                vItem.DataList.Where(d => d.IdDataType == 34501 && d.Value != null && d.Value is int).Select(d => Convert.ToInt32(d.Value)).ToList().ForEach(v =>
                {
                    // A view that lists the same server id twice gets that server added twice,
                    // because the per-view values are not deduplicated.
                    vItem.LorrotecServers.Add(isDict[v]);
                });
            }
        }

        /// <summary>
        /// Recupera dalle tabelle di configurazione le viste attive
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="module"></param>
        /// <returns></returns>
        public static Dictionary<long, OpView> GetActiveView(IDataProvider dataProvider, OpOperator oper, LORROTEC.Suite.Common.Enums.Module module)
        {
            // Recupero dalla lista di costanti disponibili i valori delle costanti delle viste dal tipo di dato ACTIVE_<entità>_VIEW
            List<Tuple<string, long>> viewDataType = DataType.GetIds("ACTIVE_");
            // Recupero solo i valori ID che iniziano per ACTIVE e finiscono per _VIEW
            viewDataType = viewDataType.Where(t => t.Item1.StartsWith("ACTIVE_") && t.Item1.EndsWith("_VIEW")).ToList();
            // Log
            BaseComponent.Log(EventID.Forms.ActiveViewToGet, true, string.Join(",", viewDataType.Select(d => d.Item1)));
            // Se ci sono viste attive
            if (viewDataType.Count > 0)
            {
                // Ricerco le viste nel DB
                Dictionary<long, OpView> viewDict = GetActiveView(dataProvider, oper, module, viewDataType.Select(t => t.Item2).Distinct().ToArray());
                // Se il Dictionary e` Null lo imposto comunque. Questo accade se le viste sono temporaneamente assenti/inesistenti
                if (viewDict == null) viewDict = new Dictionary<long, OpView>();
                // Rimuovo le viste null poiche` non valide
                viewDict.Where(d => d.Value == null).Select(d => d.Key).ToList().ForEach(d =>
                {
                    // The keys are collected into a list first because removing entries while
                    // enumerating the dictionary would throw InvalidOperationException.
                    viewDict.Remove(d);
                });
                // Restituisco il ritorno
                return viewDict;
            }
            // Restituisco un dizionario vuoto se non ci sono viste attive
            return new Dictionary<long, OpView>();
        }

        /// <summary>
        /// Recupera dalle tabelle di configurazione le viste attive
        /// </summary>
        /// <param name="oper"></param>
        /// <param name="module"></param>
        /// <returns></returns>
        public static Dictionary<long, OpView> GetActiveView(IDataProvider dataProvider, OpOperator oper, LORROTEC.Suite.Common.Enums.Module module, long[] idViewDataType)
        {
            Dictionary<long, OpView> retVal = new Dictionary<long, OpView>();
            // Faccio il controllo delle viste per ogni tipo di dato
            foreach (long dataTypeId in idViewDataType.Distinct())
            {
                // Each data type is resolved on its own, so one type that throws, for example
                // because it has two active values at one level, aborts the whole dictionary.
                retVal[dataTypeId] = GetActiveView(dataProvider, oper, module, dataTypeId);
            }
            // Restituisco la lista
            return retVal;
        }

        /// <summary>
        /// Resolves one kind of record's view in a fixed order: the operator's own setting, then
        /// the distributor's, then the module's, then the built-in default. The first level whose
        /// value resolves to an existing view wins. A level with two or more values throws instead
        /// of falling through. A level whose value points at a view that no longer exists falls
        /// through to the next one.
        /// </summary>
        public static OpView GetActiveView(IDataProvider dataProvider, OpOperator loggedOperator, LORROTEC.Suite.Common.Enums.Module module, long idViewDataType)
        {
            try
            {
                // Definizione return
                OpView retVal = null;

                #region Vista Operatore
                {
                    // Recupero eventuali valori per l'operatore corrente
                    List<OpOperatorData> opOperDataList = loggedOperator.DataList.Where(w => w.IdDataType == idViewDataType).ToList();
                    // Creo la variabile che conterra` il valore da ricercare
                    OpOperatorData opOperData = null;
                    // Se ci sono piu` di un valore segnalo
                    if (opOperDataList != null && opOperDataList.Count > 1)
                    {
                        // Lancio l'eccezione
                        throw new Exception(DescrComponent.GetResource("ThereIsMoreThanOneActiveView", loggedOperator, ResourcesText.ThereIsMoreThanOneActiveView));
                    }
                    // Se ce n'e` al piu` uno
                    if (opOperDataList != null && opOperDataList.Count > 0)
                    {
                        // Per prima cosa recupero il primo elemento dalla lista
                        opOperData = opOperDataList.First();
                        // Se l'eleemento non e` Null e il Valore non e` Null, eseguo la conversione
                        if (opOperData != null && opOperData.Value != null && !string.IsNullOrEmpty(opOperData.Value.ToString()))
                        {
                            // Recupero la vista associata
                            retVal = GetViewConfiguration(dataProvider, new int[] { Convert.ToInt32(opOperData.Value) }).FirstOrDefault();
                            // Se il Valore e` diverso da Null esco
                            if (retVal != null) return retVal;
                        }
                    }
                }
                #endregion
                #region Vista Distributore
                {
                    // Recupero la vista nel caso in cui ci sia una definizione per il distributore
                    List<OpDistributorData> opDistDataList = dataProvider.GetDistributorDataFilter(false, false, null, new int[] { loggedOperator.IdDistributor }, new long[] { idViewDataType });
                    // Creo la variabile che conterra` il valore da ricercare
                    OpDistributorData opDistData = null;
                    // Se ci sono piu` di un valore segnalo
                    if (opDistDataList != null && opDistDataList.Count > 1)
                    {
                        // Lancio l'eccezione
                        throw new Exception(DescrComponent.GetResource("ThereIsMoreThanOneActiveView", loggedOperator, ResourcesText.ThereIsMoreThanOneActiveView));
                    }
                    // Se ce n'e` al piu` uno
                    if (opDistDataList != null && opDistDataList.Count > 0)
                    {
                        // Per prima cosa recupero il primo elemento dalla lista
                        opDistData = opDistDataList.First();
                        // Se l'eleemento non e` Null e il Valore non e` Null, eseguo la conversione
                        if (opDistData != null && opDistData.Value != null && !string.IsNullOrEmpty(opDistData.Value.ToString()))
                        {
                            // Recupero la vista associata
                            retVal = GetViewConfiguration(dataProvider, new int[] { Convert.ToInt32(opDistData.Value) }).FirstOrDefault();
                            // Se il Valore e` diverso da Null esco
                            if (retVal != null) return retVal;
                        }
                    }

                }
                #endregion
                #region Vista Modulo
                {
                    // Creo la variabile che conterra` il valore da ricercare
                    OpModuleData opModuleData = dataProvider.GetModule((int)module).DataList.FirstOrDefault(f => f.IdDataType == idViewDataType);
                    // Se non c'e` la vista del modulo ricerco la vista nel database per la tipologia passata come argomento
                    if (opModuleData == null || opModuleData.Value == null)
                    {
                        // Ricerco la tipologia/modulo
                        List<OpModuleData> opModDataList = dataProvider.GetModuleDataFilter(false, false, null, new int[] { (int)module }, new long[] { idViewDataType });
                        // Se ci sono piu` di un valore segnalo
                        if (opModDataList != null && opModDataList.Count > 1)
                        {
                            // Lancio l'eccezione
                            throw new Exception(DescrComponent.GetResource("ThereIsMoreThanOneActiveView", loggedOperator, ResourcesText.ThereIsMoreThanOneActiveView));
                        }
                        // Se ce n'e` al piu` uno
                        if (opModDataList != null && opModDataList.Count > 0)
                        {
                            // Per prima cosa recupero il primo elemento dalla lista
                            opModuleData = opModDataList.First();
                        }
                    }
                    // Se l'elemento non e` Null e il Valore non e` Null, eseguo la conversione
                    if (opModuleData != null && opModuleData.Value != null && !string.IsNullOrEmpty(opModuleData.Value.ToString()))
                    {
                        // Recupero la vista associata
                        retVal = GetViewConfiguration(dataProvider, new int[] { Convert.ToInt32(opModuleData.Value) }).FirstOrDefault();
                        // Se il Valore e` diverso da Null esco
                        if (retVal != null) return retVal;
                    }

                }
                #endregion
                // Recupero la vista dalla configurazione di default
                OpView defaultView = GetDefaultViewDefinition(dataProvider, idViewDataType);
                // Null means no view is available for this data type. A default whose OpState
                // reports DataNotAvailable is treated as missing, not returned as a usable view.
                if (defaultView == null || defaultView.OpState == OpChangeState.DataNotAvailable) return null;
                else return defaultView;
            }
            catch (Exception e)
            {
                // Rethrowing with "throw e" resets the stack trace to this line.
                throw e;
            }
        }

        /// <summary>
        /// Builds an unsaved view with IdView 0, which CheckIfDefaultViewDefinition recognises. It
        /// holds exactly two primary-key columns: a type-specific key with IdViewColumn 1, then the
        /// common 10089 key with IdViewColumn 2. Any data type not listed here throws.
        /// </summary>
        public static OpView GetDefaultViewDefinition(IDataProvider dataProvider, long idViewDataType)
        {
            OpView retVal = new OpView();
            // The default definition is tagged for the local SQLite-net store, not for a
            // server-side database.
            retVal.DatabaseType = DatabaseType.SQLiteNET;
            int indexNbr = 1;
            switch (idViewDataType)
            {
                case DataType.ACTIVE_LOCATION_VIEW:
                    retVal.Name = ViewComponent.DefaultLocationView;
                    retVal.IdReferenceType = (int)ReferenceType.Location;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10002,
                        IdViewColumn = indexNbr,
                        Name = 10002.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_DEVICE_VIEW:
                    retVal.Name = ViewComponent.DefaultDeviceView;
                    retVal.IdReferenceType = (int)ReferenceType.Device;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10004,
                        IdViewColumn = indexNbr,
                        Name = 10004.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_METER_VIEW:
                    retVal.Name = ViewComponent.DefaultMeterView;
                    retVal.IdReferenceType = (int)ReferenceType.Meter;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10003,
                        IdViewColumn = indexNbr,
                        Name = 10003.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_OPERATOR_VIEW:
                    retVal.Name = ViewComponent.DefaultOperatorView;
                    retVal.IdReferenceType = (int)ReferenceType.Operator;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10032,
                        IdViewColumn = indexNbr,
                        Name = 10032.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_ISSUE_VIEW:
                    retVal.Name = ViewComponent.DefaultIssueView;
                    retVal.IdReferenceType = (int)ReferenceType.Issue;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10033,
                        IdViewColumn = indexNbr,
                        Name = 10033.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_TASK_VIEW:
                    retVal.Name = ViewComponent.DefaultTaskView;
                    retVal.IdReferenceType = (int)ReferenceType.Task;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10031,
                        IdViewColumn = indexNbr,
                        Name = 10031.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_DISTRIBUTOR_VIEW:
                    retVal.Name = ViewComponent.DefaultDistributorView;
                    retVal.IdReferenceType = (int)ReferenceType.Distributor;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10005,
                        IdViewColumn = indexNbr,
                        Name = 10005.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_ALARM_VIEW:
                    retVal.Name = ViewComponent.DefaultAlarmView;
                    retVal.IdReferenceType = (int)ReferenceType.Alarm;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10090,
                        IdViewColumn = indexNbr,
                        Name = 10090.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_ACTOR_VIEW:
                    retVal.Name = ViewComponent.DefaultActorView;
                    retVal.IdReferenceType = (int)ReferenceType.Actor;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10045,
                        IdViewColumn = indexNbr,
                        Name = 10045.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_ROUTE_VIEW:
                    retVal.Name = ViewComponent.DefaultRouteView;
                    retVal.IdReferenceType = (int)ReferenceType.Route;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10095,
                        IdViewColumn = indexNbr,
                        Name = 10095.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_ACTION_VIEW:
                    retVal.Name = ViewComponent.DefaultActionView;
                    retVal.IdReferenceType = (int)ReferenceType.Action;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10119,
                        IdViewColumn = indexNbr,
                        Name = 10119.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_SIM_CARD_VIEW:
                    retVal.Name = ViewComponent.DefaultSimCardView;
                    retVal.IdReferenceType = (int)ReferenceType.SimCard;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 28029,
                        IdViewColumn = indexNbr,
                        Name = 28029.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_REPORT_VIEW:
                    retVal.Name = ViewComponent.DefaultReportView;
                    retVal.IdReferenceType = (int)ReferenceType.Report;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10117,
                        IdViewColumn = indexNbr,
                        Name = 10117.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_ALARM_EVENT_VIEW:
                    retVal.Name = ViewComponent.DefaultAlarmEventView;
                    retVal.IdReferenceType = (int)ReferenceType.AlarmEvent;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10091,
                        IdViewColumn = indexNbr,
                        Name = 10091.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                case DataType.ACTIVE_DEVICE_CONNECTION_VIEW:
                    retVal.Name = ViewComponent.DefaultDeviceConnectionView;
                    retVal.IdReferenceType = (int)ReferenceType.DeviceConnection;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 28037,
                        IdViewColumn = indexNbr,
                        Name = 28037.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                // 4814 reuses the alarm-event view name of 4809 but with a different reference
                // type and key column, so the two defaults can only be told apart by
                // IdReferenceType.
                case DataType.ACTIVE_METER_ALARM_EVENT_VIEW:
                    retVal.Name = ViewComponent.DefaultAlarmEventView;
                    retVal.IdReferenceType = 89;
                    // Imposto le chiavi primarie
                    retVal.Columns.Add(new OpViewColumn()
                    {
                        PrimaryKey = true,
                        IdDataType = 10092,
                        IdViewColumn = indexNbr,
                        Name = 10092.ToString(),
                        IdViewColumnType = 2
                    });
                    break;
                default:
                    throw new Exception(string.Format("Unsupported default view {0}", DataType.GetName(idViewDataType)));
            }
            // The shared 10089 key always goes after the type-specific key, so it gets
            // IdViewColumn 2. Adding a case with more than one key column must advance indexNbr
            // itself, or the ids collide.
            indexNbr += 1;
            retVal.Columns.Add(new OpViewColumn()
            {
                PrimaryKey = true,
                IdDataType = 10089,
                IdViewColumn = indexNbr,
                Name = 10089.ToString(),
                IdViewColumnType = 2
            });
            // The check is always true here because retVal was created above. The step fills in
            // the DataType of every column, the shared key included, from the provider.
            if (retVal != null && retVal.Columns != null)
            {
                retVal.Columns.ForEach(c => c.DataType = dataProvider.GetDataType(c.IdDataType));
            }
            return retVal;
        }

        /// <summary>
        /// This must stay consistent with the cases of GetDefaultViewDefinition. For example,
        /// Device maps to 4797, which builds DEVICE_DETAILS keyed on 10004. 4814 has no reference
        /// type mapped to it, and an unmapped reference type throws.
        /// </summary>
        public static long GetActiveViewDataTypeByReferenceType(ReferenceType referenceType)
        {
            if (referenceType == ReferenceType.Actor) return DataType.ACTIVE_ACTOR_VIEW;
            else if (referenceType == ReferenceType.Action) return DataType.ACTIVE_ACTION_VIEW;
            else if (referenceType == ReferenceType.Alarm) return DataType.ACTIVE_ALARM_VIEW;
            else if (referenceType == ReferenceType.AlarmEvent) return DataType.ACTIVE_ALARM_EVENT_VIEW;
            else if (referenceType == ReferenceType.Distributor) return DataType.ACTIVE_DISTRIBUTOR_VIEW;
            else if (referenceType == ReferenceType.DeviceConnection) return DataType.ACTIVE_DEVICE_CONNECTION_VIEW;
            else if (referenceType == ReferenceType.Issue) return DataType.ACTIVE_ISSUE_VIEW;
            else if (referenceType == ReferenceType.Location) return DataType.ACTIVE_LOCATION_VIEW;
            else if (referenceType == ReferenceType.Device) return DataType.ACTIVE_DEVICE_VIEW;
            else if (referenceType == ReferenceType.Meter) return DataType.ACTIVE_METER_VIEW;
            else if (referenceType == ReferenceType.Operator) return DataType.ACTIVE_OPERATOR_VIEW;
            else if (referenceType == ReferenceType.Task) return DataType.ACTIVE_TASK_VIEW;
            else if (referenceType == ReferenceType.Route) return DataType.ACTIVE_ROUTE_VIEW;
            else if (referenceType == ReferenceType.Report) return DataType.ACTIVE_REPORT_VIEW;
            else if (referenceType == ReferenceType.SimCard) return DataType.ACTIVE_SIM_CARD_VIEW;
            else throw new Exception(string.Format("{0} ({1})", ResourcesText.UnsupportedReferenceType, referenceType));
        }

        /// <summary>
        /// Returns null when no view is given, without searching.
        /// </summary>
        public static OpViewColumn GetViewColumn(OpView view, long idDataType, string columnName = null, int indexNbr = 0, ViewColumnType viewColumnType = 0, OpViewColumn keyColumn = null)
        {
            // Creo il ritorno
            OpViewColumn retVal = null;
            // Esegu il ricerca all'interno della vista
            if (view != null)
            {
                retVal = view.GetViewColumn(idDataType, columnName, indexNbr, viewColumnType, keyColumn);
            }
            // Restituisco il ritorno
            return retVal;
        }

        /// <summary>
        /// Returns null, not an empty list, when no view is given.
        /// </summary>
        public static List<OpViewColumn> GetViewColumns(OpView view, long idDataType, string columnName = null, int indexNbr = 0, ViewColumnType viewColumnType = 0, OpViewColumn keyColumn = null)
        {
            // Creo il ritorno
            List<OpViewColumn> retVal = null;
            // Esegu il ricerca all'interno della vista
            if (view != null)
            {
                retVal = view.GetViewColumns(idDataType, columnName, indexNbr, viewColumnType, keyColumn);
            }
            // Restituisco il ritorno
            return retVal;
        }

        /// <summary>
        /// Gathers every column that hangs, directly or through further levels, off mainColumn
        /// through IdKeyViewColumn. For example, columns 5 and 6 keyed on 2, and 7 keyed on 5, give
        /// 5, 6, 7 for main column 2. A cycle in the key links recurses until the stack overflows.
        /// </summary>
        public static List<OpViewColumn> GetAllNestedColumns(IDataProvider dataProvider, OpView view, OpViewColumn mainColumn)
        {
            List<OpViewColumn> retVal = new List<OpViewColumn>();
            if (view != null && view.Columns != null && mainColumn != null)
            {
                List<OpViewColumn> commonVCList = view.Columns.Where(c => c.IdKeyViewColumn == mainColumn.IdViewColumn).ToList();
                if (commonVCList.Count > 0)
                {
                    retVal.AddRange(commonVCList);
                    foreach (OpViewColumn commonVc in commonVCList)
                    {
                        retVal.AddRange(GetAllNestedColumns(dataProvider, view, commonVc));
                    }
                }
            }
            // Distinct compares by OpViewColumn equality, so it removes repeated entries only as
            // far as that type defines equality.
            return retVal.Distinct().ToList();
        }

        /// <summary>
        /// A null view counts as the default too, so callers treat "no view" and "built-in default"
        /// alike.
        /// </summary>
        public static bool CheckIfDefaultViewDefinition(OpView view)
        {
            return view == null || view.IdView == 0;
        }
        #endregion

        #region Log
        /// <summary>
        /// Always logs against the CORE database.
        /// </summary>
        public static void AddLog(LogData logData, params object[] args)
        {
            Log(logData, DataBase.CORE, false, args);
        }
        #endregion
    }
}
