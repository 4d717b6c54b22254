// Stand-in for the DBCollector REST server (not available here): its store. One SQLite file holds
// every table of the app's local database (the sqlite-net classes of 003 Utils/SQLiteDB.cs) for all
// operators, plus the server's own tables (sessions, measurements, dashboard tiles, saved issues,
// files and actions, password resets). It is filled from a JSON seed and builds each operator's
// database file from it.
using LORROTEC.Suite.Services.Common.Utils;
using Newtonsoft.Json.Linq;
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace DBCollectorServer
{
    [Table("SRV_SESSION")]
    public class SrvSession
    {
        [PrimaryKey] public string Guid { get; set; }
        public int IdOperator { get; set; }
        public int? Module { get; set; }
        public string Culture { get; set; }
        public string TimeZone { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastUsed { get; set; }
    }

    [Table("SRV_MEASUREMENT")]
    public class SrvMeasurement
    {
        [PrimaryKey, AutoIncrement] public long Id { get; set; }
        public long? SerialNbr { get; set; }
        public long? IdMeter { get; set; }
        public long? IdLocation { get; set; }
        public long IdDataType { get; set; }
        public int IndexNbr { get; set; }
        public DateTime Time { get; set; }
        public string Value { get; set; }
    }

    /// <summary>One dashboard tile; Source names what its Amount counts (see Store.TileAmount).</summary>
    [Table("SRV_DASHBOARD_TILE")]
    public class SrvDashboardTile
    {
        [PrimaryKey, AutoIncrement] public int Id { get; set; }
        public int? IdDistributor { get; set; }
        public int IdDashboard { get; set; }
        public int IdGroup { get; set; }
        public string GroupName { get; set; }
        public int GroupWidth { get; set; }
        public int IndexNbr { get; set; }
        public int Width { get; set; }
        public string Header { get; set; }
        public string Source { get; set; }
        public string Icon { get; set; }
        /// <summary>What a tap starts: a MobilePlugin name (eSitaInstallationSwaap, LocationList) or "sitareload".</summary>
        public string Procedure { get; set; }
    }

    /// <summary>Saved issues, issue files and actions as the app sent them; Id is the server id.</summary>
    [Table("SRV_OBJECT")]
    public class SrvObject
    {
        [PrimaryKey, AutoIncrement] public long Id { get; set; }
        [Indexed] public string Kind { get; set; }
        public long? IdParent { get; set; }
        public int? IdOperator { get; set; }
        public DateTime Created { get; set; }
        public string Json { get; set; }
    }

    /// <summary>
    /// A permission of an operator, sent as OpOperator.Activities (OpOperator.HasPermission): the
    /// activity id, the reference value it is limited to (e.g. a task status id; null = any) and
    /// whether it denies.
    /// </summary>
    [Table("SRV_OPERATOR_ACTIVITY")]
    public class SrvOperatorActivity
    {
        [PrimaryKey, AutoIncrement] public int Id { get; set; }
        public int IdOperator { get; set; }
        public int IdActivity { get; set; }
        public string Name { get; set; }
        public string ReferenceValue { get; set; }
        public bool Deny { get; set; }
    }

    [Table("SRV_PASSWORD_RESET")]
    public class SrvPasswordReset
    {
        [PrimaryKey] public string Guid { get; set; }
        public int IdOperator { get; set; }
        public DateTime Created { get; set; }
    }

    public class Store
    {
        public const string DateFormat = "yyyy-MM-ddTHH:mm:ss.fff";

        public readonly SQLiteConnection Db;
        private readonly Dictionary<string, Type> appTables;

        /// <summary>Server-side copies of these app tables go into no operator database.</summary>
        private static readonly HashSet<string> NotShipped = new HashSet<string> { "QUEUE_LIST", "USER_SESSION", "MAPPING", "IMRSE_PROC_ARG" };

        /// <summary>Seed columns whose text is an enum member name of 001 (LORROTEC.Suite.Common.Enums).</summary>
        private static readonly Dictionary<string, string> EnumColumns = new Dictionary<string, string>
        {
            { "ID_MODULE", "Module" }, { "ID_REFERENCE_TYPE", "ReferenceType" }, { "ID_LOCATION_TYPE", "LocationType" },
        };

        public Store(string path)
        {
            Db = new SQLiteConnection(path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, storeDateTimeAsTicks: false);
            appTables = typeof(SQLiteDB).GetNestedTypes().Where(t => t.IsClass && !t.IsAbstract).ToDictionary(t => Db.GetMapping(t).TableName, t => t);
            foreach (var t in appTables.Values)
                CreateTable(Db, t);
            Db.CreateTable<SrvSession>();
            Db.CreateTable<SrvMeasurement>();
            Db.CreateTable<SrvDashboardTile>();
            Db.CreateTable<SrvObject>();
            Db.CreateTable<SrvPasswordReset>();
            Db.CreateTable<SrvOperatorActivity>();
        }

        /// <summary>
        /// sqlite-net refuses `object` properties (TASK.ROW_VERSION, ...); such a table is created from
        /// the same mapping with an untyped column, which stays NULL.
        /// </summary>
        private static void CreateTable(SQLiteConnection db, Type t)
        {
            try
            {
                db.CreateTable(t);
            }
            catch (NotSupportedException)
            {
                var map = db.GetMapping(t);
                var cols = map.Columns.Select(c => c.ColumnType == typeof(object) ? "\"" + c.Name + "\"" : Orm.SqlDecl(c, false, false));
                db.Execute($"CREATE TABLE IF NOT EXISTS \"{map.TableName}\" ({string.Join(", ", cols)})");
            }
        }

        public bool IsEmpty => Db.ExecuteScalar<int>("SELECT COUNT(*) FROM OPERATOR") == 0;

        private TableMapping Map(string table)
        {
            if (appTables.TryGetValue(table, out var t)) return Db.GetMapping(t);
            var own = new[] { typeof(SrvSession), typeof(SrvMeasurement), typeof(SrvDashboardTile), typeof(SrvObject), typeof(SrvPasswordReset), typeof(SrvOperatorActivity) }
                .FirstOrDefault(x => Db.GetMapping(x).TableName == table);
            if (own == null) throw new ArgumentException("Unknown table " + table);
            return Db.GetMapping(own);
        }

        #region Seed

        /// <summary>
        /// The seed is one JSON object: table name -> array of rows (column -> value).
        /// "SRV_MEASUREMENT_SERIES" rows are readings dated back from the start day, so charts of the
        /// last week / month / 3 months always have points: {SerialNbr, IdMeter, IdLocation,
        /// IdDataType, IndexNbr, "DaysAgo": [90, 30, 1], "Values": [80, 62, 41]} (08:00 UTC each day).
        /// </summary>
        public void Seed(JObject seed)
        {
            Db.RunInTransaction(() =>
            {
                foreach (var table in seed.Properties())
                {
                    if (table.Name.StartsWith("//")) continue;
                    foreach (JObject row in table.Value.Children<JObject>())
                    {
                        if (table.Name == "SRV_MEASUREMENT_SERIES")
                            SeedSeries(row);
                        else
                            Put(table.Name, row);
                    }
                }
            });
        }

        private void SeedSeries(JObject row)
        {
            var days = row["DaysAgo"]?.Values<int>().ToList() ?? new List<int>();
            var values = row["Values"]?.ToList() ?? new List<JToken>();
            if (days.Count != values.Count)
                throw new InvalidDataException("SRV_MEASUREMENT_SERIES: DaysAgo and Values differ in length");
            for (int i = 0; i < days.Count; i++)
                Db.Insert(new SrvMeasurement
                {
                    SerialNbr = row.Value<long?>("SerialNbr"), IdMeter = row.Value<long?>("IdMeter"), IdLocation = row.Value<long?>("IdLocation"),
                    IdDataType = row.Value<long>("IdDataType"), IndexNbr = row.Value<int?>("IndexNbr") ?? 0,
                    Time = DateTime.UtcNow.Date.AddDays(-days[i]).AddHours(8),
                    Value = Convert.ToString(((JValue)values[i]).Value, System.Globalization.CultureInfo.InvariantCulture),
                });
        }

        private static object EnumValue(string column, JToken value)
        {
            if (value.Type != JTokenType.String || !EnumColumns.TryGetValue(column, out var enumName)) return null;
            var type = Type.GetType("LORROTEC.Suite.Common.Enums." + enumName + ", LORROTEC.Suite.Common");
            if (type == null || !Enum.TryParse(type, value.ToString(), true, out var parsed))
                throw new InvalidDataException($"{column}: '{value}' is no member of {enumName}");
            return Convert.ToInt32(parsed);
        }

        #endregion

        #region Rows

        /// <summary>Inserts or replaces one row; only the table's own columns are taken from the object.</summary>
        public void Put(string table, JObject values)
        {
            var map = Map(table);
            var cols = new List<string>();
            var args = new List<object>();
            foreach (var col in map.Columns)
            {
                var token = values.Properties().FirstOrDefault(p => string.Equals(p.Name, col.Name, StringComparison.OrdinalIgnoreCase))?.Value;
                if (col.IsAutoInc && col.IsPK && (token == null || token.Type == JTokenType.Null || token.Value<long>() <= 0)) continue;
                if (col.ColumnType == typeof(object)) continue;
                cols.Add("\"" + col.Name + "\"");
                // A member left out means null/0/false, as the app's serializer omits default values.
                var clrType = map.MappedType.GetProperty(col.PropertyName)?.PropertyType ?? col.ColumnType;
                args.Add(token == null ? (clrType.IsValueType && Nullable.GetUnderlyingType(clrType) == null ? Activator.CreateInstance(clrType) : null) : ToColumn(col, token));
            }
            var sql = $"INSERT OR REPLACE INTO \"{map.TableName}\" ({string.Join(", ", cols)}) VALUES ({string.Join(", ", cols.Select(c => "?"))})";
            Db.Execute(sql, args.ToArray());
        }

        private static object ToColumn(TableMapping.Column col, JToken token)
        {
            if (token.Type == JTokenType.Null) return null;
            var e = EnumValue(col.Name, token);
            if (e != null) return e;
            var target = Nullable.GetUnderlyingType(col.ColumnType) ?? col.ColumnType;
            if (target == typeof(string) && token.Type == JTokenType.Date)
                return ((DateTime)token).ToString(DateFormat);
            if (target == typeof(string) && (token.Type == JTokenType.Float || token.Type == JTokenType.Integer))
                return Convert.ToString(((JValue)token).Value, System.Globalization.CultureInfo.InvariantCulture);
            return token.ToObject(target);
        }

        public List<JObject> Rows(string table, string where = null, params object[] args)
        {
            var map = Map(table);
            var sql = $"SELECT * FROM \"{map.TableName}\"" + (where == null ? "" : " WHERE " + where);
            return Db.Query(map, sql, args).Select(o => ToJson(map, o)).ToList();
        }

        public JObject Row(string table, string where, params object[] args) => Rows(table, where, args).FirstOrDefault();

        public static JObject ToJson(TableMapping map, object row)
        {
            var o = new JObject();
            foreach (var col in map.Columns)
            {
                var v = col.GetValue(row);
                if (v == null) continue;
                o[col.Name] = v is DateTime d ? new JValue(d.ToString(DateFormat)) : JToken.FromObject(v);
            }
            return o;
        }

        public long NextId(string table, string idColumn)
        {
            Map(table);
            return Math.Max(0, Db.ExecuteScalar<long>($"SELECT IFNULL(MAX(\"{idColumn}\"), 0) FROM \"{table}\"")) + 1;
        }

        #endregion

        #region Operator database

        /// <summary>
        /// Builds the operator's database file (the app's tables, filled with what this operator may
        /// see) and zips it as the app expects; returns the ZIP's path.
        /// </summary>
        public string BuildOperatorDatabase(int idOperator, int? module, string filesDir)
        {
            var op = Row("OPERATOR", "ID_OPERATOR = ?", idOperator) ?? throw new InvalidOperationException("No operator " + idOperator);
            int dist = op.Value<int>("ID_DISTRIBUTOR");
            const string locs = "SELECT ID_LOCATION FROM main.LOCATION WHERE ID_DISTRIBUTOR = ?";
            const string meters = "SELECT ID_METER FROM main.METER WHERE ID_DISTRIBUTOR = ?";
            const string devices = "SELECT SERIAL_NBR FROM main.DEVICE WHERE ID_DISTRIBUTOR = ?";
            const string tasks = "SELECT ID_TASK FROM main.TASK WHERE ID_DISTRIBUTOR = ? AND (ID_OPERATOR_PERFORMER IS NULL OR ID_OPERATOR_PERFORMER = ?)";
            // Table -> (where clause, its parameters); tables not listed are dictionaries, copied whole.
            var filters = new Dictionary<string, (string, object[])>
            {
                { "OPERATOR", ("ID_OPERATOR = ?", new object[] { idOperator }) },
                { "OPERATOR_DATA", ("ID_OPERATOR = ?", new object[] { idOperator }) },
                { "ACTOR", ("ID_ACTOR IN (SELECT ID_ACTOR FROM main.OPERATOR WHERE ID_OPERATOR = ?)", new object[] { idOperator }) },
                { "DISTRIBUTOR", ("ID_DISTRIBUTOR = ?", new object[] { dist }) },
                { "DISTRIBUTOR_DATA", ("ID_DISTRIBUTOR = ?", new object[] { dist }) },
                { "CONSUMER", ("ID_DISTRIBUTOR = ?", new object[] { dist }) },
                { "LOCATION", ("ID_DISTRIBUTOR = ?", new object[] { dist }) },
                { "METER", ("ID_DISTRIBUTOR = ?", new object[] { dist }) },
                { "DEVICE", ("ID_DISTRIBUTOR = ?", new object[] { dist }) },
                { "LOCATION_EQUIPMENT", ($"ID_LOCATION IN ({locs})", new object[] { dist }) },
                { "LOCATION_HIERARCHY", ($"ID_LOCATION IN ({locs})", new object[] { dist }) },
                { "DATA", ($"ID_LOCATION IN ({locs}) OR ID_METER IN ({meters}) OR SERIAL_NBR IN ({devices})", new object[] { dist, dist, dist }) },
                { "TASK", ("ID_DISTRIBUTOR = ? AND (ID_OPERATOR_PERFORMER IS NULL OR ID_OPERATOR_PERFORMER = ?)", new object[] { dist, idOperator }) },
                { "TASK_DATA", ($"ID_TASK IN ({tasks})", new object[] { dist, idOperator }) },
                { "ACTION", ("ID_OPERATOR = ?", new object[] { idOperator }) },
                { "DEPOSITORY_ELEMENT", ($"ID_LOCATION IN ({locs}) OR ID_TASK IN ({tasks})", new object[] { dist, dist, idOperator }) },
            };

            Directory.CreateDirectory(filesDir);
            // The operator's earlier file is replaced by this one.
            foreach (var old in Directory.GetFiles(filesDir, $"op{idOperator}_*.zip"))
                File.Delete(old);
            var name = $"op{idOperator}_{Guid.NewGuid():N}";
            var dbPath = Path.GetFullPath(Path.Combine(filesDir, name + ".db3"));
            using (var dst = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, storeDateTimeAsTicks: false))
            {
                foreach (var t in appTables.Values)
                    CreateTable(dst, t);
            }
            Db.Execute("ATTACH DATABASE ? AS op", dbPath);
            try
            {
                foreach (var table in appTables.Keys.Where(t => !NotShipped.Contains(t)))
                {
                    var cols = string.Join(", ", Map(table).Columns.Select(c => "\"" + c.Name + "\""));
                    filters.TryGetValue(table, out var filter);
                    Db.Execute($"INSERT INTO op.\"{table}\" ({cols}) SELECT {cols} FROM main.\"{table}\"" + (filter.Item1 == null ? "" : " WHERE " + filter.Item1), filter.Item2 ?? new object[0]);
                }
                // The app never needs a password from its file; a profile seeded without module is the app's.
                Db.Execute("UPDATE op.OPERATOR SET PASSWORD = NULL");
                if (module != null)
                    Db.Execute("UPDATE op.PROFILE SET ID_MODULE = ? WHERE ID_MODULE IS NULL", module.Value);
            }
            finally
            {
                Db.Execute("DETACH DATABASE op");
            }

            var zipPath = Path.Combine(filesDir, name + ".zip");
            using (var zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
                zip.CreateEntryFromFile(dbPath, "imreva.db3");
            File.Delete(dbPath);
            return zipPath;
        }

        #endregion

        #region Dashboard

        /// <summary>What a tile counts, from the store, for the operator; a source it does not know is an error.</summary>
        public long TileAmount(string source, int idOperator, int idDistributor)
        {
            switch ((source ?? "").ToUpperInvariant())
            {
                case "LOCATIONS":
                    return Db.ExecuteScalar<long>("SELECT COUNT(*) FROM LOCATION WHERE ID_DISTRIBUTOR = ?", idDistributor);
                case "GAS_STATIONS":
                    return Db.ExecuteScalar<long>("SELECT COUNT(*) FROM LOCATION WHERE ID_DISTRIBUTOR = ? AND ID_LOCATION_TYPE = ?", idDistributor, 1);
                case "TASKS_OPEN":
                    return Db.ExecuteScalar<long>("SELECT COUNT(*) FROM TASK t LEFT JOIN TASK_STATUS s ON s.ID_TASK_STATUS = t.ID_TASK_STATUS WHERE t.ID_DISTRIBUTOR = ? AND (t.ID_OPERATOR_PERFORMER IS NULL OR t.ID_OPERATOR_PERFORMER = ?) AND IFNULL(s.IS_FINISHED, 0) = 0", idDistributor, idOperator);
                case "TASKS_FINISHED":
                    return Db.ExecuteScalar<long>("SELECT COUNT(*) FROM TASK t JOIN TASK_STATUS s ON s.ID_TASK_STATUS = t.ID_TASK_STATUS WHERE t.ID_DISTRIBUTOR = ? AND (t.ID_OPERATOR_PERFORMER IS NULL OR t.ID_OPERATOR_PERFORMER = ?) AND s.IS_FINISHED = 1", idDistributor, idOperator);
                case "DEVICES":
                    return Db.ExecuteScalar<long>("SELECT COUNT(*) FROM DEVICE WHERE ID_DISTRIBUTOR = ?", idDistributor);
                case "ISSUES":
                    return Db.ExecuteScalar<long>("SELECT COUNT(*) FROM SRV_OBJECT WHERE Kind = ? AND IdOperator = ?", "ISSUE", idOperator);
                case "":
                    return 0;
                default:
                    throw new InvalidOperationException("Unknown tile source " + source);
            }
        }

        #endregion
    }
}
