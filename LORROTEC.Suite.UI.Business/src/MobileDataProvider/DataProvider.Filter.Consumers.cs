/*
 * Three filter queries read articles, consumers and consumer types from the local SQLite database
 * and turn the rows into Op business objects. Each method logs a read event and builds a
 * SQLiteHelper over one table. It adds one condition for each filter the caller supplied, plus an
 * optional raw where clause and row limit. It then generates a select of all columns and runs it.
 * A null or empty result gives a new empty list, and any other result is converted with this
 * provider passed along.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;


#pragma warning disable 1591

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider
    {
        /// <summary>
        /// Returns articles matching every supplied filter, or an empty list when none match.
        /// </summary>
        public virtual List<OpArticle> GetArticleFilter(bool loadNavigationProperties = true,
            bool mergeIntoCache = false, Int64[] IdArticle = null, Int64[] ExternalId = null, string Name = null,
            string Description = null, bool? IsUnique = null, bool? Visible = null, bool? IsVelvira = null,
            long? topCount = null, string customWhereClause = null,
            bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            // A new helper is made for each call on the shared SQLiteClient.Database, and
            // conditions build up on it until GenerateCommand is called.
            SQLiteHelper<ARTICLE> sqlite = new SQLiteHelper<ARTICLE>(SQLiteClient.Database);

            // A null array skips this filter. An empty array matches no rows, because Contains is
            // false for every id.
            if (IdArticle != null)
            {
                sqlite.AddWhere(q => IdArticle.Contains(q.ID_ARTICLE));
            }
            if (ExternalId != null)
            {
                // The cast to long lets the Int64 array be compared with the column value.
                sqlite.AddWhere(q => ExternalId.Contains((long)q.EXTERNAL_ID));
            }

            // A null or empty Name adds no condition. Otherwise the text goes to Like as given, so
            // any pattern characters come from the caller.
            if (!String.IsNullOrEmpty(Name))
            {
                sqlite.AddWhere(q => q.NAME.Like(Name));
            }
            if (!String.IsNullOrEmpty(Description))
            {
                sqlite.AddWhere(q => q.DESCRIPTION.Like(Description));
            }
            
            // Each nullable flag works the same way: null leaves the column unfiltered, and true
            // or false requires an exact match.
            if(IsUnique.HasValue)
                sqlite.AddWhere(q => q.IS_UNIQUE == IsUnique.Value);
            if(Visible.HasValue)
                sqlite.AddWhere(q => q.VISIBLE == Visible.Value);
            if (IsVelvira.HasValue)
                sqlite.AddWhere(q => q.IS_VELVIRA == IsVelvira.Value);

            // The custom clause is raw text handed to the helper alongside the typed conditions.
            if (!String.IsNullOrEmpty(customWhereClause))
                sqlite.AddCustomWhere(customWhereClause);

            // topCount caps the number of rows returned; for example, 10 yields at most ten
            // articles.
            if (topCount.HasValue)
                sqlite.AddTake((int)topCount.Value);

            // Selecting "*" gives the converters full rows to work from.
            var entries =
            sqlite.GenerateCommand("*").ExecuteQuery<ARTICLE>();

                // A null result and a zero-row result are treated the same, so callers get a list
                // and not null.
                if (entries == null || entries.Count == 0)
                {
                    return new List<OpArticle>();
                }
                else
                {
                    var aiList = entries.ToArray();
                    // This provider is passed to the conversion so that, when
                    // loadNavigationProperties is true, related objects can be loaded through it.
                    return OpArticle.ConvertList(aiList, this, loadNavigationProperties);
                }
        }

        /// <summary>
        /// Returns consumers matching the supplied filters and blocked state.
        /// </summary>
        public virtual List<OpConsumer> GetConsumerFilter(bool loadNavigationProperties = true,
            bool mergeIntoCache = false, Int32[] IdConsumer = null, Int32[] IdConsumerType = null, Int32[] IdActor = null, Int32[] IdDistributor = null, string Description = null, bool IsBlocked = false,
            long? topCount = null, string customWhereClause = null,
            bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

                SQLiteHelper<CONSUMER> sqlite = new SQLiteHelper<CONSUMER>(SQLiteClient.Database);

                if (IdConsumer != null)
                {
                    sqlite.AddWhere(q => IdConsumer.Contains(q.ID_CONSUMER));
                }

            if (IdConsumerType != null)
            {
                // ID_CONSUMER_TYPE is cast to int so it can be compared with the Int32 array.
                sqlite.AddWhere(q => IdConsumerType.Contains((int)q.ID_CONSUMER_TYPE));
            }

            if (IdActor != null)
            {
                sqlite.AddWhere(q => IdActor.Contains(q.ID_ACTOR));
            }

            if (IdDistributor != null)
            {
                sqlite.AddWhere(q => IdDistributor.Contains(q.ID_DISTRIBUTOR));
            }

            if (!String.IsNullOrEmpty(Description))
                {
                    sqlite.AddWhere(q => q.DESCRIPTION.Like(Description));
                }
                // Unlike the other filters, this condition is always added. With the default
                // false, only unblocked consumers are returned, and a single call cannot return
                // both blocked and unblocked ones.
                sqlite.AddWhere(q => q.IS_BLOCKED == IsBlocked);

                if (!String.IsNullOrEmpty(customWhereClause))
                    sqlite.AddCustomWhere(customWhereClause);

                if (topCount.HasValue)
                    sqlite.AddTake((int)topCount.Value);

                var entries =
                sqlite.GenerateCommand("*").ExecuteQuery<CONSUMER>();

            if (entries == null || entries.Count == 0)
                {

                    return new List<OpConsumer>() { };
                }
                else
                {
                    var aiList = entries.ToArray();
                    // Unlike the article conversion, this call also passes true, the transaction
                    // settings and the timeout on to ConvertList.
                    return OpConsumer.ConvertList(aiList, this, loadNavigationProperties, true, autoTransaction, transactionLevel, commandTimeout);
                }
            
        }

        /// <summary>
        /// Returns consumer types matching the supplied ids, name, description ids and
        /// distributors.
        /// </summary>
        public virtual List<OpConsumerType> GetConsumerTypeFilter(bool loadNavigationProperties = true,
            bool mergeIntoCache = false, Int32[] IdConsumerType = null, string Name = null, Int64[] IdDescr = null,
            long? topCount = null,
            Int32[] IdDistributor = null, string customWhereClause = null,
            bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

                SQLiteHelper<CONSUMER_TYPE> sqlite = new SQLiteHelper<CONSUMER_TYPE>(SQLiteClient.Database);

                if (IdConsumerType != null)
                {
                    sqlite.AddWhere(q => IdConsumerType.Contains(q.ID_CONSUMER_TYPE));
                }

                if (!String.IsNullOrEmpty(Name))
                {
                    sqlite.AddWhere(q => q.NAME.Like(Name));
                }

                if (IdDescr != null)
                {
                    // ID_DESCR is cast to long to match the Int64 array.
                    sqlite.AddWhere(q => IdDescr.Contains((long)q.ID_DESCR));
                }

            if (IdDistributor != null)
            {
                sqlite.AddWhere(q => IdDistributor.Contains(q.ID_DISTRIBUTOR));
            }

            if (!String.IsNullOrEmpty(customWhereClause))
                sqlite.AddCustomWhere(customWhereClause);

            if (topCount.HasValue)
                sqlite.AddTake((int)topCount.Value);

            var entries =
                sqlite.GenerateCommand("*").ExecuteQuery<CONSUMER_TYPE>();

            if (entries == null || entries.Count == 0)
                {
                    return new List<OpConsumerType>();
                }
                else
                {
                    var aiList = entries.ToArray();
                    // The conversion gets the same extra arguments as the consumer conversion, so
                    // transaction settings reach any navigation loading.
                    return OpConsumerType.ConvertList(aiList, this, loadNavigationProperties, true, autoTransaction, transactionLevel, commandTimeout);
                }
        }
    }
}

#pragma warning restore 1591
