// Stand-in for the DBCollector REST server (not available here): answers the app's DBCollectorWrapper
// (003 Components/IMREVAComponent/DBCollectorWrapper.cs) on 127.0.0.1: POST {address}/general/{Method}
// with a JSON object of the registered parameter names; replies a JSON object with "session" and
// "<Method>Result" (or "Result") as the wrapper's ParseResult reads them. Every answer is computed
// from the store (Store.cs), filled from a JSON seed at start. Only the methods the app's jobs reach.
//
// Start: dotnet run --project stubs/DBCollectorServer -- --port 5080 [--seed seed.json] [--store file.db3] [--files dir]
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace DBCollectorServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string Arg(string name, string def)
            {
                int i = Array.IndexOf(args, name);
                return i >= 0 && i + 1 < args.Length ? args[i + 1] : def;
            }
            var seedPath = Arg("--seed", Path.Combine(AppContext.BaseDirectory, "seed.json"));
            var storePath = Arg("--store", Path.Combine(Path.GetTempPath(), $"dbcollector-{Guid.NewGuid():N}.db3"));
            var filesDir = Path.GetFullPath(Arg("--files", Path.Combine(Path.GetTempPath(), "dbcollector-files")));

            var store = new Store(storePath);
            if (store.IsEmpty)
                store.Seed(JObject.Parse(File.ReadAllText(seedPath)));

            var builder = WebApplication.CreateBuilder(args.Where((a, i) => !(a is "--port" or "--seed" or "--store" or "--files") && (i == 0 || !(args[i - 1] is "--port" or "--seed" or "--store" or "--files"))).ToArray());
            if (Arg("--port", null) is string port)
                builder.WebHost.UseUrls($"http://127.0.0.1:{int.Parse(port)}");
            else if (builder.Configuration["urls"] == null)
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var app = builder.Build();
            var server = new Server(store, filesDir);

            app.MapGet("/files/{name}", (string name) =>
            {
                var path = Path.Combine(filesDir, Path.GetFileName(name));
                return File.Exists(path) ? Results.File(File.ReadAllBytes(path), "application/zip", Path.GetFileName(name)) : Results.NotFound();
            });
            app.MapPost("/{**path}", async (HttpContext ctx) =>
            {
                var method = ctx.Request.Path.Value.TrimEnd('/').Split('/').Last();
                string body;
                using (var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8))
                    body = await reader.ReadToEndAsync();
                var reply = server.Handle(method, body, $"{ctx.Request.Scheme}://{ctx.Request.Host}");
                ctx.Response.ContentType = "application/json; charset=utf-8";
                await ctx.Response.WriteAsync(reply.ToString(Formatting.None));
            });
            app.Run();
        }
    }

    public class Server
    {
        private const string TileType = "OpTileControl:#LORROTEC.Suite.UI.Business.Objects.Custom";
        private static readonly TimeSpan SessionReleaseTime = TimeSpan.FromHours(12);
        // SESSION_STATUS and ERROR_CODE of the wrapper.
        private const int OK = 0, LOGIN_NOT_VALID = 2, SESSION_NOT_VALID = 3, PWD_VALIDATION_FAILED = 4, ERROR = 5;
        private const int AccountBlocked = 1, InvalidAccountNameOrPassword = 2, MissingParameters = 4, ExceptionOccurred = 5, UnknownComponent = 7;

        /// <summary>Methods the wrapper has no typed "&lt;Method&gt;Result" property for: they answer in "Result".</summary>
        private static readonly HashSet<string> PlainResult = new HashSet<string> { "ConnectionCheck", "OpxChangeLocationEquipment" };
        /// <summary>Methods the app calls with the placeholder session (no Guid).</summary>
        private static readonly HashSet<string> NoSession = new HashSet<string> { "ConnectionCheck", "InitDBCollector", "Login", "OpxRegisterOperator", "OpxResetOperatorPassword", "OpxChangeOperatorPassword" };

        private readonly Store store;
        private readonly string filesDir;
        private readonly Dictionary<string, Func<Call, JToken>> methods;
        private readonly object gate = new object();
        /// <summary>Module sent by InitDBCollector, taken by the Login that follows it.</summary>
        private int? pendingModule;

        private class Call
        {
            public JObject Req;
            public SrvSession Session;
            public string BaseUrl;
            public JObject Operator;
            public int IdOperator => Session.IdOperator;
            public int IdDistributor => Operator.Value<int>("ID_DISTRIBUTOR");
        }

        private class Failure : Exception
        {
            public readonly int Status; public readonly int? Code;
            public Failure(int status, int? code, string msg) : base(msg) { Status = status; Code = code; }
        }

        public Server(Store store, string filesDir)
        {
            this.store = store;
            this.filesDir = filesDir;
            methods = new Dictionary<string, Func<Call, JToken>>
            {
                { "ConnectionCheck", c => c.Session != null },
                { "InitDBCollector", InitDBCollector },
                { "Login", Login },
                { "InitDBCollectorProperties", InitDBCollectorProperties },
                { "OpxGetLoggedOperator", c => OperatorJson(c.IdOperator) },
                { "OpxGetOperatorDatabaseFileUrl", c => c.BaseUrl + "/files/" + Path.GetFileName(store.BuildOperatorDatabase(c.IdOperator, c.Session.Module, filesDir)) },
                { "OpxGetOperatorDashboardConf", GetDashboardConf },
                { "OpxGetOperatorDashboardData", GetDashboardData },
                { "OpxResetOperatorPassword", ResetOperatorPassword },
                { "OpxChangeOperatorPassword", ChangeOperatorPassword },
                { "OpxRegisterOperator", RegisterOperator },
                { "OpxLocationFilter", LocationFilter },
                { "OpxGetLocation", c => LocationJson(store.Row("LOCATION", "ID_LOCATION = ? AND ID_DISTRIBUTOR = ?", c.Req.Value<long>("IdLocation"), c.IdDistributor), true) },
                { "OpxMeasurementFilter", MeasurementFilter },
                { "OpxSaveIssue", SaveIssue },
                { "OpxSaveIssueAttachment", SaveIssueAttachment },
                { "OpxSaveAction", SaveAction },
                { "SaveDataArchDW", SaveDataArch },
                { "OpxSaveTask", SaveTask },
                { "OpxChangeTaskStatus", ChangeTaskStatus },
                { "OpxSaveTaskDataLatch", SaveTaskDataLatch },
                { "OpxSaveLocation", c => SaveWithData(c, "LOCATION", "ID_LOCATION") },
                { "OpxSaveMeter", c => SaveWithData(c, "METER", "ID_METER") },
                { "OpxChangeLocationEquipment", ChangeLocationEquipment },
            };
        }

        public JObject Handle(string method, string body, string baseUrl)
        {
            lock (gate)
            {
                string guid = null;
                try
                {
                    var req = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
                    guid = req["session"]?.Type == JTokenType.Object ? req["session"].Value<string>("Guid") : null;
                    if (!methods.TryGetValue(method, out var handler))
                        throw new Failure(ERROR, UnknownComponent, "Method not supported: " + method);
                    var call = new Call { Req = req, BaseUrl = baseUrl, Session = LiveSession(guid) };
                    if (call.Session == null && !NoSession.Contains(method))
                        throw new Failure(SESSION_NOT_VALID, null, "Session not valid");
                    if (call.Session != null)
                        call.Operator = store.Row("OPERATOR", "ID_OPERATOR = ?", call.Session.IdOperator);
                    var result = handler(call);
                    var reply = new JObject();
                    if (result is JObject r && r["session"] != null)
                        reply = r;
                    else
                    {
                        if (call.Session != null && method != "ConnectionCheck")
                            reply["session"] = SessionJson(call.Session.Guid, OK, null, null);
                        if (result != null && result.Type != JTokenType.Null)
                            reply[PlainResult.Contains(method) ? "Result" : method + "Result"] = result;
                    }
                    Console.WriteLine($"{DateTime.Now:HH:mm:ss} {method} ok");
                    return reply;
                }
                catch (Failure f)
                {
                    Console.WriteLine($"{DateTime.Now:HH:mm:ss} {method} status {f.Status} {f.Message}");
                    return new JObject { ["session"] = SessionJson(guid, f.Status, f.Code, f.Message) };
                }
                catch (Exception e)
                {
                    Console.WriteLine($"{DateTime.Now:HH:mm:ss} {method} error {e}");
                    return new JObject { ["session"] = SessionJson(guid, ERROR, ExceptionOccurred, e.Message) };
                }
            }
        }

        private static JObject SessionJson(string guid, int status, int? code, string msg)
        {
            var s = new JObject();
            if (guid != null) s["Guid"] = guid;
            s["Time"] = DateTime.UtcNow.ToString(Store.DateFormat);
            s["Status"] = status;
            if (status != OK) s["Error"] = new JObject { ["Code"] = code, ["Msg"] = msg };
            return s;
        }

        private SrvSession LiveSession(string guid)
        {
            if (string.IsNullOrEmpty(guid)) return null;
            var s = store.Db.Find<SrvSession>(guid);
            if (s == null) return null;
            if (DateTime.UtcNow - s.LastUsed > SessionReleaseTime)
            {
                store.Db.Delete(s);
                return null;
            }
            s.LastUsed = DateTime.UtcNow;
            store.Db.Update(s);
            return s;
        }

        #region Connection

        private JToken InitDBCollector(Call c)
        {
            pendingModule = c.Req.Value<int?>("Module");
            return null;
        }

        private JToken Login(Call c)
        {
            var user = c.Req.Value<string>("user") ?? "";
            var op = store.Row("OPERATOR", "LOGIN = ? COLLATE NOCASE", user);
            if (op == null || op.Value<string>("PASSWORD") != c.Req.Value<string>("pwdCrypted"))
                throw new Failure(LOGIN_NOT_VALID, InvalidAccountNameOrPassword, "Invalid login or password");
            if (op.Value<bool>("IS_BLOCKED"))
                throw new Failure(ERROR, AccountBlocked, "Account blocked");
            var s = new SrvSession
            {
                Guid = Guid.NewGuid().ToString(), IdOperator = op.Value<int>("ID_OPERATOR"), Module = pendingModule,
                Culture = c.Req.Value<string>("cultureName"), Created = DateTime.UtcNow, LastUsed = DateTime.UtcNow,
            };
            store.Db.Insert(s);
            return new JObject { ["session"] = SessionJson(s.Guid, OK, null, null) };
        }

        /// <summary>Keeps the device's time zone id, the one string among the parameters.</summary>
        private JToken InitDBCollectorProperties(Call c)
        {
            var tz = (c.Req["parameters"] as JArray)?.SelectTokens("..*").OfType<JValue>().FirstOrDefault(v => v.Type == JTokenType.String);
            if (tz != null)
            {
                c.Session.TimeZone = tz.ToString();
                store.Db.Update(c.Session);
            }
            return null;
        }

        #endregion

        #region Operators

        private JObject OperatorJson(int idOperator)
        {
            var op = store.Row("OPERATOR", "ID_OPERATOR = ?", idOperator);
            if (op == null) return null;
            op.Remove("PASSWORD");
            var actor = store.Row("ACTOR", "ID_ACTOR = ?", op.Value<int>("ID_ACTOR"));
            if (actor != null) op["_Actor"] = actor;
            var dist = store.Row("DISTRIBUTOR", "ID_DISTRIBUTOR = ?", op.Value<int>("ID_DISTRIBUTOR"));
            if (dist != null) op["_Distributor"] = dist;
            op["DataList"] = new JArray(store.Rows("OPERATOR_DATA", "ID_OPERATOR = ?", idOperator));
            return op;
        }

        private static string NewPassword() => Guid.NewGuid().ToString("N").Substring(0, 8);

        private void SetPassword(int idOperator, string password) =>
            store.Db.Execute("UPDATE OPERATOR SET PASSWORD = ? WHERE ID_OPERATOR = ?", password, idOperator);

        private JToken ResetOperatorPassword(Call c)
        {
            var op = store.Row("OPERATOR", "LOGIN = ? COLLATE NOCASE", c.Req.Value<string>("user") ?? "");
            if (op == null)
                throw new Failure(ERROR, InvalidAccountNameOrPassword, "Unknown user");
            int id = op.Value<int>("ID_OPERATOR");
            // The e-mail the real server sends is printed here.
            if (c.Req.Value<bool?>("autoGeneratePassword") == true)
            {
                var pwd = NewPassword();
                SetPassword(id, pwd);
                Console.WriteLine($"  mail to {op["LOGIN"]}: new password {pwd}");
            }
            else
            {
                var reset = new SrvPasswordReset { Guid = Guid.NewGuid().ToString(), IdOperator = id, Created = DateTime.UtcNow };
                store.Db.Insert(reset);
                Console.WriteLine($"  mail to {op["LOGIN"]}: password reset code {reset.Guid}");
            }
            return null;
        }

        private JToken ChangeOperatorPassword(Call c)
        {
            var newPassword = c.Req.Value<string>("newPassword");
            if (string.IsNullOrEmpty(newPassword))
                throw new Failure(PWD_VALIDATION_FAILED, null, "The new password is empty");
            var guid = c.Req.Value<string>("guid");
            var reset = string.IsNullOrEmpty(guid) ? null : store.Db.Find<SrvPasswordReset>(guid);
            int id;
            if (reset != null)
            {
                id = reset.IdOperator;
                store.Db.Delete(reset);
            }
            else
            {
                id = c.Req.Value<int?>("idOperator") ?? c.Session?.IdOperator ?? 0;
                var op = store.Row("OPERATOR", "ID_OPERATOR = ?", id);
                if (op == null || op.Value<string>("PASSWORD") != c.Req.Value<string>("oldPassword"))
                    throw new Failure(ERROR, InvalidAccountNameOrPassword, "Invalid login or password");
            }
            SetPassword(id, newPassword);
            return null;
        }

        private JToken RegisterOperator(Call c)
        {
            var contact = c.Req.Value<string>("contactString");
            if (string.IsNullOrWhiteSpace(contact) || store.Row("OPERATOR", "LOGIN = ? COLLATE NOCASE", contact) != null)
                return null;
            var args = (c.Req["args"] as JArray)?.OfType<JObject>().ToDictionary(a => a.Value<string>("Key"), a => a["Value"]) ?? new Dictionary<string, JToken>();
            // The new operator joins the distributor of the location or device named, else the first one.
            JObject owner = null;
            if (args.TryGetValue("LOCATION_CID", out var cid)) owner = store.Row("LOCATION", "ID_LOCATION = ?", cid.Value<long>());
            if (owner == null && args.TryGetValue("HELPER_SERIAL_NBR", out var sn)) owner = store.Row("DEVICE", "SERIAL_NBR = ?", sn.Value<long>());
            owner ??= store.Row("DISTRIBUTOR", "1 = 1 ORDER BY ID_DISTRIBUTOR");
            if (owner == null) return null;
            long idActor = store.NextId("ACTOR", "ID_ACTOR"), idOperator = store.NextId("OPERATOR", "ID_OPERATOR");
            store.Put("ACTOR", new JObject { ["ID_ACTOR"] = idActor, ["NAME"] = contact, ["EMAIL"] = contact });
            var pwd = NewPassword();
            store.Put("OPERATOR", new JObject
            {
                ["ID_OPERATOR"] = idOperator, ["ID_ACTOR"] = idActor, ["ID_DISTRIBUTOR"] = owner["ID_DISTRIBUTOR"],
                ["LOGIN"] = contact, ["PASSWORD"] = pwd, ["DESCRIPTION"] = contact,
            });
            Console.WriteLine($"  mail to {contact}: account created, password {pwd}");
            return OperatorJson((int)idOperator);
        }

        #endregion

        #region Dashboard

        private List<SrvDashboardTile> Tiles(Call c) => store.Db.Query<SrvDashboardTile>(
            "SELECT * FROM SRV_DASHBOARD_TILE WHERE IdDistributor IS NULL OR IdDistributor = ? ORDER BY IdDashboard, IdGroup, IndexNbr", c.IdDistributor);

        private JObject TileJson(Call c, SrvDashboardTile t, bool withData)
        {
            var o = new JObject
            {
                ["__type"] = TileType, ["Class"] = "Tile", ["IndexNbr"] = t.IndexNbr, ["Width"] = t.Width,
                ["Group"] = new JObject { ["IdGroup"] = t.IdGroup, ["IdDashboard"] = t.IdDashboard, ["Name"] = t.GroupName, ["Width"] = t.GroupWidth, ["IndexNbr"] = t.IdGroup },
                ["TextHeader"] = new JObject { ["DESCRIPTION"] = t.Header }, ["TexHeaderVisible"] = true,
            };
            if (withData)
            {
                o["Amount"] = store.TileAmount(t.Source, c.IdOperator, c.IdDistributor);
                o["AmountVisible"] = true;
                if (t.Icon != null)
                {
                    o["Icon"] = new JObject { ["PHYSICAL_FILE_NAME"] = t.Icon };
                    o["IconVisible"] = true;
                }
            }
            return o;
        }

        private JToken GetDashboardConf(Call c) => new JArray(Tiles(c).GroupBy(t => t.IdDashboard).Select(d => new JObject
        {
            ["IdDashboard"] = d.Key, ["FitToScreen"] = true, ["Controls"] = new JArray(d.Select(t => TileJson(c, t, false))),
        }));

        private JToken GetDashboardData(Call c)
        {
            int idDashboard = c.Req.Value<int>("IdDashboard"), idGroup = c.Req.Value<int>("IdGroup");
            return new JArray(Tiles(c).Where(t => t.IdDashboard == idDashboard && t.IdGroup == idGroup).Select(t => TileJson(c, t, true)));
        }

        #endregion

        #region Locations and measurements

        private List<JObject> DataRows(string where, params object[] args) => store.Rows("DATA", where + " ORDER BY ID_DATA_TYPE, INDEX_NBR", args);

        private JObject LocationJson(JObject loc, bool details)
        {
            if (loc == null) return null;
            long id = loc.Value<long>("ID_LOCATION");
            loc["DataList"] = new JArray(DataRows("ID_LOCATION = ? AND ID_METER IS NULL AND SERIAL_NBR IS NULL", id));
            if (details)
            {
                var equipment = store.Rows("LOCATION_EQUIPMENT", "ID_LOCATION = ? AND END_TIME IS NULL", id);
                loc["Equipment"] = new JArray(equipment);
                loc["CurrentMeters"] = new JArray(equipment.Where(e => e["ID_METER"] != null)
                    .Select(e => store.Row("METER", "ID_METER = ?", e.Value<long>("ID_METER"))).Where(m => m != null)
                    .Select(m => { m["DataList"] = new JArray(DataRows("ID_METER = ? AND SERIAL_NBR IS NULL", m.Value<long>("ID_METER"))); return m; }));
                loc["CurrentDevices"] = new JArray(equipment.Where(e => e["SERIAL_NBR"] != null)
                    .Select(e => store.Row("DEVICE", "SERIAL_NBR = ?", e.Value<long>("SERIAL_NBR"))).Where(d => d != null)
                    .Select(d => { d["DataList"] = new JArray(DataRows("SERIAL_NBR = ?", d.Value<long>("SERIAL_NBR"))); return d; }));
            }
            return loc;
        }

        /// <summary>The operator's locations; each requested column goes into dynamicValues under its name.</summary>
        private JToken LocationFilter(Call c)
        {
            var columns = (c.Req["Columns"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
            var list = store.Rows("LOCATION", "ID_DISTRIBUTOR = ?", c.IdDistributor).Select(l => LocationJson(l, false)).ToList();
            foreach (var loc in list)
            {
                var dyn = new JObject();
                foreach (var col in columns)
                {
                    long idDataType = col.Value<long>("IdDataType");
                    var value = loc["DataList"].FirstOrDefault(d => d.Value<long>("ID_DATA_TYPE") == idDataType)?["VALUE"]
                        ?? (idDataType == 10002 ? loc["ID_LOCATION"] : null);
                    dyn[col.Value<string>("Name") ?? idDataType.ToString()] = value?.DeepClone();
                }
                loc["dynamicValues"] = dyn;
            }
            // Column filters keep the rows whose value contains one of the filter texts.
            foreach (var col in columns.Where(k => k["Filter"] is JArray f && f.Count > 0))
            {
                var name = col.Value<string>("Name") ?? col.Value<long>("IdDataType").ToString();
                var texts = col["Filter"].Select(f => f.ToString()).ToList();
                list = list.Where(l => texts.Any(t => (l["dynamicValues"][name]?.ToString() ?? "").IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            }
            IOrderedEnumerable<JObject> sorted = null;
            foreach (var col in columns.Where(k => k.Value<int>("SortType") != 0))
            {
                var name = col.Value<string>("Name") ?? col.Value<long>("IdDataType").ToString();
                Func<JObject, string> key = l => l["dynamicValues"][name]?.ToString() ?? "";
                bool desc = col.Value<int>("SortType") == 2;
                sorted = sorted == null ? (desc ? list.OrderByDescending(key, ValueOrder) : list.OrderBy(key, ValueOrder)) : (desc ? sorted.ThenByDescending(key, ValueOrder) : sorted.ThenBy(key, ValueOrder));
            }
            var rows = sorted?.ToList() ?? list;
            long pageSize = Math.Max(1, c.Req.Value<long?>("PageSize") ?? long.MaxValue), page = Math.Max(1, c.Req.Value<long?>("PageNbr") ?? 1);
            return new JArray(rows.Skip((int)Math.Min(int.MaxValue, (page - 1) * pageSize)).Take((int)Math.Min(int.MaxValue, pageSize)));
        }

        /// <summary>Numbers compare as numbers, anything else as text.</summary>
        private static readonly Comparer<string> ValueOrder = Comparer<string>.Create((a, b) =>
            double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out var y)
                ? x.CompareTo(y) : string.Compare(a, b, StringComparison.OrdinalIgnoreCase));

        private static List<long> Ids(JToken t) => t is JArray a ? a.Select(v => v.Value<long>()).ToList() : null;

        private static DateTime? Date(JToken t) => t == null || t.Type == JTokenType.Null ? (DateTime?)null : t.ToObject<DateTime>();

        private JToken MeasurementFilter(Call c)
        {
            var loc = Ids(c.Req["IdLocation"]); var sn = Ids(c.Req["SerialNbr"]); var meter = Ids(c.Req["IdMeter"]); var types = Ids(c.Req["IdDataType"]);
            var from = Date(c.Req["Time"]?["DateTime1"]); var to = Date(c.Req["Time"]?["DateTime2"]);
            IEnumerable<SrvMeasurement> q = store.Db.Table<SrvMeasurement>().ToList()
                .Where(m => (loc == null || (m.IdLocation != null && loc.Contains(m.IdLocation.Value)))
                    && (sn == null || (m.SerialNbr != null && sn.Contains(m.SerialNbr.Value)))
                    && (meter == null || (m.IdMeter != null && meter.Contains(m.IdMeter.Value)))
                    && (types == null || types.Contains(m.IdDataType))
                    && (from == null || m.Time >= from) && (to == null || m.Time <= to))
                .OrderByDescending(m => m.Time);
            if (c.Req.Value<long?>("topCount") is long top) q = q.Take((int)top);
            return new JArray(q.GroupBy(m => (m.SerialNbr, m.IdMeter, m.IdLocation, m.IdDataType, m.IndexNbr)).Select(g => new JObject
            {
                ["SerialNbr"] = g.Key.SerialNbr, ["IdMeter"] = g.Key.IdMeter, ["IdLocation"] = g.Key.IdLocation,
                ["IdDataType"] = g.Key.IdDataType, ["IndexNbr"] = g.Key.IndexNbr,
                ["Measures"] = new JArray(g.OrderBy(m => m.Time).Select(m => new JObject { ["Time"] = m.Time.ToString(Store.DateFormat), ["Value"] = MeasureValue(m.Value) })),
            }));
        }

        private static JToken MeasureValue(string v) =>
            long.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l) ? new JValue(l)
            : double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? new JValue(d) : new JValue(v);

        /// <summary>A reading the app sends; it is kept as a measurement of its device (and its current place).</summary>
        private JToken SaveDataArch(Call c)
        {
            var arch = c.Req["ToBeSaved"] as JObject ?? throw new Failure(ERROR, MissingParameters, "ToBeSaved missing");
            var m = new SrvMeasurement
            {
                SerialNbr = arch.Value<long?>("SERIAL_NBR"), IdDataType = arch.Value<long>("ID_DATA_TYPE"), IndexNbr = arch.Value<int?>("INDEX_NBR") ?? 0,
                Time = Date(arch["TIME"]) ?? DateTime.UtcNow, Value = arch["VALUE"] is JValue v && v.Value != null ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : null,
            };
            var eq = m.SerialNbr == null ? null : store.Row("LOCATION_EQUIPMENT", "SERIAL_NBR = ? AND END_TIME IS NULL", m.SerialNbr);
            m.IdLocation = eq?.Value<long?>("ID_LOCATION");
            m.IdMeter = eq?.Value<long?>("ID_METER");
            store.Db.Insert(m);
            return m.Id;
        }

        #endregion

        #region Saving

        private static JObject ToBeSaved(Call c) => c.Req["ToBeSaved"] as JObject ?? throw new Failure(ERROR, MissingParameters, "ToBeSaved missing");

        private static void Default(JObject o, string name, JToken value)
        {
            if (o[name] == null || o[name].Type == JTokenType.Null || (o[name].Type == JTokenType.Integer && o.Value<long>(name) == 0)) o[name] = value;
        }

        /// <summary>Gives a new id to a row whose id is missing or not above 0; returns the id.</summary>
        private long NewIdIfNone(JObject o, string table, string idColumn)
        {
            long id = o.Value<long?>(idColumn) ?? 0;
            if (id <= 0) o[idColumn] = id = store.NextId(table, idColumn);
            return id;
        }

        /// <summary>OpxSaveLocation / OpxSaveMeter: the object, then its DataList rows into DATA.</summary>
        private JToken SaveWithData(Call c, string table, string idColumn)
        {
            var o = ToBeSaved(c);
            long id = NewIdIfNone(o, table, idColumn);
            Default(o, "ID_DISTRIBUTOR", c.IdDistributor);
            store.Put(table, o);
            foreach (JObject d in (o["DataList"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
            {
                d[idColumn] = id;
                NewIdIfNone(d, "DATA", "ID_DATA");
                store.Put("DATA", d);
            }
            o.Merge(store.Row(table, idColumn + " = ?", id));
            return o;
        }

        private JObject TaskJson(long idTask)
        {
            var t = store.Row("TASK", "ID_TASK = ?", idTask);
            if (t != null) t["DataList"] = new JArray(store.Rows("TASK_DATA", "ID_TASK = ? ORDER BY INDEX_NBR, ID_DATA_TYPE", idTask));
            return t;
        }

        private JToken SaveTask(Call c)
        {
            var o = ToBeSaved(c);
            long id = NewIdIfNone(o, "TASK", "ID_TASK");
            Default(o, "ID_DISTRIBUTOR", c.IdDistributor);
            Default(o, "ID_OPERATOR_REGISTERING", c.IdOperator);
            Default(o, "CREATION_DATE", DateTime.UtcNow.ToString(Store.DateFormat));
            store.Put("TASK", o);
            foreach (JObject d in (o["DataList"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
            {
                d["ID_TASK"] = id;
                NewIdIfNone(d, "TASK_DATA", "ID_TASK_DATA");
                store.Put("TASK_DATA", d);
            }
            o.Merge(TaskJson(id));
            return o;
        }

        private JToken ChangeTaskStatus(Call c)
        {
            int status = c.Req.Value<int>("IdTaskStatus");
            var changed = new JArray();
            foreach (var id in Ids(c.Req["IdTask"]) ?? new List<long>())
                if (store.Db.Execute("UPDATE TASK SET ID_TASK_STATUS = ? WHERE ID_TASK = ? AND ID_DISTRIBUTOR = ?", status, id, c.IdDistributor) > 0)
                    changed.Add(TaskJson(id));
            return changed;
        }

        /// <summary>Each latch is one version of a task's data: its rows get the latch's index (a new one if 0).</summary>
        private JToken SaveTaskDataLatch(Call c)
        {
            var saved = new JArray();
            foreach (JObject latch in (c.Req["taskDataLatch"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
            {
                long idTask = latch.Value<long>("IdTask");
                if (store.Row("TASK", "ID_TASK = ?", idTask) == null) continue;
                int index = latch.Value<int?>("IndexNbr") ?? 0;
                if (index <= 0) latch["IndexNbr"] = index = store.Db.ExecuteScalar<int>("SELECT IFNULL(MAX(INDEX_NBR), 0) + 1 FROM TASK_DATA WHERE ID_TASK = ?", idTask);
                foreach (JObject d in (latch["DataList"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                {
                    d["ID_TASK"] = idTask;
                    d["INDEX_NBR"] = index;
                    NewIdIfNone(d, "TASK_DATA", "ID_TASK_DATA");
                    store.Put("TASK_DATA", d);
                }
                saved.Add(latch);
            }
            return saved;
        }

        private JToken ChangeLocationEquipment(Call c)
        {
            var list = (c.Req["EquipmentToChange"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
            foreach (var e in list)
            {
                bool isNew = (e.Value<long?>("ID_LOCATION_EQUIPMENT") ?? 0) <= 0;
                long id = NewIdIfNone(e, "LOCATION_EQUIPMENT", "ID_LOCATION_EQUIPMENT");
                Default(e, "START_TIME", DateTime.UtcNow.ToString(Store.DateFormat));
                // A device or meter installed somewhere new leaves the place it was installed before.
                if (isNew && e["END_TIME"] == null)
                {
                    if (e["SERIAL_NBR"] != null && e["SERIAL_NBR"].Type != JTokenType.Null)
                        store.Db.Execute("UPDATE LOCATION_EQUIPMENT SET END_TIME = ? WHERE SERIAL_NBR = ? AND END_TIME IS NULL", e.Value<DateTime>("START_TIME"), e.Value<long>("SERIAL_NBR"));
                    if (e["ID_METER"] != null && e["ID_METER"].Type != JTokenType.Null)
                        store.Db.Execute("UPDATE LOCATION_EQUIPMENT SET END_TIME = ? WHERE ID_METER = ? AND END_TIME IS NULL", e.Value<DateTime>("START_TIME"), e.Value<long>("ID_METER"));
                }
                store.Put("LOCATION_EQUIPMENT", e);
                e.Merge(store.Row("LOCATION_EQUIPMENT", "ID_LOCATION_EQUIPMENT = ?", id));
            }
            return new JArray(list);
        }

        private SrvObject SaveObject(string kind, long? id, long? parent, Call c, JObject json)
        {
            var o = (id > 0 ? store.Db.Find<SrvObject>(id.Value) : null) is SrvObject old && old.Kind == kind ? old
                : new SrvObject { Kind = kind, IdParent = parent, IdOperator = c.IdOperator, Created = DateTime.UtcNow };
            if (o.Id == 0) store.Db.Insert(o);
            return o;
        }

        private JToken SaveIssue(Call c)
        {
            var issue = ToBeSaved(c);
            var o = SaveObject("ISSUE", issue.Value<long?>("ID_ISSUE"), null, c, issue);
            issue["ID_ISSUE"] = o.Id;
            Default(issue, "ID_OPERATOR_REGISTERING", c.IdOperator);
            Default(issue, "ID_DISTRIBUTOR", c.IdDistributor);
            Default(issue, "CREATION_DATE", DateTime.UtcNow.ToString(Store.DateFormat));
            o.Json = issue.ToString(Formatting.None);
            store.Db.Update(o);
            return issue;
        }

        private JToken SaveIssueAttachment(Call c)
        {
            long idIssue = c.Req.Value<long>("IdIssue");
            var issue = store.Db.Find<SrvObject>(idIssue);
            var file = c.Req["file"] as JObject;
            if (issue == null || issue.Kind != "ISSUE" || file == null) return null;
            var o = SaveObject("FILE", null, idIssue, c, file);
            var bytes = file.Value<string>("FILE_BYTES");
            file["ID_FILE"] = o.Id;
            Default(file, "SIZE", bytes == null ? 0 : Convert.FromBase64String(bytes).LongLength);
            Default(file, "INSERT_DATE", DateTime.UtcNow.ToString(Store.DateFormat));
            o.Json = file.ToString(Formatting.None);
            store.Db.Update(o);
            file.Remove("FILE_BYTES");
            return file;
        }

        private JToken SaveAction(Call c)
        {
            var action = ToBeSaved(c);
            long id = NewIdIfNone(action, "ACTION", "ID_ACTION");
            Default(action, "ID_OPERATOR", c.IdOperator);
            Default(action, "ID_MODULE", c.Session.Module);
            Default(action, "CREATION_DATE", DateTime.UtcNow.ToString(Store.DateFormat));
            store.Put("ACTION", action);
            // The whole action (with its data rows) is kept beside the ACTION row.
            var o = store.Db.Query<SrvObject>("SELECT * FROM SRV_OBJECT WHERE Kind = ? AND IdParent = ?", "ACTION", id).FirstOrDefault() ?? SaveObject("ACTION", null, id, c, action);
            o.Json = action.ToString(Formatting.None);
            store.Db.Update(o);
            action.Merge(store.Row("ACTION", "ID_ACTION = ?", id));
            return action;
        }

        #endregion
    }
}
