using SQLite;
using System;
using System.IO;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    class SQLiteWrapper : ISQLite
    {
        /// <summary>
        /// path to DataBase
        /// </summary>
        private string _dataBaseDirPath => LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils.Utils.GetPathIMREVA("DB", "imreva.db3");

        /// <summary>
        /// this method return the SQLiteConnection of the Database
        /// </summary>
        /// <returns></returns>
        public SQLiteConnection GetConnection()
        {
            try
            {
                // GetPathIMREVA with an empty file name gives the DB folder; it is created on
                // first use.
                if (!Directory.Exists(LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils.Utils.GetPathIMREVA("DB", "")))
                {
                    Directory.CreateDirectory(LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils.Utils.GetPathIMREVA("DB", ""));
                }
                // FullMutex serializes access, so the connection can be shared across threads. The
                // last argument keeps DateTime values out of tick storage.
                return new SQLiteConnection(_dataBaseDirPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, false);
            }
            catch (Exception)
            {
                // Every failure, including folder creation, gives a null connection, so callers
                // must check for null.
                return null;
            }
        }

        /// <summary>
        /// this method is used to delete and rewrite the Database in a specific folder
        /// </summary>
        /// <param name="fileBytes"></param>
        public void SaveDatabaseFile(byte[] fileBytes)
        {
            // Any open connection to the old file is not closed here.
            if (DatabaseExist())
                File.Delete(_dataBaseDirPath);

            if (!Directory.Exists(LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils.Utils.GetPathIMREVA("DB", "")))
            {
                Directory.CreateDirectory(LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils.Utils.GetPathIMREVA("DB", ""));
            }
            File.WriteAllBytes(_dataBaseDirPath, fileBytes);
        }
        /// <summary>
        /// this method is called to check if the database exist or not
        /// </summary>
        /// <returns></returns>
        public bool DatabaseExist()
        {
            if (File.Exists(_dataBaseDirPath))
                return true;

            return false;
        }
        public string PathToDB()
        {
            // This path is built with PathEVA, not GetPathIMREVA, so it matches the real database
            // folder only if the two point to the same base.
            var evaFolderPath = new PathEVA().GetPath();

            return Path.Combine(evaFolderPath, "DB");
        }
    }
}
