/*
 * Reads, saves and deletes data rows in the local SQLite store, and resolves description records
 * through an optional in-memory cache. GetDataFilter turns the given id arrays into a query and
 * converts the DATA rows it gets back into OpData objects. When any array is longer than
 * MaxItemsPerSqlTableType, it passes the arrays as arguments stored by SQLiteHelper under a random
 * key instead. SaveData hands a copy of the business object to the DW-level SaveData overload,
 * while DeleteData removes the matching DATA row directly. The GetDescr overloads all reduce to
 * one method that serves cached entries from DescrDict, fetches the rest through GetDescrFilter
 * and writes them back, following the DescrCacheEnabled and DescrIsFullCache flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using SQLite;

using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider
    {
        /// <summary>
        /// Each non-null array limits results to rows whose column value is in that array; a null
        /// array adds no condition on that column.
        /// </summary>
        public List<OpData> GetDataFilter(
            bool loadNavigationProperties = true,
            bool mergeIntoCache = false,
            long[] IdData = null,
            long[] SerialNbr = null,
            long[] IdMeter = null,
            long[] IdLocation = null,
            long[] IdDataType = null,
            int[] IndexNbr = null,
            int[] Status = null,
            long? topCount = null,
            string customWhereClause = null,
            bool autoTransaction = true,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0,
            bool useDBCollector = false)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            List<DATA> data = null;

            // Arrays above MaxItemsPerSqlTableType are passed as stored arguments instead of
            // inline conditions; one oversized array is enough to send every filter down this
            // path.
            if (IdData?.Length > MaxItemsPerSqlTableType ||
               SerialNbr?.Length > MaxItemsPerSqlTableType ||
               IdMeter?.Length > MaxItemsPerSqlTableType ||
               IdLocation?.Length > MaxItemsPerSqlTableType ||
               IdDataType?.Length > MaxItemsPerSqlTableType ||
               IndexNbr?.Length > MaxItemsPerSqlTableType ||
               Status?.Length > MaxItemsPerSqlTableType)
            {
                // Takes the first 8 bytes of a new Guid as a 64-bit key that groups this call's
                // argument rows, so ExecuteQuery can find them.
                long argsKey = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
                SQLiteHelper.AddArgs(this.SQLiteClient, argsKey, 1, "ID_DATA", IdData?.ToList());
                SQLiteHelper.AddArgs(this.SQLiteClient, argsKey, 2, "SERIAL_NBR", SerialNbr?.ToList());
                SQLiteHelper.AddArgs(this.SQLiteClient, argsKey, 3, "ID_METER", IdMeter?.ToList());
                SQLiteHelper.AddArgs(this.SQLiteClient, argsKey, 4, "ID_LOCATION", IdLocation?.ToList());
                SQLiteHelper.AddArgs(this.SQLiteClient, argsKey, 5, "ID_DATA_TYPE", IdDataType?.ToList());
                // The int filters are widened to long because the same AddArgs call is used for
                // every column.
                SQLiteHelper.AddArgs(this.SQLiteClient, argsKey, 6, "INDEX_NBR", IndexNbr?.Select(v => (long)v).ToList());
                SQLiteHelper.AddArgs(this.SQLiteClient, argsKey, 8, "STATUS", Status?.Select(v => (long)v).ToList());

                data = SQLiteHelper.ExecuteQuery<DATA>(this.SQLiteClient, argsKey, customWhereClause, topCount);
            }
            else
            {
                // Small filters become where clauses on a SQLiteHelper query over the DATA table,
                // plus the optional raw clause and row limit.
                var dbQuery = new SQLiteHelper<DATA>(this.SQLiteClient.Database);
                if (IdData != null)
                    dbQuery.AddWhere(q => IdData.Contains(q.ID_DATA));
                if (SerialNbr != null)
                    dbQuery.AddWhere(q => SerialNbr.Contains(q.SERIAL_NBR.Value));
                if (IdMeter != null)
                    dbQuery.AddWhere(q => IdMeter.Contains(q.ID_METER.Value));
                if (IdLocation != null)
                    dbQuery.AddWhere(q => IdLocation.Contains(q.ID_LOCATION.Value));
                if (IdDataType != null)
                    dbQuery.AddWhere(q => IdDataType.Contains(q.ID_DATA_TYPE));
                if (IndexNbr != null)
                    dbQuery.AddWhere(q => IndexNbr.Contains(q.INDEX_NBR));
                if (Status != null)
                    dbQuery.AddWhere(q => Status.Contains(q.STATUS));
                if (!string.IsNullOrEmpty(customWhereClause))
                    dbQuery.AddCustomWhere(customWhereClause);
                if (topCount.HasValue)
                    dbQuery.AddTake((int)topCount);
                data = dbQuery.GenerateCommand().ExecuteQuery<DATA>();
            }

            // Null or empty results map to an empty list, so callers never receive null.
            if (data == null || data.Count == 0)
                return new List<OpData>();
            var TableResult = data.Select(q => q).ToArray();
            return Objects.CORE.OpData.ConvertList(TableResult, this, loadNavigationProperties);
        }

        /// <summary>
        /// A null object returns 0 without saving; otherwise its fields are copied into a DW OpData
        /// and the result of the DW overload is returned. Asking for useDBCollector throws
        /// NotImplementedException, which, like any other failure, is logged and rethrown.
        /// </summary>
        public long SaveData(OpData toBeSaved, bool useDBCollector = false)
        {
            try
            {
                if (useDBCollector)
                    throw new NotImplementedException();

                if (toBeSaved == null)
                    return 0;
                return this.SaveData(new Objects.DW.OpData()
                {
                    ID_DATA = toBeSaved.ID_DATA,
                    ID_DATA_TYPE = toBeSaved.ID_DATA_TYPE,
                    ID_LOCATION = toBeSaved.ID_LOCATION,
                    ID_METER = toBeSaved.ID_METER,
                    INDEX_NBR = toBeSaved.INDEX_NBR,
                    SERIAL_NBR = toBeSaved.SERIAL_NBR,
                    STATUS = toBeSaved.STATUS,
                    VALUE = toBeSaved.VALUE
                });
            }
            catch (Exception e)
            {
                Mobile.Common.Logger.LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "SaveData", e);
                throw;
            }
        }

        public void DeleteData(OpData toBeDeleted, bool useDBCollector = false)
        {
            // Builds a DATA entity from the object and lets sqlite-net delete the row with the
            // same primary key.
            var entity = new DATA(toBeDeleted);
            this.SQLiteClient.Database.Delete(entity);
        }

        /// <summary>
        /// While true, the cache counts as complete, so ids missing from DescrDict are not fetched
        /// and simply do not appear in the result.
        /// </summary>
        public bool DescrIsFullCache { get; set; }

        /// <summary>
        /// When false, GetDescr skips DescrDict and every call queries the store.
        /// </summary>
        public bool DescrCacheEnabled { get; set; }

        public List<OpDescr> Descr { get; set; }

        /// <summary>
        /// Overloads without a language use UserLanguage, and those without queryDatabase read
        /// through the cache.
        /// </summary>
        public OpDescr GetDescr(long Id)
        {
            return GetDescr(Id, false, language: this.UserLanguage);
        }

        public List<OpDescr> GetDescr(long[] Ids)
        {
            return GetDescr(Ids, false, language: this.UserLanguage);
        }

        public OpDescr GetDescr(long Id, Language language)
        {
            return GetDescr(Id, false, language: language);
        }

        public List<OpDescr> GetDescr(long[] Ids, Language language)
        {
            return GetDescr(Ids, false, language: language);
        }

        public OpDescr GetDescr(long Id, bool queryDatabase)
        {
            return GetDescr(new long[] { Id }, queryDatabase, language: this.UserLanguage).FirstOrDefault();
        }

        /// <summary>
        /// Returns only the first description found for the whole array, or null when none is
        /// found.
        /// </summary>
        public OpDescr GetDescr(long[] Ids, bool queryDatabase)
        {
            return GetDescr(Ids, queryDatabase, language: this.UserLanguage).FirstOrDefault();
        }

        public OpDescr GetDescr(long Id, bool queryDatabase, Language language)
        {
            return GetDescr(new long[] { Id }, queryDatabase, language: language).FirstOrDefault();
        }

        public List<OpDescr> GetDescr(
            long[] Ids,
            bool queryDatabase,
            bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            return GetDescr(Ids, queryDatabase, language: this.UserLanguage, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
        }

        /// <summary>
        /// With caching on, Ids must not be null, because its length is read directly.
        /// </summary>
        public List<OpDescr> GetDescr(
            long[] Ids,
            bool queryDatabase,
            Language language,
            bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            if (this.DescrCacheEnabled)
            {
                // A forced reload clears the full-cache flag first, so the missing Ids are
                // fetched, and the flag is put back as it was after the reload.
                bool wasFullCache = this.DescrIsFullCache;
                if (queryDatabase)
                    this.DescrIsFullCache = false;

                List<OpDescr> _enlistReturn = new List<OpDescr>();

                List<long> IdsNotFound = new List<long>();
                // With queryDatabase set, every id goes to IdsNotFound even if it is cached, so
                // the whole set is reloaded. A cached id repeated in Ids is added once per
                // occurrence.
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpDescr foundDescr;
                    if (DescrDict.TryGetValue(Ids[i], out foundDescr) && !queryDatabase)
                        _enlistReturn.Add(foundDescr);
                    else
                        IdsNotFound.Add(Ids[i]);
                }

                if (IdsNotFound.Count > 0 && !this.DescrIsFullCache)
                {
                    try
                    {
                        // Fetches only the missing ids, for the user's language, and stores each
                        // result in DescrDict under IdDescr, replacing any older entry.
                        var _tempData = this.GetDescrFilter(
                                autoTransaction: autoTransaction,
                                transactionLevel: transactionLevel,
                                commandTimeout: commandTimeout,
                                loadNavigationProperties: true,
                                IdDescr: IdsNotFound.ToArray(),
                                IdLanguage: new int[] { (int)this.UserLanguage },
                                useDBCollector: false);
                        foreach (OpDescr q in _tempData)
                        {
                            DescrDict[q.IdDescr] = q;
                            _enlistReturn.Add(q);
                        }

                    }
                    catch (Exception _exc)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_u_GetDescr", _exc);
                        throw _exc;
                    }
                }
                //this.GetDescrFilter cannot be called here because the ALL Descr
                //dataset might contain only a subset of the data;
                //we cannot be sure that cached data set is complete.

                if (queryDatabase)
                    this.DescrIsFullCache = wasFullCache;
                // Cached entries come first and fetched ones after, so the order can differ from
                // that of Ids.
                return _enlistReturn;
            }
            else
            {
                try
                {
                    // Without caching, the store is queried for all ids, and DescrDict is neither
                    // read nor updated.
                    return this.GetDescrFilter(
                            autoTransaction: autoTransaction,
                            transactionLevel: transactionLevel,
                            commandTimeout: commandTimeout,
                            loadNavigationProperties: true,
                            IdDescr: Ids,
                            IdLanguage: new int[] { (int)this.UserLanguage },
                            useDBCollector: false);
                }
                catch (Exception _exc)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_u_GetDescr", _exc);
                    throw _exc;
                }
            }
        }

    }
}
