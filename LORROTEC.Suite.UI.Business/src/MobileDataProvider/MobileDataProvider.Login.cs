/*
 * Connects the mobile client to the remote collector service and keeps login, session, queue and
 * task data in a local SQLite database. Login, registration and password calls each open a
 * collector connection first and then make their requests through DBCollectorClient. Init creates
 * the SQLite wrapper that the session, queue and count methods read. Saves of tasks and meters go
 * to the collector or to the local database, depending on a flag. Task data rows read back from
 * SQLite are grouped into latches, and two static helpers test a time against a date condition.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.Data.DB;
using static LORROTEC.Suite.UI.Business.Objects.Custom.OpDashboard;
using LORROTEC.Suite.Services.Common.Components;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.Services.Common.Utils;
using LORROTEC.Suite.UI.Mobile.Common;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using Xamarin.Forms;
using System.Net.Http;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Business.Components.CORE;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IDataProvider, IMobileDataProvider
    {
        public virtual void Init()
        {
            // The session, queue and count methods below use SQLiteClient.Database, so they rely
            // on the wrapper created here.
            SQLiteClient = new SQLiteWrapper();
        }

        public virtual List<OpDataFormatGroupDetails> GetDataTypeFormatGroupFilter(int IdOperator, int IdDistributor)
        {
            // The format group id and the final flag are fixed here. Callers choose only the
            // operator and the distributor.
            return GetHierarchicalDataFormatGroupDetails(IdOperator, IdDistributor, 58, true);
        }

        public bool Login(string dbCollectorURL, string login, string password, out OpOperator loggedOperator, out string errorMsg, bool initDBCollectorProperties = true)
        {
            // Both out values are cleared first, so every early return leaves them defined.
            errorMsg = null;
            loggedOperator = null;
            
            try
            {
                // The option array alternates an option id with an object array of its arguments.
                // The time zone comes from the platform IRegionInfo service. On failure
                // CreateConnection fills errorMsg through its out parameter.
                var connectionResult = DBCollectorClient.CreateConnection(dbCollectorURL, login, password, null, out errorMsg, IdModule, CultureName,
                new object[] {
                            (int)Misc.SELECT_OPTION.GROUP_BY_DATATYPE, new object[] { (int)IdModule },
                             (int)Misc.SELECT_OPTION.TIMEZONE, new object[] { Xamarin.Forms.DependencyService.Get<IRegionInfo>().GetLocalTimeZoneID(), LORROTEC.Suite.Common.Enums.TimeZoneIdType.N0_Ana },
                             (int)Misc.SELECT_OPTION.SKIP_NULL_VALUES, new object[] {  }
                    }, initDBCollectorProperties: initDBCollectorProperties);

                if (!connectionResult)
                {
                    // On a failed connection the method returns before LoggedOperator is assigned,
                    // so the previously logged operator stays in place.
                    return false;
                }

                if (initDBCollectorProperties)
                {
                    // The operator is fetched only when the collector properties are initialised.
                    // Without that, loggedOperator stays null.
                    loggedOperator = DBCollectorClient.OpxGetLoggedOperator();
                }

                // After a successful connection made with initDBCollectorProperties false, this
                // sets LoggedOperator to null.
                LoggedOperator = loggedOperator;
                return connectionResult;
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a false result with their message, so callers see
                // failures only through the return value and errorMsg.
                errorMsg = ex.Message;
                return false;
            }
        }

        public void Logout()
        {
            // An unreachable server or an ended session must not stop the local logout.
            try
            {
                DBCollectorClient.Logout(DBCollectorClient.Session);
            }
            catch (Exception)
            {
            }
        }

        public OpOperator RegisterOperator(string dbCollectorURL, string contactString, string cultureName, object args)
        {
            // The result of CreateConnection is not checked. The registration request below is
            // sent whether or not the connection succeeded.
            DBCollectorClient.CreateConnection(dbCollectorURL, IdModule, CultureName,
                new object[] {
                            (int)Misc.SELECT_OPTION.GROUP_BY_DATATYPE, new object[] { (int)IdModule },
                             (int)Misc.SELECT_OPTION.SKIP_NULL_VALUES, new object[] { } }
                         );
            // args is cast directly, so anything other than a List of OpRegisterOperatorParam
            // throws InvalidCastException to the caller.
            return DBCollectorClient.OpxRegisterOperator(contactString, null, (List<DBCollectorWrapper.OpRegisterOperatorParam>)args);
        }

        public Dictionary<string, OpLorrotecServer> GetTargetDBCollectorURL(string dbCollectorURL, string login, string password, out string errorMsg, bool useDBCollector = false)
        {
            errorMsg = null;
            var res = new Dictionary<string, OpLorrotecServer>();
            long IdDataType = 3861;
            try
            {
                OpOperator loggedOperator;
                // The login runs with initDBCollectorProperties false. Login then leaves
                // loggedOperator null, so the settings lookup below uses operator id 0.
                if (!Login(dbCollectorURL, login, password, out loggedOperator, out errorMsg, initDBCollectorProperties: false))
                    return res;

                // Only the first element of the returned settings is read, and it is expected to
                // hold an object array of server entries.
                var settings = DBCollectorClient.OpxGetOperatorSettings(loggedOperator?.IdOperator
                                                        ?? 0, new[] { IdDataType }, new[] { typeof(OpLorrotecServer) })[0] as object[];

                // Outcomes differ by case: a failed login returns the empty dictionary, missing
                // settings return null, and an exception returns the empty dictionary.
                if (settings == null || settings.Length == 0 || settings[0] == null)
                    return null;

                // Entries are keyed by StandardDescription. Two servers with the same description
                // make ToDictionary throw, and the catch below then returns the empty dictionary.
                return new List<OpLorrotecServer>(settings.Select(q => (OpLorrotecServer)q)).ToDictionary(q => q.StandardDescription);
            }
            catch (Exception)
            {
            }

            return res;
        }

        public void ResetOperatorPassword(string dbCollectorURL, string login, bool autoGeneratePassword)
        {
            // If the connection fails, the method returns without any signal to the caller.
            if (!DBCollectorClient.CreateConnection(dbCollectorURL, IdModule, CultureName,
                 new object[] {
                            (int)Misc.SELECT_OPTION.GROUP_BY_DATATYPE, new object[] { 58 },
                             (int)Misc.SELECT_OPTION.SKIP_NULL_VALUES, new object[] { } })
                )
            {
                return;
            }

            DBCollectorClient.OpxResetOperatorPassword(login, IdModule, autoGeneratePassword);
        }

        public void ChangeOperatorPassword(string dbCollectorURL, int? idOperator, string guid, string password, string oldPassword)
        {
            // The culture is fixed to "en-US" here, whereas ResetOperatorPassword passes
            // CultureName.
            if (!DBCollectorClient.CreateConnection(dbCollectorURL, IdModule, "en-US",
                 new object[] {
                            (int)Misc.SELECT_OPTION.GROUP_BY_DATATYPE, new object[] { 58 },
                             (int)Misc.SELECT_OPTION.SKIP_NULL_VALUES, new object[] { } })
                )
            {
                return;
            }

            DBCollectorClient.OpxChangeOperatorPassword(idOperator, guid, password, oldPassword);
        }


        public Dictionary<long, object> GetOperatorSettingsDictionary(int idOperator, long[] idDataTypes)
        {
            try
            {
                var operatorSettings = DBCollectorClient.OpxGetOperatorSettings(idOperator, idDataTypes);
                // Zip pairs the results with the requested ids by position and stops at the
                // shorter sequence. A null result returns null, and a duplicated id makes
                // ToDictionary throw, which the catch turns into an empty dictionary.
                return operatorSettings?.Zip(idDataTypes, (settings, idDataType) => new { settings, idDataType })
                                .ToDictionary(q => q.idDataType, q => q.settings);
            }
            catch
            {
                return new Dictionary<long, object>();
            }
        }

        public byte[] GetDatabase(int idOperator)
        {
            // The timing scope wraps only the download call, so the measured time covers that call
            // alone.
            using (new TraceExecutionTime(String.Format("Method name: {0}", nameof(GetDatabase)), 1000, new LogData(1004, LogLevel.Warning, "Execution EXCEEDED: {0}")))
            {
                return DBCollectorClient.OpxGetOperatorDatabaseFile();
            }
        }


        public string GetDatabaseFileURL()
        {
            return DBCollectorClient.OpxGetOperatorDatabaseFileUrl();
        }


        public void SaveSession(OpOperator loggedOperator, string dbCollectorUrl)
        {
            // Without an open local database, nothing is saved or cleared.
            if (SQLiteClient.Database == null)
                return;

            // A null operator together with an empty URL means the stored sessions are deleted
            // instead of written.
            if (loggedOperator == null && string.IsNullOrEmpty(dbCollectorUrl))
            {
                SQLiteClient.Database.DeleteAll<SQLiteDB.USER_SESSION>();
                return;
            }

            // Every save uses ID_USER_SESSION 0, and RestoreSession reads only the first row of
            // the table.
            var session = new SQLiteDB.USER_SESSION
            {
                ID_USER_SESSION = 0,
                LOGIN = loggedOperator.Login,
                PASSWORD = loggedOperator.Password,
                DBCOLLECTOR_URL = dbCollectorUrl,
            };

            SQLiteClient.Database.InsertOrReplace(session);
        }

        public (string login, string password, string dbCollectorUrl) RestoreSession()
        {
            // The null-conditional operators make a missing database return the empty tuple as
            // well.
            var session = SQLiteClient.Database?.Table<SQLiteDB.USER_SESSION>()?.FirstOrDefault();
            if (session == null)
                return (null, null, null);

            var login = session.LOGIN;
            var password = session.PASSWORD;
            var dbCollectorUrl = session.DBCOLLECTOR_URL;

            return (login, password, dbCollectorUrl);
        }

        public virtual List<OpLocation> GetLocationFilter(object Columns, int PageNbr, int PageSize, string CustomWhereClause)
        {
            long totalCount;
            // The total row count returned by the filter is discarded, so callers get only the
            // requested page.
            return DBCollectorClient.OpxLocationFilter(Columns,
                                             PageNbr,
                                             PageSize,
                                             CustomWhereClause, out totalCount);
        }

        /// <summary>
        /// Reads the local LOCATION table through the filter above; the category is the location
        /// type. hasDevice / hasMeter ask for a current (not ended) LOCATION_EQUIPMENT row with a
        /// device / meter. The local database keeps no clog, communication, meter rule or
        /// configuration data, so those filters are refused; reload has no cache to bypass here.
        /// </summary>
        public virtual List<OpLocation> GetLocationFilter(bool loadNavigationProperties, bool loadCustomData, bool reload, long[] idLocation, int[] idLocationCategory, int[] idClogState, int[] idClogCause,
            int[] idCommunicationType, int[] idMeterRule, int[] idConfigurationType, bool? hasDevice, bool? hasMeter, long? limit, string where, List<long> limitionsData)
        {
            if (idClogState != null || idClogCause != null || idCommunicationType != null || idMeterRule != null || idConfigurationType != null)
                throw new NotSupportedException("The local database keeps no clog, communication, meter rule or configuration data of locations.");
            var clauses = new List<string>();
            // The caller's where text is wrapped in parentheses, so an OR inside it cannot bind to
            // the clauses added below.
            if (!string.IsNullOrEmpty(where)) clauses.Add($"({where})");
            // The subquery excludes rows with a null ID_LOCATION because in SQL a NOT IN over a
            // set that contains NULL matches no rows. For example, hasDevice false yields
            // "ID_LOCATION" NOT IN (SELECT ...).
            if (hasDevice != null) clauses.Add($"\"ID_LOCATION\" {(hasDevice.Value ? "" : "NOT ")}IN (SELECT \"ID_LOCATION\" FROM \"LOCATION_EQUIPMENT\" WHERE \"SERIAL_NBR\" IS NOT NULL AND \"END_TIME\" IS NULL AND \"ID_LOCATION\" IS NOT NULL)");
            if (hasMeter != null) clauses.Add($"\"ID_LOCATION\" {(hasMeter.Value ? "" : "NOT ")}IN (SELECT \"ID_LOCATION\" FROM \"LOCATION_EQUIPMENT\" WHERE \"ID_METER\" IS NOT NULL AND \"END_TIME\" IS NULL AND \"ID_LOCATION\" IS NOT NULL)");
            // The combined clauses are joined with AND, or passed as null when none were added.
            // reload is always passed on as false.
            return GetLocationFilter(loadNavigationProperties, loadCustomData, false, idLocation, idLocationCategory, null, null, null, null, null, null, null, 1, limit,
                clauses.Count == 0 ? null : string.Join(" AND ", clauses), limitionsData);
        }

        public virtual OpLocation GetLocationOnline(long idLocation)
        {
            return DBCollectorClient.OpxGetLocation(idLocation);
        }

        public void AddQueueElement(object queueElement)
        {
            try
            {
                // An element of another type throws InvalidCastException here, which is swallowed,
                // so nothing is stored and the caller is not told.
                var single_element = (SQLiteDB.QUEUE_LIST)queueElement;
                SQLiteClient.Database.InsertOrReplace(single_element);
            }
            catch (Exception)
            { }
        }

        public void RemoveQueueElement(object queueElement)
        {
            try
            {
                // A null element is ignored. Delete failures are swallowed in the same way as in
                // AddQueueElement.
                if (queueElement != null)
                {
                    SQLiteClient.Database.Delete(queueElement);
                }
            }
            catch (Exception)
            { }
        }

        public void SaveQueue(List<object> queue)
        {
            if (queue != null && queue.Count > 0)
            {
                // Using the sqlite-net InsertAll overload with true inserts the whole queue in one
                // transaction. A null or empty queue writes nothing.
                SQLiteClient.Database.InsertAll(queue, true);
            }
        }

        public object GetQueue()
        {
            var queue_elements = SQLiteClient.Database.Table<SQLiteDB.QUEUE_LIST>().ToList();

            if (queue_elements == null || queue_elements.Count <= 0)
                return new List<SQLiteDB.QUEUE_LIST>();
            return queue_elements;
        }
        public List<OpTaskDataLatch> GetTaskDataLatchesAll(int idTask)
        {
            try
            {
                MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

                // Reads every task data row of the task from the local store with ReadUncommitted
                // isolation.
                var opTaskData = GetTaskDataFilter(false, false, null, new int[] { idTask }, null, null, null, null, true, IsolationLevel.ReadUncommitted);

                if (opTaskData == null)
                {
                    return new List<OpTaskDataLatch>();
                }

                var taskDataList = new List<SQLiteDB.TASK_DATA>();

                foreach (var item in opTaskData)
                {
                    // Each row is converted to the SQLite row type using the component culture
                    // before grouping.
                    taskDataList.Add(new SQLiteDB.TASK_DATA(item, BaseComponent.CultureInfo));
                }

                MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, MobileLogger.Params(taskDataList.Count));


                // Rows are grouped into latches by the pair (INDEX_NBR, ID_TASK). For example,
                // rows (task 7, index 0), (7, 0) and (7, 1) give two latches, the first holding
                // two data items.
                var list = new List<OpTaskDataLatch>();

                foreach (var item in taskDataList)
                {
                    // The latch is built before it is known whether it is needed. It is discarded
                    // when the row joins an existing latch.
                    var latch = ConvertTaskDataLatches(item);

                    if (list == null || list.Count == 0)
                    {
                        list.Add(latch);

                        // A row whose data type is 22559 and whose value parses as a date sets the
                        // latch Timestamp. Otherwise the latch keeps the UtcNow time given by
                        // ConvertTaskDataLatches.
                        if (item.ID_DATA_TYPE == 22559
                            && DateTime.TryParse(item.VALUE.ToString(), out var timeStamp))
                        {
                            list.Last().Timestamp = timeStamp;
                        }
                        continue;
                    }

                    // A linear search per row makes the grouping quadratic in the number of rows.
                    if (list.Exists(q => q.IndexNbr == item.INDEX_NBR && q.IdTask == item.ID_TASK))
                    {
                        var index = list.FindIndex(q => q.IndexNbr == item.INDEX_NBR && q.IdTask == item.ID_TASK);
                        list[index].DataList.Add(ConvertOpTaskData(item));

                        if (item.ID_DATA_TYPE == 22559
                            && DateTime.TryParse(item.VALUE.ToString(), out var timeStamp))
                        {
                            list[index].Timestamp = timeStamp;
                        }

                        continue;
                    }

                    list.Add(latch);

                    if (item.ID_DATA_TYPE == 22559
                        && DateTime.TryParse(item.VALUE.ToString(), out var timeStamp1))
                    {
                        list.Last().Timestamp = timeStamp1;
                    }
                }

                return list;
            }
            catch (Exception e)
            {
                // Any failure is logged and returned as an empty list, the same result as a task
                // with no data.
                MobileLogger.Log(EventID.DataProvider.GetMethod.Exception, MobileLogger.Params(e.Message, e));
                return new List<OpTaskDataLatch>();
            }
        }

        private OpTaskDataLatch ConvertTaskDataLatches(SQLiteDB.TASK_DATA data)
        {
            var taskData = new OpTaskData
            {
                ID_TASK_DATA = data.ID_TASK_DATA,
                IdTask = data.ID_TASK,
                IdDataType = data.ID_DATA_TYPE,
                INDEX_NBR = data.INDEX_NBR,
                Value = data.VALUE,
            };

            // The new latch starts with this row as its only data item and the current UTC time as
            // its timestamp.
            return new OpTaskDataLatch(data.ID_TASK, data.INDEX_NBR, new List<OpTaskData>() { taskData }, DateTime.UtcNow);
        }

        private OpTaskData ConvertOpTaskData(SQLiteDB.TASK_DATA data)
        {
            // Copies the same fields as ConvertTaskDataLatches, but without a latch around them.
            // It is used for rows appended to an existing latch.
            return new OpTaskData
            {
                ID_TASK_DATA = data.ID_TASK_DATA,
                IdTask = data.ID_TASK,
                IdDataType = data.ID_DATA_TYPE,
                INDEX_NBR = data.INDEX_NBR,
                Value = data.VALUE,
            };
        }

        public List<OpDashboard> GetOperatorDashboardConf(string dbCollectorURL, int idOperator)
        {
            return DBCollectorClient.OpxGetOperatorDashboardConf(idOperator);
        }

        public List<OpDashboardControl> GetOperatorDashboardData(int idOperator, int IdDashboard, int idGroup, LORROTEC.Suite.Common.Enums.DashboardItemClass? dashboardItemClass, List<long> idTypes)
        {
            return DBCollectorClient.OpxGetOperatorDashboardData(idOperator, IdDashboard, idGroup, dashboardItemClass, idTypes);
        }



        public static bool CompareTypeDateTimeCodeToDateTime(
            TypeDateTimeCode typeDateTime,
            DateTime time)
        {
            try
            {
                // A null condition never matches.
                if (typeDateTime == null)
                    return false;

                var compareResult = false;

                switch (typeDateTime.Mode)
                {
                    case TypeDateTimeCode.ModeType.NONE:
                        // NONE matches any time. NULL, and any mode whose needed dates are
                        // missing, leave the result false.
                        compareResult = true;
                        break;
                    case TypeDateTimeCode.ModeType.NULL:
                        break;
                    case TypeDateTimeCode.ModeType.BETWEEN:

                        // Both ends are inclusive. For a range 08:00 to 10:00, both 08:00 and
                        // 10:00 match.
                        if (typeDateTime.DateTime1 != null &&
                            typeDateTime.DateTime2 != null)
                            compareResult = typeDateTime.DateTime1.Value <= time &&
                                            time <= typeDateTime.DateTime2.Value;
                        break;
                    case TypeDateTimeCode.ModeType.DIFFERENT:

                        if (typeDateTime.DateTime1 != null)
                            compareResult = typeDateTime.DateTime1.Value != time;
                        break;
                    case TypeDateTimeCode.ModeType.EQUAL:

                        if (typeDateTime.DateTime1 != null)
                            compareResult = typeDateTime.DateTime1.Value == time;
                        break;
                    case TypeDateTimeCode.ModeType.LESSER:

                        // LESSER is true when time is before DateTime1. For example, DateTime1
                        // 10:00 and time 09:00 give true, while time 10:00 gives false.
                        if (typeDateTime.DateTime1 != null)
                            compareResult = typeDateTime.DateTime1.Value > time;
                        break;
                    case TypeDateTimeCode.ModeType.LESSEREQUAL:

                        // LESSEREQUAL also accepts a time equal to DateTime1.
                        if (typeDateTime.DateTime1 != null)
                            compareResult = (typeDateTime.DateTime1.Value >= time);
                        break;
                    case TypeDateTimeCode.ModeType.GREATEREQUAL:

                        if (typeDateTime.DateTime1 != null)
                            compareResult = time >= typeDateTime.DateTime1.Value;
                        break;
                    case TypeDateTimeCode.ModeType.GREATER:

                        // GREATER is true only when time is after DateTime1. With DateTime1 10:00,
                        // time 10:00 gives false.
                        if (typeDateTime.DateTime1 != null)
                            compareResult = time > typeDateTime.DateTime1.Value;
                        break;
                }

                return compareResult;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public static bool CompareTypeDateTimeCodeToDateTime(DateTime? dateTime1,
                                                             DateTime? dateTime2,
                                                             TypeDateTimeCode.ModeType mode,
                                                             DateTime time)
        {
            try
            {
                TypeDateTimeCode type   = null;
                var compareResult       = false;

                // Builds a condition from the separate arguments and then delegates to the
                // overload above. A NULL mode or a missing date leaves type null, which that
                // overload turns into false.
                switch (mode)
                {
                    case TypeDateTimeCode.ModeType.NONE:
                        type = TypeDateTimeCode.None();
                        break;
                    case TypeDateTimeCode.ModeType.NULL:
                        break;
                    case TypeDateTimeCode.ModeType.BETWEEN:

                        // BETWEEN needs both dates. The other dated modes use only dateTime1 and
                        // ignore dateTime2.
                        if (dateTime1 != null &&
                            dateTime2 != null)
                            type = TypeDateTimeCode.Between(dateTime1.Value, dateTime2.Value);
                        break;
                    case TypeDateTimeCode.ModeType.DIFFERENT:

                        if (dateTime1 != null)
                            type = TypeDateTimeCode.Different(dateTime1.Value);
                        break;
                    case TypeDateTimeCode.ModeType.EQUAL:

                        if (dateTime1 != null)
                            type = TypeDateTimeCode.Equal(dateTime1.Value);
                        break;
                    case TypeDateTimeCode.ModeType.LESSER:

                        if (dateTime1 != null)
                            type = TypeDateTimeCode.Lesser(dateTime1.Value);
                        break;
                    case TypeDateTimeCode.ModeType.LESSEREQUAL:

                        if (dateTime1 != null)
                            type = TypeDateTimeCode.LesserEqual(dateTime1.Value);
                        break;
                    case TypeDateTimeCode.ModeType.GREATEREQUAL:

                        if (dateTime1 != null)
                            type = TypeDateTimeCode.GreaterEqual(dateTime1.Value);
                        break;
                    case TypeDateTimeCode.ModeType.GREATER:

                        if (dateTime1 != null)
                            type = TypeDateTimeCode.Greater(dateTime1.Value);
                        break;
                }

                compareResult = CompareTypeDateTimeCodeToDateTime(type, time);

                return compareResult;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        public int Count(string tableName, string customWhereClause = null)
        {
            // The table name is inserted into the SQL text as given.
            string countQuery = String.Format("SELECT COUNT(*) FROM {0}", tableName);
            if (!String.IsNullOrEmpty(customWhereClause))
                countQuery += $" WHERE 1=1 AND {customWhereClause}";
            return this.SQLiteClient.Database.CreateCommand(countQuery).ExecuteScalar<int>();
        }
        public partial class SQLiteHelper
        {
            const int MAX_INSERT_LENGHT = 500;
        }

        public class DataProviderContext : IDisposable
        {
            /// <summary>
            /// Dispose does nothing, so wrapping this context in a using block releases no
            /// resources.
            /// </summary>
            public void Dispose()
            {
            }
        }

        public OpTask SaveTaskUsedEquipment(int IdTask, List<OpLocationEquipment> opLocationEquipment) => DBCollectorClient.OpxChangeTaskUsedEquipment(IdTask, opLocationEquipment);
        public OpFile SaveTaskAttachment(int IdTask, OpFile file) => DBCollectorClient.OpxSaveTaskAttachment(IdTask, file);
        public bool OpxIsTaskAttachmentSaved(int idTask, string physicalFileName, byte[] fileMd5) => DBCollectorClient.OpxIsTaskAttachmentSaved(idTask, physicalFileName, fileMd5);

        /// <summary>
        /// The single task id is wrapped in an array, and the collector returns an array of tasks.
        /// </summary>
        public OpTask[] ChangeTaskStatus(int ID_TASK, int status) => DBCollectorClient.OpxChangeTaskStatus(new[] { ID_TASK },status) ;

        public OpTask SaveTask(OpTask task,bool useDBCollector)
        {
            if (useDBCollector)
            {
                // A null task returns null on the collector path. Without the collector, the
                // method always returns null and saves nothing.
                if (task == null)
                {
                    return null;
                }
                // A negative IdTask is sent to the collector as 0, together with the IdTask of
                // each data item.
                if(task.IdTask < 0)
                {
                    task.IdTask = 0;
                    if (task.DataList != null && task.DataList.Count > 0)
                    {
                        task.DataList.ForEach(q => q.IdTask = 0);
                    }
                }
                return DBCollectorClient.OpxSaveTask(task);
            }
            else 
            {
                return null;
            }
        }

        public OpMeter SaveMeter(OpMeter meter, bool useDBCollector)
        {
            // A null meter returns null on both paths.
            if (meter == null)
            {
                return null;
            }
            if (useDBCollector) 
            {
                if (meter.IdMeter < 0)
                {
                    meter.IdMeter = 0;
                    if (meter.DataList != null && meter.DataList.Count > 0)
                    {
                        meter.DataList.ForEach(q => q.IdMeter = 0);
                    }
                }
                // Any IdData at or below 0 is sent as 0, while positive ids are kept.
                meter.DataList?.ForEach(q => q.IdData = q.IdData <= 0 ? 0 : q.IdData);
                return DBCollectorClient.OpxSaveMeter(meter);
            }
            else
            {
                // The local path uses SaveMeter(OpMeter), which assigns a new id when IdMeter is 0
                // and writes the row to SQLite. The stored id is copied back onto the meter.
                meter.IdMeter = SaveMeter(meter);
                return meter;
            }
        }

        public List<OpTaskDataLatch> SaveOpTaskDataLatch(List<OpTaskDataLatch> opTaskDataLatch)
        {
            return DBCollectorClient.OpxSaveTaskDataLatch(opTaskDataLatch);
        }

        public DB_ACTION[] GetActionFilter(long[] IdAction, long[] SerialNbr, long[] IdMeter,
                                           long[] IdLocation, int[] IdActionType, int[] IdActionStatus,
                                           long[] IdActionData, long[] IdActionParent, long[] IdDataArch,
                                           int[] IdModule, int[] IdOperator, int[] IdDistributor,
                                           TypeDateTimeCode StartDateFrom, TypeDateTimeCode StartDateTo,
                                           bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout)
            => DBCollectorClient.GetActionFilter(IdAction, SerialNbr, IdMeter, IdLocation, IdActionType, IdActionStatus, IdActionData, IdActionParent, IdDataArch, IdModule, IdOperator,
                                                            IdDistributor, StartDateFrom, StartDateTo, autoTransaction, transactionLevel, commandTimeout);

        public DB_ACTION_TYPE[] GetActionTypeFilter(int[] IdActionType, int[] IdActionTypeClass, string Name,string PluginName,long[] IdDescr, bool? IsActionDataFixed, long? topCount, string customWhereClause,
                                                    bool autoTransaction, IsolationLevel transactionLevel, int commandTimeout)
            => DBCollectorClient.GetActionTypeFilter(IdActionType, IdActionTypeClass, Name, PluginName,IdDescr, IsActionDataFixed, topCount, customWhereClause,
                                                     autoTransaction, transactionLevel, commandTimeout);
        public long SaveDataArchDW(LORROTEC.Suite.Data.DB.DW.DB_DATA_ARCH ToBeSaved, DB_DATA_TYPE ToBeSavedType)
        {
            return DBCollectorClient.SaveDataArchDW(ToBeSaved, ToBeSavedType);
        }
    }
}
