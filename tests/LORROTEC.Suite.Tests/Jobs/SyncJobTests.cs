// Jobs J10b (the dashboard's upload button opens the uploading list, which sends the queued items),
// J27 (the background sync service, EVAService on 019 ServiceBackGround's thread) and J28 (a caught
// exception reported as an issue with a screenshot, and logged), run on the stand-in Android screen against a replacement
// DBCollector server this class starts and stops itself (a server outage, on the same port and store).
// Items an operator left queued (e.g. offline) are put into the app's local queue (QUEUE_LIST of its
// database, as the app's own QueueElement writes them) while the app is not running.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using Newtonsoft.Json.Linq;
using SQLite;
using Xunit;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;

namespace LORROTEC.Suite.Tests.Jobs
{
    public class SyncJobTests : IDisposable
    {
        private readonly ServerFixture server = new ServerFixture();
        private readonly string home = Directory.CreateTempSubdirectory("lorrotec-sync-").FullName;

        public void Dispose() => server.Dispose();

        private string Database => Path.Combine(home, "Documents", "LORROTEC ELISE", "DB", "imreva.db3");

        private Screen LoggedIn()
        {
            var app = new Screen(server.DBCollectorUrl, home);
            app.LogIn("jan.kowalski", "tech123");
            app.WaitFor("Data to send");
            return app;
        }

        /// <summary>
        /// Jan's database on the phone (a first login), with these items then left in its queue; the
        /// first is a status change of a task the server does not have, already refused in 4 passes.
        /// </summary>
        private void Queued(params QueueElement[] items)
        {
            using (LoggedIn()) { }
            using var db = new SQLiteConnection(Database, false);
            var refused = new QueueElement(new TaskStatusChange(999, 12)) { DESCRIPTION = "Status of a deleted task", SENT_ATTEMPT_COUNT = 8 };
            int id = 0;
            foreach (QueueElement item in new[] { refused }.Concat(items))
            {
                item.ID_OBJECT = id++;
                item.ID_OPERATOR = 1;
                db.Insert(new QUEUE_LIST
                {
                    ID_OBJECT = item.ID_OBJECT, JOBJECT = item.JOBJECT, ID_OPERATOR = item.ID_OPERATOR, SENT_ATTEMPT_COUNT = item.SENT_ATTEMPT_COUNT,
                    DESCRIPTION = item.DESCRIPTION, CREATION_DATE = item.CREATION_DATE,
                });
            }
        }

        private int QueuedLocally()
        {
            using var db = new SQLiteConnection(Database, false);
            return db.Table<QUEUE_LIST>().Count();
        }

        /// <summary>The problem report of the refused item: an issue with the item's JSON attached.</summary>
        private void AssertRefusedItemReported()
        {
            var issue = server.Get("objects/ISSUE").Single(i => (string)i["Json"]["SHORT_DESCR"] == "Status of a deleted task");
            var file = server.Get("objects/FILE").Single(f => (long?)f["IdParent"] == (long)issue["Id"]);
            Assert.Contains("\"idTask\":999", System.Text.Encoding.ASCII.GetString(Convert.FromBase64String((string)file["Json"]["FILE_BYTES"])));
        }

        private int TaskStatus(long idTask) => (int)server.Get("rows/TASK").Single(t => (long)t["ID_TASK"] == idTask)["ID_TASK_STATUS"];

        private static void WaitUntil(Func<bool> condition, string what)
        {
            var until = DateTime.UtcNow.AddSeconds(90);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < until, "not seen: " + what);
                Thread.Sleep(500);
            }
        }

        [Fact]
        public void J28_an_exception_in_a_job_reaches_the_server_as_an_issue_with_a_screenshot_and_the_log()
        {
            // Ewa's dashboard has a tile the server cannot count: loading it fails, the dashboard
            // reports the exception (ServiceQueue.Add) and logs her out; her next login sends it.
            using var app = new Screen(server.DBCollectorUrl, home);
            for (int login = 0; login < 2; login++)
            {
                app.LogIn("ewa.zielinska", "west789");
                app.WaitFor("An unexpected error occurred while connecting to the server.");
                app.Send("answer OK");
                app.WaitFor("[LoginPage]");
            }
            JToken issue = null;
            WaitUntil(() => (issue = server.Get("objects/ISSUE").FirstOrDefault(i => ((string)i["Json"]["SHORT_DESCR"]).Contains("Method: OnRefresh"))) != null, "the issue");
            Assert.Contains("Unknown tile source ALARMS_OPEN", (string)issue["Json"]["LONG_DESCR"]);
            var screenshot = server.Get("objects/FILE").Single(f => (long?)f["IdParent"] == (long)issue["Id"]);
            Assert.Equal($"ID_ISSUE_{issue["Id"]}.jpg", (string)screenshot["Json"]["PHYSICAL_FILE_NAME"]);
            Assert.NotEmpty(Convert.FromBase64String((string)screenshot["Json"]["FILE_BYTES"]));
            string log = Path.Combine(home, "sdcard", "LORROTEC ELISE", "Logs", "Logger.log");
            using var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            Assert.Contains("Unknown tile source ALARMS_OPEN", reader.ReadToEnd());
        }

        [Fact]
        public void J27_commands_the_server_holds_for_the_phone_are_answered_with_the_log_and_database_files()
        {
            using var app = LoggedIn();
            foreach (var command in new[] { "SendLogFile 1", "SendDBFile" })
                server.Post("actions", JObject.Parse("{'SERIAL_NBR': 35000001, 'ID_OPERATOR': 1, 'ID_ACTION_TYPE': 1, 'ID_ACTION_STATUS': 1, 'DataList': [{'ID_DATA_TYPE': 6170, 'INDEX_NBR': 0, 'VALUE': '" + command + "'}]}"));
            // A pass (woken by the uploading list) finds the commands and queues the answers; the next sends them.
            app.Tap("Data to send");
            app.WaitFor("[UploadingList]");
            app.WaitFor("No data to display");
            WaitUntil(() => QueuedLocally() == 2, "the answers queued");
            app.Tap("[Back]");
            app.WaitFor("[MainView]");
            app.Tap("Data to send");
            app.WaitFor("[UploadingList]");
            JToken[] actions = null;
            WaitUntil(() => (actions = server.Get("objects/ACTION").Select(a => a["Json"]).ToArray()).Count(a => a["DataList"].Any(d => (long)d["ID_DATA_TYPE"] == 6172)) == 2, "the answered actions");
            foreach (var (action, entry) in new[] { (1, "Logger.log"), (2, "imreva.db3") })
            {
                long idFile = long.Parse((string)actions.Single(a => (long)a["ID_ACTION"] == action)["DataList"].Single(d => (long)d["ID_DATA_TYPE"] == 6172)["VALUE"]);
                var zip = server.Get("objects/FILE").Single(f => (long)f["Json"]["ID_FILE"] == idFile);
                Assert.StartsWith($"ID_ACTION_{action}_ID_ISSUE_", (string)zip["Json"]["PHYSICAL_FILE_NAME"]);
                using var archive = new System.IO.Compression.ZipArchive(new MemoryStream(Convert.FromBase64String((string)zip["Json"]["FILE_BYTES"])));
                Assert.Contains(archive.Entries, e => e.Name == entry && e.Length > 0);
            }
            Assert.All(server.Get("rows/ACTION"), a => Assert.Equal(0, (int)a["ID_ACTION_STATUS"]));
        }

        /// <summary>The dashboard's upload button: the picture after the tiles on the last screen shown.</summary>
        private static string UploadButton(Screen app)
        {
            string dashboard = app.Output.Substring(app.Output.LastIndexOf("=== [MainView]"));
            return dashboard.Split('\n').SkipWhile(l => !l.Contains("Data to send")).LastOrDefault(l => l.Contains("image    (picture)"));
        }

        [Fact]
        public void J10b_upload_button_opens_the_uploading_list_which_sends_the_queued_items()
        {
            Queued(new QueueElement(new TaskStatusChange(1, 12)) { DESCRIPTION = "Status of task 1" });
            using var app = LoggedIn();
            // The pass at login is held up by the refused item (two tries, 10 s apart), so the items
            // stay queued and the upload button (the picture after the tiles) is shown.
            Thread.Sleep(20000);
            app.Send("tap " + UploadButton(app).Trim().Split(' ')[0]);
            app.WaitFor("[UploadingList]");
            app.WaitFor("Status of task 1");
            app.WaitFor("No data to display");
            Assert.Equal(12, TaskStatus(1));
            AssertRefusedItemReported();
            Assert.Equal(0, QueuedLocally());
            // Back on the dashboard with nothing queued, the upload button is hidden.
            app.Tap("[Back]");
            app.WaitFor("[MainView]");
            Thread.Sleep(2000);
            Assert.Null(UploadButton(app));
        }

        [Fact]
        public void J27_items_queued_while_the_server_is_down_reach_it_when_it_is_back()
        {
            var latch = new OpTaskDataLatch { IdTask = 2, Timestamp = DateTime.Now, DataList = new List<OpTaskData> { new OpTaskData { IdDataType = 22632, IdTask = 2, Value = "7" } } };
            Queued(new QueueElement(new TaskStatusChange(1, 12)) { DESCRIPTION = "Status of task 1" },
                new QueueElement(new List<OpTaskDataLatch> { latch }) { DESCRIPTION = "Parameters of task 2" });
            using var app = LoggedIn();
            Thread.Sleep(20000);
            server.Stop();
            app.Tap("Data to send");
            app.WaitFor("[UploadingList]");
            app.WaitFor("Parameters of task 2");
            app.WaitFor("[Upload files]");
            Thread.Sleep(3000);
            Assert.Equal(3, QueuedLocally());

            server.Start();
            app.Tap("[Upload files]");
            app.WaitFor("No data to display");
            Assert.Equal(12, TaskStatus(1));
            Assert.Contains(server.Get("rows/TASK_DATA"), d => (long)d["ID_TASK"] == 2 && (long)d["ID_DATA_TYPE"] == 22632 && (string)d["VALUE"] == "7");
            AssertRefusedItemReported();
            Assert.Equal(0, QueuedLocally());
        }
    }
}
