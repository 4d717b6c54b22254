// Jobs J21 (dial check)-J25 of the Jalsarel installation plugin (017), run as a user runs them: the
// app on the stand-in Android screen (stubs/AndroidHost) against the replacement DBCollector server
// and its example seed. Operator piotr.wisniewski has one work order (task 3, location 301 "Station
// Bialystok", CID 500301, tank 3011 "T-3011") whose installation starts at the first photo (J13
// auto-skip); his depository holds the ALEVEL probe 70039001 the barcode step scans. The camera
// hands on a small PNG, the scanner reads a PNG barcode picture of the serial made with ZXing.Net
// (the stand-ins' LORROTEC_CAMERA_PHOTO / LORROTEC_BARCODE_IMAGE), and the probe's readings
// are posted to the server's POST /measurements. What the app sent is read back from the server
// through the DBCollector protocol (the operator's database file, the attachment check) or its GET /rows
// endpoint.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;
using System.Text;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.Services.Common.Utils;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using SQLite;
using Xunit;
using ZXing;
using ZXing.Common;

namespace LORROTEC.Suite.Tests.Jobs
{
    /// <summary>Walks of operator piotr.wisniewski's installation, and what the server holds afterwards.</summary>
    internal static class Installer
    {
        public const string Serial = "70039001";

        private static readonly string folder = Directory.CreateTempSubdirectory("lorrotec-installation-").FullName;

        /// <summary>A PNG file of 4-byte pixels (BGRA, alpha ignored).</summary>
        private static string Png(string path, int width, int height, byte[] pixels)
        {
            using var bitmap = new SKBitmap(new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Opaque));
            Marshal.Copy(pixels, 0, bitmap.GetPixels(), pixels.Length);
            using var file = File.Create(path);
            bitmap.Encode(file, SKEncodedImageFormat.Png, 100);
            return path;
        }

        /// <summary>A PNG picture of a Code 128 barcode holding text.</summary>
        private static string Barcode(string dir, string text)
        {
            var data = new BarcodeWriterPixelData { Format = BarcodeFormat.CODE_128, Options = new EncodingOptions { Width = 240, Height = 60, Margin = 10 } }.Write(text);
            return Png(Path.Combine(dir, "barcode.png"), data.Width, data.Height, data.Pixels);
        }

        /// <summary>
        /// The stand-ins' settings, with their pictures in dir: the camera's photo, a PNG of photoSide x
        /// photoSide noisy pixels (700 makes it over 1 MiB, which the page resizes), and the scanner's
        /// barcode of the probe serial.
        /// </summary>
        public static (string Name, string Value)[] Devices(string dir, string serial = Serial, int photoSide = 2)
        {
            var pixels = new byte[photoSide * photoSide * 4];
            new Random(photoSide).NextBytes(pixels);
            string photo = Png(Path.Combine(dir, "photo.png"), photoSide, photoSide, pixels);
            return new[] { ("LORROTEC_CAMERA_PHOTO", photo), ("LORROTEC_BARCODE_IMAGE", Barcode(dir, serial)) };
        }

        /// <summary>Logs piotr in and opens the Installation tile: the first photo step.</summary>
        public static Screen Start(string dbCollectorUrl, int photoSide = 2)
        {
            string home = Directory.CreateTempSubdirectory("lorrotec-j22-").FullName;
            var app = new Screen(dbCollectorUrl, home, Devices(home, Serial, photoSide));
            app.LogIn("piotr.wisniewski", "inst789");
            app.WaitFor("Installation");
            app.Tap("Installation");
            app.WaitFor("Avec entourage de la cuve");
            return app;
        }

        /// <summary>The camera image tapped: the photo is taken and the step moves on by itself.</summary>
        public static void TakePhoto(Screen app, string next)
        {
            app.Tap("image    (picture)");
            app.WaitFor(next);
        }

        /// <summary>From the first photo to the signal detection (step 11) with the dial at 50 %.</summary>
        public static void WalkToSignalDetection(Screen app, string serial = Serial)
        {
            TakePhoto(app, "Plaque d'identification");
            TakePhoto(app, "Sans plaque d'identification");
            TakePhoto(app, "[SingleDataTypeDeafultForm]");
            app.Type("(Entrez le numéro d'origine )", "50");
            app.Tap("[Continue]");
            app.WaitFor("[BarcodeScannerPage]");
            app.Tap("image    (picture)");
            app.WaitFor(serial);
            app.Tap("[Continue]");
            app.WaitFor("Alevel is NOT calibrated correctly");
            app.Tap("[Continue]");
            app.WaitFor("Prenez une photo du niveau dans la cuve");
            TakePhoto(app, "Conservez cet aimant");
            app.Tap("[Continue]");
            app.WaitFor("Passez l'aimant par le symbole pour activer l'appareil de connexion.");
            app.Tap("[Continue]");
            app.WaitFor("[DetectionSignal]");
        }

        /// <summary>
        /// The probe's LoRa frame with a tank level of percent (and the installation error flag 104849
        /// when asked), as the radio network delivers it.
        /// </summary>
        public static void SendFrame(string baseUrl, int percent, bool installationError = false, string serial = Serial)
        {
            string frame = $"[{{\"SerialNbr\":{serial},\"IdDataType\":104697,\"Value\":1}},{{\"SerialNbr\":{serial},\"IdDataType\":100102,\"Value\":{percent}}},{{\"SerialNbr\":{serial},\"IdDataType\":{(installationError ? 104849 : 104162)},\"Value\":{(installationError ? 1 : 3)}}}]";
            using var http = new HttpClient();
            string reply = http.PostAsync(baseUrl + "/measurements", new StringContent(frame, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Saved\":3", reply);
        }

        /// <summary>A text of a part as its resources give it (Resources.resx of the part's assembly).</summary>
        public static string Text(string part, string key) => new ResourceManager(part + ".Resources.Resources", Assembly.Load(part)).GetString(key);

        public const string SignalPart = "LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal";
        public const string SummaryPart = "LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel";

        /// <summary>Task 3's status and whether the probe is on tank 3011, as the server's rows hold them.</summary>
        public static (int status, bool probeOnTank) Outcome(ServerFixture server)
        {
            int status = server.Get("rows/TASK").Single(t => (int)t["ID_TASK"] == 3).Value<int>("ID_TASK_STATUS");
            bool onTank = server.Get("rows/LOCATION_EQUIPMENT").Any(e => e.Value<long?>("ID_METER") == 3011 && e.Value<long?>("SERIAL_NBR") == long.Parse(Serial) && e.Value<string>("END_TIME") == null);
            return (status, onTank);
        }

        /// <summary>Logs piotr in on the server as the app does.</summary>
        public static DBCollectorWrapper Connect(string dbCollectorUrl)
        {
            TestPlatform.Init();
            var wrapper = new DBCollectorWrapper();
            Assert.True(wrapper.CreateConnection(dbCollectorUrl + "/", "piotr.wisniewski", "inst789", null, out string error, LORROTEC.Suite.Common.Enums.Module.SITA2Installation, "en-GB"), error);
            return wrapper;
        }

        /// <summary>The work order and its data as the server holds them (piotr's database file).</summary>
        public static (int status, ILookup<long, string> data) Task3(DBCollectorWrapper wrapper)
        {
            string dir = Path.Combine(folder, Guid.NewGuid().ToString("N"));
            using (var http = new HttpClient())
            using (var zip = new ZipArchive(new MemoryStream(http.GetByteArrayAsync(wrapper.OpxGetOperatorDatabaseFileUrl()).Result)))
                zip.ExtractToDirectory(dir);
            using var db = new SQLiteConnection(Directory.GetFiles(dir).Single());
            int status = db.Table<SQLiteDB.TASK>().ToList().Single(t => t.ID_TASK == 3).ID_TASK_STATUS;
            var data = db.Table<SQLiteDB.TASK_DATA>().ToList().Where(d => d.ID_TASK == 3).ToLookup(d => d.ID_DATA_TYPE, d => d.VALUE);
            return (status, data);
        }
    }

    [Collection(FormsCollection.Name)]
    public class InstallationEndJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public InstallationEndJobTests(ServerFixture server) => this.server = server;

        [Fact]
        public void J22_J23_signal_summary_sending_status_and_next_tank()
        {
            using var app = Installer.Start(server.DBCollectorUrl);
            Installer.WalkToSignalDetection(app);
            // J22: no reading yet: the technician is asked to wait for the signal.
            app.WaitFor("A aguardar packets");
            app.Tap("[Continue]");
            app.WaitFor("A aguardar Sinal");
            app.Send("answer Cancel");
            Installer.SendFrame(server.BaseUrl, 50);
            app.WaitFor("50%");
            // The tank's capacity (data 2005 of the seed's tank).
            app.WaitFor("10 m3");
            app.Tap("[Continue]");
            // J23a: the summary of the installation.
            app.WaitFor("[SummaryIoTInstallation]");
            app.WaitFor("Station Bialystok");
            app.WaitFor("500301");
            app.WaitFor(Installer.Serial);
            app.WaitFor("T-3011");
            // J23b/J23c: sent to the server, then the status of a successful installation.
            app.Tap("[Continue]");
            app.WaitFor("[SummaryInstallationStatus]");
            app.WaitFor("L'appareil a été installé correctement");
            var wrapper = Installer.Connect(server.DBCollectorUrl);
            var (status, data) = Installer.Task3(wrapper);
            Assert.Equal(5, status);
            Assert.Contains("50", data[22606]);
            Assert.True(wrapper.OpxIsTaskAttachmentSaved(3, "CID(500301)", null));
            // J23d: configure the next tank: back to the tank list.
            app.Tap("[Confirm]");
            app.WaitFor("[ConfigureNextMeter]");
            app.Tap("[Yes]");
            app.WaitFor("[MeterListPage]");
            // The installed tank is listed once (its entry without the probe is closed).
            app.WaitFor("[Continue]");
            Assert.Single(app.Output.Substring(app.Output.LastIndexOf("=== ")).Split('\n'), l => l.Contains("T-3011"));
        }
    }

    public class InstallationDeviceConfigJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public InstallationDeviceConfigJobTests(ServerFixture server) => this.server = server;

        [Fact]
        public void J22b_no_valid_readouts_cancel_returns_and_no_ends_without_the_probe()
        {
            using var app = Installer.Start(server.DBCollectorUrl);
            Installer.WalkToSignalDetection(app);
            Installer.SendFrame(server.BaseUrl, 50, installationError: true);
            app.WaitFor("50%");
            app.Tap("[Continue]");
            app.WaitFor("[DeviceIoTConfigPage]");
            app.WaitFor(Installer.Text(Installer.SignalPart, "NoValidReadouts"));
            // Cancel: back to the signal step as it was (the page is not built again).
            app.Tap("[Cancel]");
            app.WaitFor("[DetectionSignal]");
            app.WaitFor("50%");
            Assert.DoesNotContain("NameScope", File.ReadAllText(Path.Combine(app.Home, "sdcard", "LORROTEC ELISE", "Logs", "Logger.log")));
            app.Tap("[Continue]");
            app.WaitFor("[DeviceIoTConfigPage]");
            // OK, then No on leaving the probe: the installation ends without success, the probe
            // stays in the depository.
            app.Tap("[OK]");
            app.Send("answer No");
            app.WaitFor("[SummaryIoTInstallation]");
            app.Tap("[Continue]");
            app.WaitFor("[SummaryInstallationStatus]");
            app.WaitFor(Installer.Text(Installer.SummaryPart, "InstallationError"));
            Assert.Equal((12, false), Installer.Outcome(server));
            Assert.Contains(server.Get("rows/TASK_DATA"), d => (int)d["ID_TASK"] == 3 && (int)d["ID_DATA_TYPE"] == 22822 && (string)d["VALUE"] == "LoRaWan");
        }
    }

    public class InstallationDialErrorJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public InstallationDialErrorJobTests(ServerFixture server) => this.server = server;

        [Fact]
        public void J21_J22_reading_out_of_the_dial_tolerance_checks_the_dial_and_ends_without_success()
        {
            using var app = Installer.Start(server.DBCollectorUrl);
            Installer.WalkToSignalDetection(app);
            // 45 % against the dial's 50: outside -5...+4, the dial-error mark shows under Continue.
            Installer.SendFrame(server.BaseUrl, 45);
            app.WaitFor("45%");
            // J21: the mark opens the check of the installed dial; Back returns to the signal step.
            app.Send("tap " + (app.Line("[Continue]") + 1));
            app.WaitFor("[HelperImagePage]");
            app.Tap("[Back]");
            app.WaitFor("[DetectionSignal]");
            app.WaitFor("45%");
            // Continue: end without success (OK), leaving the probe on the tank (Yes).
            app.Tap("[Continue]");
            app.Send("answer OK");
            app.Send("answer Yes");
            app.WaitFor("[SummaryIoTInstallation]");
            app.Tap("[Continue]");
            app.WaitFor("[SummaryInstallationStatus]");
            app.WaitFor(Installer.Text(Installer.SummaryPart, "InstallationError"));
            Assert.Equal((12, true), Installer.Outcome(server));
            Assert.Contains(server.Get("rows/TASK_DATA"), d => (int)d["ID_TASK"] == 3 && (int)d["ID_DATA_TYPE"] == 22827 && (string)d["VALUE"] == "45%");
        }
    }

    [Collection(FormsCollection.Name)]
    public class InstallationAbortJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public InstallationAbortJobTests(ServerFixture server) => this.server = server;

        [Fact]
        public void J24_abort_needs_a_reason_and_closes_the_task_on_the_server()
        {
            using var app = Installer.Start(server.DBCollectorUrl);
            Installer.TakePhoto(app, "Plaque d'identification");
            // The abort icon of the navigation bar: the picture that taps after the back arrow.
            app.Send("tap " + (app.Line("Take photo") + 1));
            app.WaitFor("Do you want to abort the task?");
            app.Send("answer Yes");
            app.WaitFor("[TaskAbortPage]");
            app.WaitFor("Tank not accessible");
            app.Tap("[Continue]");
            app.WaitFor("At least one option must be selected");
            app.Send("answer OK");
            app.Send("tap " + (app.Line("Tank not accessible") - 1));
            app.WaitFor("☑");
            app.Tap("[Continue]");
            app.WaitFor("[SummaryInstallationStatus]");
            app.WaitFor("Nous n'écoutons plus");
            var wrapper = Installer.Connect(server.DBCollectorUrl);
            var (status, data) = Installer.Task3(wrapper);
            Assert.Equal(12, status);
            Assert.Contains("Tank not accessible", data[22633]);
            Assert.True(wrapper.OpxIsTaskAttachmentSaved(3, "CID(500301)", null));
            app.Tap("[Confirm]");
            app.WaitFor("[MainView]");
        }
    }

    public class InstallationTimeLimitJobTests : IClassFixture<OneMinuteLimitServer>
    {
        private readonly OneMinuteLimitServer server;

        public InstallationTimeLimitJobTests(OneMinuteLimitServer server) => this.server = server;

        [Fact]
        public void J25_a_one_minute_limit_ends_the_task_at_the_dashboard()
        {
            using var app = Installer.Start(server.DBCollectorUrl);
            app.WaitFor("The time for this task has expired.");
            app.Send("answer OK");
            app.WaitFor("[MainView]");
        }
    }

    /// <summary>
    /// The replacement DBCollector server started on its example seed with one change: the Jalsarel
    /// task time limit (profile data 10283 next to 10282 = 2) is one minute instead of 30 (J25).
    /// </summary>
    public sealed class OneMinuteLimitServer : ServerFixture
    {
        public OneMinuteLimitServer()
            : base(seed =>
            {
                foreach (var row in seed["PROFILE_DATA"].Where(r => r.Value<long>("ID_DATA_TYPE") == 10283))
                    row["VALUE"] = "1";
            })
        {
        }
    }
}
