/*
 * Declares the storage contract a mobile client uses on top of IDataProvider. It covers session
 * work (login, logout, registration, password reset and change, saving and restoring session
 * values), filtered reads of locations, measurements, dashboards, actions and action types, and
 * saves of tasks, meters, attachments, operator settings and a queue of pending elements. Several
 * members take a DB collector URL or a useDBCollector flag as an argument. The interface itself
 * fixes no order of calls.
 */
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.DW;
using System.Collections.Generic;
using System.Data;

namespace LORROTEC.Suite.UI.Business.Objects.Util
{
    /// <summary>
    /// Abstraction over underlying storage mechanism
    /// </summary>
    public interface IMobileDataProvider : IDataProvider
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so any setup an implementation performs lives in
        /// its own state.
        /// </summary>
        void Init();

        /// <summary>
        /// customWhereClause defaults to null, so a caller may pass only the table name.
        /// </summary>
        int Count(string tableName, string customWhereClause = null);

        //Login process
        bool Login(string dbCollectorURL, string login, string password, out OpOperator loggedOperator, out string errorMsg, bool initDBCollectorProperties = true);

        //Ends the server session of the login
        void Logout();

        //Registration
        OpOperator RegisterOperator(string dbCollectorURL, string contactString, string cultureName, object args);
 
        //Operator password reset with OTP
        void ResetOperatorPassword(string dbCollectorURL, string login, bool autoGeneratePassword);

        /// <summary>
        /// idOperator is nullable, so a caller can leave it unset; guid, password and oldPassword
        /// are always passed.
        /// </summary>
        void ChangeOperatorPassword(string dbCollectorURL, int? idOperator, string guid, string password, string oldPassword);

        //Login and connection properties check
        Dictionary<string, OpLorrotecServer> GetTargetDBCollectorURL(string dbCollectorURL, string login, string password, out string errorMsg, bool useDBCollector = false);

        /// <summary>
        /// The result is keyed by long, and idDataTypes holds the data types the caller asks for.
        /// </summary>
        Dictionary<long, object> GetOperatorSettingsDictionary(int idOperator, long[] idDataTypes);

        //Functions in BA3
        byte[] GetDatabase(int idOperator);

        //Return DB collector URL of database file
        string GetDatabaseFileURL();

        //Save session properties
        void SaveSession(OpOperator loggedOperator, string dbCollectorUrl);

        (string login, string password, string dbCollectorUrl) RestoreSession();

        /// <summary>
        /// Parameter names here start in upper case, unlike most members; callers using named
        /// arguments must match them exactly.
        /// </summary>
        List<OpDataFormatGroupDetails> GetDataTypeFormatGroupFilter(int IdOperator, int IdDistributor);

        /// <summary>
        /// Columns is typed as object, and PageNbr with PageSize select one page of results.
        /// </summary>
        List<OpLocation> GetLocationFilter(object Columns, int PageNbr, int PageSize, string CustomWhereClause);

        /// <summary>
        /// Local locations by id and category (location type); limitionsData are the data types
        /// loaded into each DataList. A null filter leaves that part unfiltered.
        /// </summary>
        List<OpLocation> GetLocationFilter(bool loadNavigationProperties, bool loadCustomData, bool reload, long[] idLocation, int[] idLocationCategory, int[] idClogState, int[] idClogCause,
            int[] idCommunicationType, int[] idMeterRule, int[] idConfigurationType, bool? hasDevice, bool? hasMeter, long? limit, string where, List<long> limitionsData);

        /// <summary>
        /// Takes a single location id and returns one OpLocation, not a list.
        /// </summary>
        OpLocation GetLocationOnline(long idLocation);

        /// <summary>
        /// Every parameter has a default, so a call with no arguments compiles; the result is typed
        /// object and callers must cast it.
        /// </summary>
        object GetMeasuremenFilter(
            long[] IdLocation = null,
            long[] SerialNbr = null,
            long[] IdMeter = null,
            long[] IdDataType = null,
            TypeDateTimeCode Time = null,
            long? topCount = null,
            string customWhereClause = null,
            int commandTimeout = 0,
            bool useDBCollector = true
        );

        OpFile SaveIssueAttachment(OpIssue Issue, OpFile File);

        /// <summary>
        /// Takes the issue id, a physical file name and a byte array named fileMd5, not the OpIssue
        /// and OpFile that SaveIssueAttachment takes.
        /// </summary>
        bool OpxIsIssueAttachmentSaved(int idIssue, string physicalFileName, byte[] fileMd5);

        /// <summary>
        /// useDBCollector defaults to true here, while SaveTask and SaveMeter require the flag.
        /// </summary>
        void SaveOperatorSettings(int idOperator, List<OpOperatorData> settings, bool useDBCollector = true);

        // Queue
        void AddQueueElement(object queueElement);

        /// <summary>
        /// Queue elements are typed as object, so any element type can be added or removed.
        /// </summary>
        void RemoveQueueElement(object queueElement);

        /// <summary>
        /// Takes the whole queue as a list, while GetQueue returns it as object.
        /// </summary>
        void SaveQueue(List<object> queue);

        object GetQueue();

        /// <summary>
        /// Takes a single task id.
        /// </summary>
        List<OpTaskDataLatch> GetTaskDataLatchesAll(int idTask);

        OpTask SaveTaskUsedEquipment(int IdTask, List<OpLocationEquipment> opLocationEquipment);

        OpFile SaveTaskAttachment(int IdTask, OpFile file);

        bool OpxIsTaskAttachmentSaved(int idTask, string physicalFileName, byte[] fileMd5);

        List<OpTaskDataLatch> SaveOpTaskDataLatch(List<OpTaskDataLatch> opTaskDataLatch);

        /// <summary>
        /// Takes one task id but returns an array of tasks.
        /// </summary>
        OpTask[] ChangeTaskStatus(int ID_TASK, int status);

        OpTask SaveTask(OpTask task, bool useDBCollector);

        OpMeter SaveMeter(OpMeter meter, bool useDBCollector);


        //Dashboard
        List<OpDashboard> GetOperatorDashboardConf(string dbCollectorURL, int idOperator);

        /// <summary>
        /// dashboardItemClass is nullable, and idTypes is passed as a list.
        /// </summary>
        List<OpDashboardControl> GetOperatorDashboardData(int idOperator, int IdDashboard, int idGroup, DashboardItemClass? dashboardItemClass, List<long> idTypes);

        //CONFIG
        DB_ACTION[] GetActionFilter(
             long[] IdAction,
            long[] SerialNbr,
            long[] IdMeter,
            long[] IdLocation,
            int[] IdActionType,
            int[] IdActionStatus,
            long[] IdActionData,
            long[] IdActionParent,
            long[] IdDataArch,
            int[] IdModule,
            int[] IdOperator,
            int[] IdDistributor,
            TypeDateTimeCode StartDateFrom,
            TypeDateTimeCode StartDateTo,
            bool autoTransaction,
            IsolationLevel transactionLevel,
            int commandTimeout);

        /// <summary>
        /// No parameter has a default, so every argument must be supplied, including topCount and
        /// customWhereClause.
        /// </summary>
        DB_ACTION_TYPE[] GetActionTypeFilter(
         int[] IdActionType,
         int[] IdActionTypeClass,
         string Name,
         string PluginName,
         long[] IdDescr,
         bool? IsActionDataFixed,
         long? topCount,
         string customWhereClause,
         bool autoTransaction,
         IsolationLevel transactionLevel,
         int commandTimeout);

        /// <summary>
        /// Takes the row to save together with its data type row and returns a long.
        /// </summary>
        long SaveDataArchDW(DB_DATA_ARCH ToBeSaved, DB_DATA_TYPE ToBeSavedType);
    }
}
