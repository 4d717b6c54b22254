// Stand-in for the DBCollector REST server (not available here): answers the app's DBCollectorWrapper
// (003 Components/IMREVAComponent/DBCollectorWrapper.cs) on 127.0.0.1: POST {address}/general/{Method}
// with a JSON object of the registered parameter names; replies a JSON object with "session" and
// "<Method>Result" (or "Result") as the wrapper's ParseResult reads them. Every answer is computed
// from the store (Store.cs), filled from a JSON seed at start. Only the methods the app's jobs reach.
//
// Start: dotnet run --project stubs/DBCollectorServer -- --port 5080 [--seed seed.json] [--store file.db3] [--files dir] [--outbox dir]
// The mails the real server sends (password reset codes, new passwords) are written as text files
// into the outbox folder (default <files dir>/outbox), whose path is printed at start. Besides the
// protocol: GET /files/{name} serves the operator database ZIPs, POST /measurements takes readings a
// device sends (Server.AddMeasurements); task attachments are also written to <files dir>/attachments.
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
            var outboxDir = Path.GetFullPath(Arg("--outbox", Path.Combine(filesDir, "outbox")));
            Directory.CreateDirectory(outboxDir);
            Console.WriteLine("Outbox: " + outboxDir);

            var store = new Store(storePath);
            if (store.IsEmpty)
                store.Seed(JObject.Parse(File.ReadAllText(seedPath)));

            var builder = WebApplication.CreateBuilder(args.Where((a, i) => !(a is "--port" or "--seed" or "--store" or "--files" or "--outbox") && (i == 0 || !(args[i - 1] is "--port" or "--seed" or "--store" or "--files" or "--outbox"))).ToArray());
            if (Arg("--port", null) is string port)
                builder.WebHost.UseUrls($"http://127.0.0.1:{int.Parse(port)}");
            else if (builder.Configuration["urls"] == null)
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var app = builder.Build();
            var server = new Server(store, filesDir, outboxDir);

            app.MapGet("/files/{name}", (string name) =>
            {
                var path = Path.Combine(filesDir, Path.GetFileName(name));
                return File.Exists(path) ? Results.File(File.ReadAllBytes(path), "application/zip", Path.GetFileName(name)) : Results.NotFound();
            });
            // The radio network's part: readings a device sends (e.g. the frames the signal detection
            // of an installation waits for) are posted here, outside the DBCollector protocol.
            app.MapPost("/measurements", async (HttpContext ctx) =>
            {
                using var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8);
                var reply = server.AddMeasurements(await reader.ReadToEndAsync());
                ctx.Response.ContentType = "application/json; charset=utf-8";
                await ctx.Response.WriteAsync(reply.ToString(Formatting.None));
            });
            // A command for an operator's phone (CommandExecute of the app): an ACTION row (SERIAL_NBR =
            // the operator's, ...) with its DataList (ACTION_IMREVA_COMMAND row), as an administrator
            // sets it up; replies the stored action.
            app.MapPost("/actions", async (HttpContext ctx) =>
            {
                using var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8);
                var reply = server.AddAction(JObject.Parse(await reader.ReadToEndAsync()));
                ctx.Response.ContentType = "application/json; charset=utf-8";
                await ctx.Response.WriteAsync(reply.ToString(Formatting.None));
            });
            // Reading back what the app sent (tests, by hand): issues with their files, actions, ...
            // (SRV_OBJECT of that kind) and the rows of a table.
            app.MapGet("/objects/{kind}", (string kind) => Results.Text(server.Objects(kind).ToString(Formatting.None), "application/json"));
            app.MapGet("/rows/{table}", (string table) => Results.Text(server.Rows(table).ToString(Formatting.None), "application/json"));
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

        /// <summary>
        /// Reply keys other than "&lt;Method&gt;Result". The wrapper types a reply by the key's property
        /// in its MethodResult: ConnectionCheck has none and answers in "Result" (a bool stays a bool).
        /// OpxChangeLocationEquipment has none either, and an untyped "Result" list never becomes the
        /// List&lt;OpLocationEquipment&gt; the client casts to; the one key typed so is that of
        /// OpxGetLocationEquipment, so the changed rows are sent under it.
        /// </summary>
        private static readonly Dictionary<string, string> ResultKey = new Dictionary<string, string>
        {
            { "ConnectionCheck", "Result" }, { "OpxChangeLocationEquipment", "OpxGetLocationEquipmentResult" },
        };
        /// <summary>A password reset code is good for this long, and once.</summary>
        private static readonly TimeSpan ResetCodeLifetime = TimeSpan.FromHours(24);
        /// <summary>Methods the app calls with the placeholder session (no Guid).</summary>
        private static readonly HashSet<string> NoSession = new HashSet<string> { "ConnectionCheck", "InitDBCollector", "Login", "OpxRegisterOperator", "OpxResetOperatorPassword", "OpxChangeOperatorPassword" };

        private readonly Store store;
        private readonly string filesDir;
        private readonly string outboxDir;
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

        public Server(Store store, string filesDir, string outboxDir)
        {
            this.store = store;
            this.filesDir = filesDir;
            this.outboxDir = outboxDir;
            methods = new Dictionary<string, Func<Call, JToken>>
            {
                { "ConnectionCheck", c => c.Session != null },
                { "InitDBCollector", InitDBCollector },
                { "Login", Login },
                { "Logout", Logout },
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
                { "GetActionFilter", ActionFilter },
                { "OpxGetAction", c => ActionJson(c.Req.Value<long>("IdAction")) },
                { "SaveDataArchDW", SaveDataArch },
                { "OpxSaveTask", SaveTask },
                { "OpxChangeTaskStatus", ChangeTaskStatus },
                { "OpxSaveTaskDataLatch", SaveTaskDataLatch },
                { "OpxSaveLocation", c => SaveWithData(c, "LOCATION", "ID_LOCATION") },
                { "OpxSaveMeter", c => SaveWithData(c, "METER", "ID_METER") },
                { "OpxChangeLocationEquipment", ChangeLocationEquipment },
                { "OpxChangeTaskUsedEquipment", ChangeTaskUsedEquipment },
                { "OpxSaveTaskAttachment", SaveTaskAttachment },
                { "OpxIsTaskAttachmentSaved", IsTaskAttachmentSaved },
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
                            reply[ResultKey.TryGetValue(method, out var key) ? key : method + "Result"] = result;
                    }
                    DynamicValuesAsPairs(reply);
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

        /// <summary>
        /// Every "dynamicValues" of a reply (echoed objects included) goes out as [{"Key","Value"}]
        /// pairs, the form the wrapper's DynamicValuesConverter reads directly; given as a JSON object
        /// that converter calls itself again without end. Null values are left out.
        /// </summary>
        private static void DynamicValuesAsPairs(JToken token)
        {
            foreach (var prop in new[] { token }.Concat(token.SelectTokens("..*")).OfType<JObject>().SelectMany(o => o.Properties())
                .Where(p => string.Equals(p.Name, "dynamicValues", StringComparison.OrdinalIgnoreCase) && p.Value is JObject).ToList())
            {
                prop.Value = new JArray(((JObject)prop.Value).Properties().Where(v => v.Value.Type != JTokenType.Null)
                    .Select(v => new JObject { ["Key"] = v.Name, ["Value"] = v.Value }));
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

        /// <summary>Ends the session, so ConnectionCheck no longer confirms it; the new session has no Guid.</summary>
        private JToken Logout(Call c)
        {
            store.Db.Delete(c.Session);
            return new JObject { ["session"] = SessionJson(null, OK, null, null) };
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
            op["Activities"] = new JArray(store.Db.Table<SrvOperatorActivity>().Where(a => a.IdOperator == idOperator).ToList().Select(a => new JObject
            {
                ["ID_ACTIVITY"] = a.IdActivity, ["NAME"] = a.Name, ["Deny"] = a.Deny,
                ["ReferenceValue"] = a.ReferenceValue == null ? null : long.TryParse(a.ReferenceValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? new JValue(v) : new JValue(a.ReferenceValue),
            }));
            return op;
        }

        private static string NewPassword() => Guid.NewGuid().ToString("N").Substring(0, 8);

        private void SetPassword(int idOperator, string password) =>
            store.Db.Execute("UPDATE OPERATOR SET PASSWORD = ? WHERE ID_OPERATOR = ?", password, idOperator);

        /// <summary>The operator's mail address: the actor's e-mail, else the login.</summary>
        private string Recipient(JObject op) =>
            store.Row("ACTOR", "ID_ACTOR = ?", op.Value<int>("ID_ACTOR"))?.Value<string>("EMAIL") is string mail && mail.Length > 0 ? mail : op.Value<string>("LOGIN");

        /// <summary>
        /// The e-mail the real server sends: one text file in the outbox, headers first (To, Subject,
        /// Login and the values the mail carries, one "Name: value" a line), then the text.
        /// </summary>
        private string Mail(string to, string subject, string login, IEnumerable<(string Name, string Value)> values, string text)
        {
            var sb = new StringBuilder();
            sb.Append("To: ").Append(to).Append('\n').Append("Subject: ").Append(subject).Append('\n').Append("Login: ").Append(login).Append('\n');
            foreach (var v in values) sb.Append(v.Name).Append(": ").Append(v.Value).Append('\n');
            sb.Append('\n').Append(text).Append('\n');
            var safe = new string((login ?? "").Select(ch => char.IsLetterOrDigit(ch) || ch == '.' || ch == '-' ? ch : '_').ToArray());
            var path = Path.Combine(outboxDir, $"{DateTime.UtcNow:yyyyMMdd-HHmmss-fff}-{subject.Replace(' ', '-').ToLowerInvariant()}-{safe}.txt");
            Directory.CreateDirectory(outboxDir);
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
            Console.WriteLine($"  mail to {to}: {Path.GetFileName(path)}");
            return path;
        }

        /// <summary>
        /// Starts a reset for the operator named by login (or e-mail): a one-time code, mailed to
        /// the operator, that OpxChangeOperatorPassword takes as its guid. With autoGeneratePassword
        /// the server also sets a new password at once and mails it with the code.
        /// </summary>
        private JToken ResetOperatorPassword(Call c)
        {
            var user = (c.Req.Value<string>("user") ?? "").Trim();
            var op = user.Length == 0 ? null : store.Row("OPERATOR", "LOGIN = ? COLLATE NOCASE", user)
                ?? store.Row("OPERATOR", "ID_ACTOR IN (SELECT ID_ACTOR FROM ACTOR WHERE EMAIL = ? COLLATE NOCASE)", user);
            if (op == null)
                throw new Failure(ERROR, InvalidAccountNameOrPassword, "Unknown user");
            int id = op.Value<int>("ID_OPERATOR");
            var reset = new SrvPasswordReset { Guid = Guid.NewGuid().ToString(), IdOperator = id, Created = DateTime.UtcNow };
            store.Db.Insert(reset);
            var values = new List<(string, string)> { ("Token", reset.Guid), ("ChangePasswordParams", "sessionGuid=" + reset.Guid) };
            var text = "A new password was requested for your account. Enter it with this reset code: " + reset.Guid;
            if (c.Req.Value<bool?>("autoGeneratePassword") == true)
            {
                var pwd = NewPassword();
                SetPassword(id, pwd);
                values.Add(("Password", pwd));
                text += "\nYour new password: " + pwd;
            }
            Mail(Recipient(op), "Password reset", op.Value<string>("LOGIN"), values, text);
            return null;
        }

        /// <summary>
        /// Sets a new password: with a reset code (guid) from OpxResetOperatorPassword, which is then
        /// used up, or for an operator (idOperator, else the session's) whose old password matches.
        /// </summary>
        private JToken ChangeOperatorPassword(Call c)
        {
            var newPassword = c.Req.Value<string>("newPassword");
            if (string.IsNullOrEmpty(newPassword))
                throw new Failure(PWD_VALIDATION_FAILED, null, "The new password is empty");
            var guid = c.Req.Value<string>("guid");
            int id;
            if (!string.IsNullOrEmpty(guid))
            {
                var reset = store.Db.Find<SrvPasswordReset>(guid.Trim());
                if (reset == null || DateTime.UtcNow - reset.Created > ResetCodeLifetime)
                    throw new Failure(PWD_VALIDATION_FAILED, null, "The password reset code is not valid or has already been used");
                id = reset.IdOperator;
                // Every open code of the operator ends with the change.
                store.Db.Execute("DELETE FROM SRV_PASSWORD_RESET WHERE IdOperator = ?", id);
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

        /// <summary>
        /// Creates an operator whose login is the contact string, with a new password mailed to it.
        /// The serial numbers (HELPER_SERIAL_NBR) or location CIDs (LOCATION_CID) sent with it must
        /// name a known device or location; the operator joins that one's distributor (with none
        /// sent, the first distributor). Null (creating failed) for a taken contact or an unknown
        /// device or location.
        /// </summary>
        private JToken RegisterOperator(Call c)
        {
            var contact = c.Req.Value<string>("contactString")?.Trim();
            if (string.IsNullOrWhiteSpace(contact) || store.Row("OPERATOR", "LOGIN = ? COLLATE NOCASE", contact) != null)
                return null;
            var args = (c.Req["args"] as JArray)?.OfType<JObject>().Select(a => (Key: a.Value<string>("Key"), Value: a["Value"]?.ToString()?.Trim())).ToList()
                ?? new List<(string Key, string Value)>();
            var owners = new List<JObject>();
            foreach (var (key, value) in args.Where(a => !string.IsNullOrEmpty(a.Value)))
            {
                JObject owner = null;
                if (key == "HELPER_SERIAL_NBR")
                    owner = long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var sn) ? store.Row("DEVICE", "SERIAL_NBR = ?", sn) : null;
                else if (key == "LOCATION_CID")
                    owner = store.Row("LOCATION", "ID_LOCATION IN (SELECT ID_LOCATION FROM DATA WHERE ID_DATA_TYPE = 6 AND VALUE = ? AND ID_METER IS NULL AND SERIAL_NBR IS NULL)", value);
                else
                    continue;
                if (owner == null)
                {
                    Console.WriteLine($"  register {contact}: no {key} {value}");
                    return null;
                }
                owners.Add(owner);
            }
            var dist = owners.Count > 0 ? owners[0]["ID_DISTRIBUTOR"] : store.Row("DISTRIBUTOR", "1 = 1 ORDER BY ID_DISTRIBUTOR")?["ID_DISTRIBUTOR"];
            if (dist == null) return null;
            long idActor = store.NextId("ACTOR", "ID_ACTOR"), idOperator = store.NextId("OPERATOR", "ID_OPERATOR");
            bool isMail = contact.Contains('@');
            store.Put("ACTOR", new JObject
            {
                ["ID_ACTOR"] = idActor, ["NAME"] = contact, ["EMAIL"] = isMail ? contact : null,
                ["ID_LANGUAGE"] = store.Row("LANGUAGE", "1 = 1 ORDER BY ID_LANGUAGE")?["ID_LANGUAGE"],
            });
            var pwd = NewPassword();
            store.Put("OPERATOR", new JObject
            {
                ["ID_OPERATOR"] = idOperator, ["ID_ACTOR"] = idActor, ["ID_DISTRIBUTOR"] = dist,
                ["LOGIN"] = contact, ["PASSWORD"] = pwd, ["DESCRIPTION"] = contact,
            });
            Mail(contact, "Account created", contact, new[] { ("Password", pwd) }, "Your account was created. Log in with your e-mail and this password: " + pwd);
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
            // The dashboard starts the MobilePlugin the tile's Procedure names (or "sitareload").
            if (t.Procedure != null) o["Procedure"] = t.Procedure;
            if (withData)
            {
                // A tile without a Source shows no amount.
                if (t.Source != null)
                {
                    o["Amount"] = store.TileAmount(t.Source, c.IdOperator, c.IdDistributor);
                    o["AmountVisible"] = true;
                }
                if (t.Icon != null)
                {
                    o["Icon"] = new JObject { ["PHYSICAL_FILE_NAME"] = t.Icon };
                    o["IconVisible"] = true;
                }
            }
            return o;
        }

        /// <summary>The operator's dashboards; one without tiles (no items to display) when none is configured.</summary>
        private JToken GetDashboardConf(Call c)
        {
            var dashboards = new JArray(Tiles(c).GroupBy(t => t.IdDashboard).Select(d => new JObject
            {
                ["IdDashboard"] = d.Key, ["FitToScreen"] = true, ["Controls"] = new JArray(d.Select(t => TileJson(c, t, false))),
            }));
            if (dashboards.Count == 0)
                dashboards.Add(new JObject { ["IdDashboard"] = 1, ["FitToScreen"] = true, ["Controls"] = new JArray() });
            return dashboards;
        }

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
            var time = c.Req["Time"] as JObject;
            var from = Date(time?["DateTime1"]); var to = Date(time?["DateTime2"]);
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
            return StoreMeasurement(arch.Value<long?>("SERIAL_NBR"), arch.Value<long>("ID_DATA_TYPE"), arch.Value<int?>("INDEX_NBR") ?? 0, Date(arch["TIME"]), arch["VALUE"]);
        }

        private long StoreMeasurement(long? serialNbr, long idDataType, int indexNbr, DateTime? time, JToken value)
        {
            var m = new SrvMeasurement
            {
                SerialNbr = serialNbr, IdDataType = idDataType, IndexNbr = indexNbr, Time = time ?? DateTime.UtcNow,
                Value = value is JValue v && v.Value != null ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : null,
            };
            var eq = m.SerialNbr == null ? null : store.Row("LOCATION_EQUIPMENT", "SERIAL_NBR = ? AND END_TIME IS NULL", m.SerialNbr);
            m.IdLocation = eq?.Value<long?>("ID_LOCATION");
            m.IdMeter = eq?.Value<long?>("ID_METER");
            store.Db.Insert(m);
            return m.Id;
        }

        /// <summary>
        /// POST /measurements: one reading or an array of them, {"SerialNbr", "IdDataType", "Value",
        /// "IndexNbr" (0), "Time" (now)}, each kept at the device's current place. E.g. a LoRa frame of
        /// an installed probe for the signal detection: [{"SerialNbr":70019001,"IdDataType":104697,
        /// "Value":1},{"SerialNbr":70019001,"IdDataType":104162,"Value":-90}]. Replies {"Saved": n} or
        /// {"Error": text}.
        /// </summary>
        public JObject AddMeasurements(string body)
        {
            lock (gate)
            {
                try
                {
                    var token = JToken.Parse(body);
                    var list = token is JArray a ? a.OfType<JObject>().ToList() : new List<JObject> { (JObject)token };
                    // Readings posted together without a Time are one frame: they share the time.
                    var now = DateTime.UtcNow;
                    foreach (var r in list)
                        StoreMeasurement(r.Value<long?>("SerialNbr"), r.Value<long>("IdDataType"), r.Value<int?>("IndexNbr") ?? 0, Date(r["Time"]) ?? now, r["Value"]);
                    Console.WriteLine($"{DateTime.Now:HH:mm:ss} measurements {list.Count} saved");
                    return new JObject { ["Saved"] = list.Count };
                }
                catch (Exception e)
                {
                    return new JObject { ["Error"] = e.Message };
                }
            }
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

        private JToken ChangeLocationEquipment(Call c) =>
            new JArray(ApplyEquipment((c.Req["EquipmentToChange"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>()));

        /// <summary>Inserts or updates location equipment rows (new ones get an id); returns them as stored.</summary>
        private List<JObject> ApplyEquipment(IEnumerable<JObject> equipment)
        {
            var list = equipment.ToList();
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
            return list;
        }

        /// <summary>
        /// The equipment used on a task: the location equipment changes are made, and each device's
        /// warehouse record (DEPOSITORY_ELEMENT) is closed and followed by a new one: a device
        /// installed (no END_TIME) at the task's location is tied to the task and counts as
        /// installed; any other goes back to stock at its location, marked removed. Replies the task
        /// with these records in UsedEquipment.
        /// </summary>
        private JToken ChangeTaskUsedEquipment(Call c)
        {
            long idTask = c.Req.Value<long?>("idTask") ?? 0;
            var task = store.Row("TASK", "ID_TASK = ? AND ID_DISTRIBUTOR = ?", idTask, c.IdDistributor)
                ?? throw new Failure(ERROR, ExceptionOccurred, $"Task {idTask} does not exist");
            long? taskLocation = task.Value<long?>("ID_LOCATION");
            var equipment = ApplyEquipment((c.Req["equipment"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>());
            var used = new JArray();
            var now = DateTime.UtcNow.ToString(Store.DateFormat);
            foreach (var e in equipment.Where(x => x.Value<long?>("SERIAL_NBR") != null))
            {
                long sn = e.Value<long>("SERIAL_NBR");
                var device = store.Row("DEVICE", "SERIAL_NBR = ?", sn) ?? throw new Failure(ERROR, ExceptionOccurred, $"Device {sn} does not exist");
                var open = store.Rows("DEPOSITORY_ELEMENT", "SERIAL_NBR = ? AND END_DATE IS NULL", sn);
                foreach (var el in open)
                {
                    el["END_DATE"] = now;
                    store.Put("DEPOSITORY_ELEMENT", el);
                    used.Add(el);
                }
                bool installed = e["END_TIME"] == null && taskLocation != null && e.Value<long?>("ID_LOCATION") == taskLocation;
                int state = (int)(installed ? DeviceState.MtInstalled : DeviceState.MtInStock);
                store.Db.Execute("UPDATE DEVICE SET ID_DEVICE_STATE_TYPE = ? WHERE SERIAL_NBR = ?", state, sn);
                var de = new JObject
                {
                    ["ID_TASK"] = installed ? idTask : null, ["ID_LOCATION"] = installed ? null : e["ID_LOCATION"], ["REMOVED"] = !installed,
                    ["ID_ARTICLE"] = open.LastOrDefault()?["ID_ARTICLE"] ?? store.Row("ARTICLE", "1 = 1 ORDER BY ID_ARTICLE")?["ID_ARTICLE"] ?? 0,
                    ["ID_DEVICE_TYPE_CLASS"] = store.Row("DEVICE_TYPE", "ID_DEVICE_TYPE = ?", device.Value<int>("ID_DEVICE_TYPE"))?["ID_DEVICE_TYPE_CLASS"] ?? 0,
                    ["ID_DEVICE_STATE_TYPE"] = state, ["SERIAL_NBR"] = sn, ["START_DATE"] = now, ["ORDERED"] = false,
                };
                NewIdIfNone(de, "DEPOSITORY_ELEMENT", "ID_DEPOSITORY_ELEMENT");
                store.Put("DEPOSITORY_ELEMENT", de);
                used.Add(de);
            }
            var reply = TaskJson(idTask);
            reply["UsedEquipment"] = used;
            return reply;
        }

        /// <summary>Device states (ID_DEVICE_STATE_TYPE) in the order of 001 DeviceStateType.Value.</summary>
        private enum DeviceState { MtInStock, MtInstalled }

        private List<SrvObject> TaskFiles(long idTask) =>
            store.Db.Query<SrvObject>("SELECT * FROM SRV_OBJECT WHERE Kind = ? AND IdParent = ?", "TASK_FILE", idTask);

        /// <summary>
        /// A file attached to a task (photo, report): kept with the task, its content also written to
        /// &lt;files dir&gt;/attachments/TASK_&lt;id&gt;/&lt;file name&gt;. Replies the file without its bytes.
        /// </summary>
        private JToken SaveTaskAttachment(Call c)
        {
            long idTask = c.Req.Value<long?>("IdTask") ?? 0;
            var file = c.Req["file"] as JObject;
            if (file == null || store.Row("TASK", "ID_TASK = ? AND ID_DISTRIBUTOR = ?", idTask, c.IdDistributor) == null) return null;
            var o = SaveObject("TASK_FILE", null, idTask, c, file);
            var bytes = file.Value<string>("FILE_BYTES");
            var content = bytes == null ? new byte[0] : Convert.FromBase64String(bytes);
            file["ID_FILE"] = o.Id;
            Default(file, "SIZE", content.LongLength);
            Default(file, "INSERT_DATE", DateTime.UtcNow.ToString(Store.DateFormat));
            o.Json = file.ToString(Formatting.None);
            store.Db.Update(o);
            var dir = Path.Combine(filesDir, "attachments", "TASK_" + idTask);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(file.Value<string>("PHYSICAL_FILE_NAME") ?? "") is string n && n.Length > 0 ? n : "FILE_" + o.Id), content);
            file.Remove("FILE_BYTES");
            return file;
        }

        /// <summary>True when the task holds a file of that name (and, when given, that MD5).</summary>
        private JToken IsTaskAttachmentSaved(Call c)
        {
            long idTask = c.Req.Value<long?>("idTask") ?? 0;
            var name = c.Req.Value<string>("physicalFileName");
            var md5 = c.Req.Value<string>("fileMd5Base64");
            return TaskFiles(idTask).Select(o => JObject.Parse(o.Json)).Any(f => f.Value<string>("PHYSICAL_FILE_NAME") == name
                && (string.IsNullOrEmpty(md5) || Convert.ToBase64String(System.Security.Cryptography.MD5.HashData(Convert.FromBase64String(f.Value<string>("FILE_BYTES") ?? ""))) == md5));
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

        /// <summary>Saved objects of one kind (ISSUE, FILE, ACTION, ...), each with its JSON as sent.</summary>
        public JArray Objects(string kind)
        {
            lock (gate)
                return new JArray(store.Db.Query<SrvObject>("SELECT * FROM SRV_OBJECT WHERE Kind = ? ORDER BY Id", kind)
                    .Select(o => new JObject { ["Id"] = o.Id, ["IdParent"] = o.IdParent, ["IdOperator"] = o.IdOperator, ["Json"] = o.Json == null ? null : JObject.Parse(o.Json) }));
        }

        public JArray Rows(string table)
        {
            lock (gate)
                return new JArray(store.Rows(table));
        }

        public JToken AddAction(JObject action)
        {
            lock (gate)
            {
                long id = NewIdIfNone(action, "ACTION", "ID_ACTION");
                Default(action, "CREATION_DATE", DateTime.UtcNow.ToString(Store.DateFormat));
                store.Put("ACTION", action);
                var o = new SrvObject { Kind = "ACTION", IdParent = id, IdOperator = action.Value<int?>("ID_OPERATOR"), Created = DateTime.UtcNow, Json = action.ToString(Formatting.None) };
                store.Db.Insert(o);
                return ActionJson(id);
            }
        }

        /// <summary>
        /// GetActionFilter: the ACTION rows matching every array given (an absent or null array does
        /// not filter).
        /// </summary>
        private JToken ActionFilter(Call c)
        {
            var where = new List<string> { "1 = 1" };
            var args = new List<object>();
            foreach (var (param, column) in new[] { ("IdAction", "ID_ACTION"), ("SerialNbr", "SERIAL_NBR"), ("IdMeter", "ID_METER"), ("IdLocation", "ID_LOCATION"),
                ("IdActionType", "ID_ACTION_TYPE"), ("IdActionStatus", "ID_ACTION_STATUS"), ("IdModule", "ID_MODULE"), ("IdOperator", "ID_OPERATOR") })
            {
                var ids = Ids(c.Req[param]);
                if (ids == null) continue;
                where.Add($"{column} IN ({string.Join(", ", ids.Select(_ => "?"))})");
                args.AddRange(ids.Cast<object>());
            }
            return new JArray(store.Rows("ACTION", string.Join(" AND ", where) + " ORDER BY ID_ACTION", args.ToArray()));
        }

        /// <summary>OpxGetAction: the action as last saved (with its data rows), or its ACTION row.</summary>
        private JToken ActionJson(long idAction)
        {
            var row = store.Row("ACTION", "ID_ACTION = ?", idAction);
            if (row == null) return null;
            var saved = store.Db.Query<SrvObject>("SELECT * FROM SRV_OBJECT WHERE Kind = ? AND IdParent = ?", "ACTION", idAction).FirstOrDefault();
            var action = saved?.Json == null ? new JObject() : JObject.Parse(saved.Json);
            action.Merge(row);
            return action;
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
