// Jobs J9 (dashboard), J10 (a tile starts its plugin), J10b/J26 (uploading list) and the dashboard
// of an operator without one, run on the stand-in Android screen (stubs/AndroidHost, a child process
// fed with screen commands) against the replacement DBCollector server (ServerFixture) and its seed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    public class DashboardJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public DashboardJobTests(ServerFixture server) => this.server = server;

        private Screen LoggedIn(string login, string password)
        {
            var app = new Screen(server, Directory.CreateTempSubdirectory("lorrotec-j16-").FullName);
            app.Type("(Username)", login);
            app.Type("(Password)", password);
            app.Tap("[Login]");
            app.WaitFor("[MainView]");
            return app;
        }

        [Fact]
        public void J9_J10_dashboard_tiles_open_the_location_list_plugin()
        {
            using var app = LoggedIn("jan.kowalski", "tech123");
            app.WaitFor("Installation");
            app.WaitFor("Gas stations");
            app.Tap("Gas stations");
            app.WaitFor("[LocationList]");
        }

        [Fact]
        public void J10_installation_tile_opens_the_installation_plugin()
        {
            using var app = LoggedIn("jan.kowalski", "tech123");
            app.WaitFor("Installation");
            app.Tap("Installation");
            app.WaitFor("[SelectLocation]");
        }

        [Fact]
        public void J26_uploading_list_asks_the_service_and_shows_an_empty_queue()
        {
            using var app = LoggedIn("jan.kowalski", "tech123");
            app.WaitFor("Data to send");
            app.Tap("Data to send");
            app.WaitFor("[UploadingList]");
            app.WaitFor("No data to display");
            app.Tap("[Back]");
            app.WaitFor("[MainView]");
        }

        [Fact]
        public void J9_operator_without_dashboard_sees_no_items_and_is_logged_out()
        {
            using var app = LoggedIn("anna.nowak", "field456");
            app.WaitFor("No items to display");
            app.Send("answer OK");
            app.WaitFor("[LoginPage]");
        }

        /// <summary>The app on the console screen, in its own home folder (its local database and saved login).</summary>
        private sealed class Screen : IDisposable
        {
            private readonly Process process;
            private readonly StringBuilder output = new StringBuilder();
            private int mark;

            public Screen(ServerFixture server, string home)
            {
                string dll = typeof(Screen).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "AndroidHost").Value;
                var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
                {
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    WorkingDirectory = home,
                };
                start.ArgumentList.Add(dll);
                start.Environment["HOME"] = home;
                start.Environment["LORROTEC_DBCOLLECTOR_URL"] = server.DBCollectorUrl;
                process = Process.Start(start);
                process.ErrorDataReceived += (s, e) => { };
                process.BeginErrorReadLine();
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                WaitFor("[LoginPage]");
            }

            public string Output { get { lock (output) return output.ToString(); } }

            public void Send(string command)
            {
                mark = Output.Length;
                process.StandardInput.WriteLine(command);
                process.StandardInput.Flush();
            }

            /// <summary>Waits until text shows after the last command sent.</summary>
            public void WaitFor(string text)
            {
                var until = DateTime.UtcNow.AddSeconds(90);
                while (!Output.Substring(mark).Contains(text))
                {
                    Assert.True(DateTime.UtcNow < until, "not seen: " + text + "\n" + Output.Substring(mark));
                    Assert.False(process.HasExited, "the app ended\n" + Output);
                    Thread.Sleep(200);
                }
            }

            /// <summary>The number of the line of the screen shown last that holds text.</summary>
            private int Line(string text)
            {
                string all = Output;
                string screen = all.Substring(all.LastIndexOf("=== "));
                string line = screen.Split('\n').First(l => l.Contains(text) && char.IsDigit(l.TrimStart().FirstOrDefault()));
                return int.Parse(line.Trim().Split(' ')[0]);
            }

            public void Tap(string text) { Send("tap " + Line(text)); Settle(); }

            public void Type(string text, string value) { Send("type " + Line(text) + " " + value); Settle(); }

            private void Settle()
            {
                var until = DateTime.UtcNow.AddSeconds(30);
                while (!Output.Substring(mark).Contains("===") && DateTime.UtcNow < until)
                    Thread.Sleep(100);
            }

            public void Dispose()
            {
                try
                {
                    if (!process.HasExited)
                    {
                        process.StandardInput.WriteLine("quit");
                        if (!process.WaitForExit(10000))
                            process.Kill(true);
                    }
                }
                catch (InvalidOperationException) { }
                process.Dispose();
            }
        }
    }
}
