// Jobs J22-J25 of the Jalsarel installation plugin (017): abort (J24) and the task time limit (J25),
// run as a user runs them: the app on the stand-in Android screen (stubs/AndroidHost) against the
// replacement DBCollector server (ServerFixture) and its example seed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    public class InstallationEndJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public InstallationEndJobTests(ServerFixture server) => this.server = server;

        private Screen Installation(string login, string password, string firstPage)
        {
            var app = new Screen(server, Directory.CreateTempSubdirectory("lorrotec-j24-").FullName);
            app.Type("(Username)", login);
            app.Type("(Password)", password);
            app.Tap("[Login]");
            app.WaitFor("[MainView]");
            app.WaitFor("Installation");
            app.Tap("Installation");
            app.WaitFor(firstPage);
            return app;
        }

        /// <summary>The abort icon of the navigation bar: the second picture that taps, after the back arrow.</summary>
        private static void TapAbortIcon(Screen app)
        {
            app.Send("tap 3");
            app.WaitFor("Do you want to abort task");
        }

        [Fact]
        public void J24_abort_asks_for_a_reason_then_ends_with_the_failed_status_and_the_dashboard()
        {
            using var app = Installation("jan.kowalski", "tech123", "[SelectLocation]");
            TapAbortIcon(app);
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
            app.WaitFor("Installation error");
            app.Tap("[Confirm]");
            app.WaitFor("[MainView]");
        }
    }

    /// <summary>
    /// The replacement DBCollector server started on its example seed with one change: the Jalsarel
    /// task time limit (profile data 10283 next to 10282 = 2) is one minute instead of 30 (J25).
    /// </summary>
    public sealed class OneMinuteLimitServer : IDisposable
    {
        private readonly Process process;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lorrotec-j25-" + Guid.NewGuid().ToString("N"));

        public string DBCollectorUrl { get; }

        public OneMinuteLimitServer()
        {
            string dll = typeof(OneMinuteLimitServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "DBCollectorServer").Value;
            Directory.CreateDirectory(folder);
            var seed = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(dll), "seed.json")));
            foreach (var row in seed["PROFILE_DATA"].Where(r => r.Value<long>("ID_DATA_TYPE") == 10283))
                row["VALUE"] = "1";
            string seedPath = Path.Combine(folder, "seed.json");
            File.WriteAllText(seedPath, seed.ToString());
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = folder,
            };
            foreach (string arg in new[] { dll, "--port", "0", "--seed", seedPath, "--store", Path.Combine(folder, "store.db3"), "--files", Path.Combine(folder, "files") })
                start.ArgumentList.Add(arg);
            process = Process.Start(start);
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            const string marker = "Now listening on: ";
            Task<string> listening = Task.Run(() =>
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                    if (line.Contains(marker))
                        return line.Substring(line.IndexOf(marker) + marker.Length).Trim();
                return null;
            });
            if (!listening.Wait(TimeSpan.FromSeconds(60)) || listening.Result == null)
            {
                Dispose();
                throw new InvalidOperationException("the DBCollector server did not start: " + dll);
            }
            DBCollectorUrl = listening.Result.TrimEnd('/') + "/DBCollectorService/DBCollector.svc";
            Task.Run(() => { while (process.StandardOutput.ReadLine() != null) { } });
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited)
                {
                    process.Kill(true);
                    process.WaitForExit(10000);
                }
            }
            catch (InvalidOperationException) { }
            process.Dispose();
            try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
