/*
 * Opens a SQLite connection from the platform dependency service and makes sure a fixed set of
 * tables exists for the row types from SQLiteDB. All work happens in the constructor, which logs
 * failures instead of throwing them.
 */
using SQLite;
using System;

using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;

using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;

namespace LORROTEC.Suite.Services.Common.Components.IMREVAComponent
{
    public class SQLiteWrapper
    {
        /// <summary>
        /// Stays null if getting the connection fails.
        /// </summary>
        public SQLiteConnection Database { get; set; }
        public SQLiteWrapper()
        {
            try
            {
                // Get returns null when no ISQLite implementation is registered; that failure is
                // caught and logged below.
                Database = Xamarin.Forms.DependencyService.Get<ISQLite>().GetConnection();

                // CreateTable creates a table only if it is missing and otherwise adds new mapped
                // columns, so constructing the wrapper again keeps existing data.
                Database.CreateTable<DATA_FORMAT_GROUP_DETAILS>();
                Database.CreateTable<DATA>();
                Database.CreateTable<DATA_TYPE>();
                Database.CreateTable<DATA_TYPE_FORMAT>();
                Database.CreateTable<DATA_TYPE_GROUP>();
                Database.CreateTable<DATA_TYPE_IN_GROUP>();
                Database.CreateTable<DISTRIBUTOR>();
                Database.CreateTable<DISTRIBUTOR_DATA>();
                Database.CreateTable<MODULE>();
                Database.CreateTable<MODULE_DATA>();
                Database.CreateTable<DESCR>();
                Database.CreateTable<OPERATOR_DATA>();
                Database.CreateTable<OPERATOR>();
                Database.CreateTable<PROFILE>();
                Database.CreateTable<PROFILE_DATA>();
                Database.CreateTable<TASK_DATA>();
                Database.CreateTable<UNIT>();
                Database.CreateTable<QUEUE_LIST>();
                Database.CreateTable<DEPOSITORY_ELEMENT>();
                Database.CreateTable<MAPPING>();

                Database.CreateTable<IMRSE_PROC_ARG>();

                Database.CreateTable<REFERENCE_TYPE>();
                Database.CreateTable<USER_SESSION>();
            }
            catch (Exception ex)
            {
                // Tables after the failing call are left uncreated.
                UI.Mobile.Common.Logger.MobileLogger.Log(UI.Mobile.Common.Logger.EventID.Core.Exception, ex);
            }
        }
    }
}
