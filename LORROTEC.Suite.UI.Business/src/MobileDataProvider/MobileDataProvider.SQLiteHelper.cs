using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using SQLite;
using SQLiteDB = LORROTEC.Suite.Services.Common.Utils.SQLiteDB;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider
    {
        /// <summary>
        /// Long id lists for a query go into the IMRSE_PROC_ARG table under one key, so that the
        /// query selects with a sub-query instead of a very long IN list.
        /// </summary>
        public partial class SQLiteHelper
        {
            /// <summary>
            /// Column filtered by each argument slot, per key.
            /// </summary>
            private static readonly ConcurrentDictionary<long, ConcurrentDictionary<int, string>> argColumns = new ConcurrentDictionary<long, ConcurrentDictionary<int, string>>();

            /// <summary>
            /// Stores the values of one id list under key id and slot type; the query of that key
            /// keeps the rows whose column is one of them. A null list adds no condition. Rows are
            /// inserted in batches of MAX_INSERT_LENGHT.
            /// </summary>
            public static void AddArgs(SQLiteWrapper client, long id, int type, string column, List<long> values)
            {
                if (values == null)
                    return;
                argColumns.GetOrAdd(id, _ => new ConcurrentDictionary<int, string>())[type] = column;
                for (int i = 0; i < values.Count; i += MAX_INSERT_LENGHT)
                    client.Database.InsertAll(values.Skip(i).Take(MAX_INSERT_LENGHT).Select(v => new SQLiteDB.IMRSE_PROC_ARG(id, type, v)).ToList());
            }

            /// <summary>
            /// Reads the rows of T that match every argument list stored under id, and
            /// customWhereClause when given, at most topCount of them. The arguments of id are
            /// removed afterwards.
            /// </summary>
            public static List<T> ExecuteQuery<T>(SQLiteWrapper client, long id, string customWhereClause, long? topCount) where T : new()
            {
                ConcurrentDictionary<int, string> columns;
                argColumns.TryRemove(id, out columns);
                var conditions = new List<string>();
                var args = new List<object>();
                if (columns != null)
                {
                    foreach (var slot in columns.OrderBy(q => q.Key))
                    {
                        conditions.Add(slot.Value + " IN (SELECT VALUE FROM IMRSE_PROC_ARG WHERE ID = ? AND TYPE = ?)");
                        args.Add(id);
                        args.Add(slot.Key);
                    }
                }
                if (!string.IsNullOrEmpty(customWhereClause))
                    conditions.Add("(" + customWhereClause + ")");
                string sql = "SELECT * FROM " + client.Database.GetMapping(typeof(T)).TableName;
                if (conditions.Count > 0)
                    sql += " WHERE " + string.Join(" AND ", conditions);
                if (topCount.HasValue)
                {
                    sql += " LIMIT ?";
                    args.Add(topCount.Value);
                }
                try
                {
                    return client.Database.Query<T>(sql, args.ToArray());
                }
                finally
                {
                    client.Database.Execute("DELETE FROM IMRSE_PROC_ARG WHERE ID = ?", id);
                }
            }
        }

        /// <summary>
        /// Builds a query over the local table of T: conditions on the rows (AddWhere), SQL
        /// conditions (AddCustomWhere) and a row limit (AddTake). The SQL conditions are run by the
        /// database; the row conditions are applied to what it returns, before the limit.
        /// </summary>
        public class SQLiteHelper<T> where T : new()
        {
            private readonly SQLiteConnection database;
            private readonly List<Func<T, bool>> conditions = new List<Func<T, bool>>();
            private readonly List<string> customConditions = new List<string>();
            private int? take;

            public SQLiteHelper(SQLiteConnection database)
            {
                this.database = database;
            }

            public void AddWhere(Func<T, bool> condition) => conditions.Add(condition);

            /// <summary>
            /// The same condition written for the row type named explicitly.
            /// </summary>
            public void AddWhere<TRow>(Func<TRow, bool> condition) where TRow : T => conditions.Add(row => row is TRow typed && condition(typed));

            public void AddCustomWhere(string whereClause)
            {
                if (!string.IsNullOrEmpty(whereClause))
                    customConditions.Add(whereClause);
            }

            public void AddTake(int count) => take = count;

            /// <summary>
            /// The query as built so far; columns is the SELECT list (all columns by default).
            /// </summary>
            public Command GenerateCommand(string columns = "*")
            {
                string sql = "SELECT " + columns + " FROM " + database.GetMapping(typeof(T)).TableName;
                if (customConditions.Count > 0)
                    sql += " WHERE (" + string.Join(") AND (", customConditions) + ")";
                var args = new List<object>();
                // Without row conditions the limit can be left to the database.
                if (take.HasValue && conditions.Count == 0)
                {
                    sql += " LIMIT ?";
                    args.Add(take.Value);
                }
                return new Command(this, sql, args.ToArray());
            }

            public class Command
            {
                private readonly SQLiteHelper<T> helper;

                public string CommandText { get; }

                private readonly object[] args;

                internal Command(SQLiteHelper<T> helper, string commandText, object[] args)
                {
                    this.helper = helper;
                    CommandText = commandText;
                    this.args = args;
                }

                /// <summary>
                /// Runs the query and returns the rows that meet every row condition, at most the
                /// limit given with AddTake.
                /// </summary>
                public List<TResult> ExecuteQuery<TResult>() where TResult : new()
                {
                    IEnumerable<T> rows = helper.database.Query<T>(CommandText, args);
                    foreach (var condition in helper.conditions)
                        rows = rows.Where(row => Matches(condition, row));
                    if (helper.take.HasValue)
                        rows = rows.Take(helper.take.Value);
                    return rows.Cast<TResult>().ToList();
                }

                /// <summary>
                /// A condition that reads a null column (q.X.Value, Like on a null text) does not
                /// match the row, as the same condition in SQL does not.
                /// </summary>
                private static bool Matches(Func<T, bool> condition, T row)
                {
                    try { return condition(row); }
                    catch (Exception e) when (e is InvalidOperationException || e is ArgumentNullException || e is NullReferenceException) { return false; }
                }
            }
        }
    }
}
