// Starts the replacement DBCollector server (stubs/DBCollectorServer) as a child process on a free
// loopback port, with a fresh store made from its example seed (or a changed copy of it); stopped
// when the test class is done. Stop and Start again make an outage on the same port and store.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using LORROTEC.Suite.Services.Common.Utils;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    public class ServerFixture : IDisposable
    {
        private static readonly string Dll = typeof(ServerFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
            .Single(a => a.Key == "DBCollectorServer").Value;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lorrotec-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string seed;
        private Process process;

        /// <summary>The root the server listens on, e.g. http://127.0.0.1:40123.</summary>
        public string BaseUrl { get; private set; }

        /// <summary>The address the app is given (LORROTEC_DBCOLLECTOR_URL).</summary>
        public string DBCollectorUrl => BaseUrl + "/DBCollectorService/DBCollector.svc";

        /// <summary>
        /// The value of a "Name: value" line of the last mail the server sent to login (password
        /// reset codes, new passwords), or null.
        /// </summary>
        public string MailValue(string login, string name)
        {
            string outbox = Path.Combine(folder, "files", "outbox");
            string mail = Directory.Exists(outbox) ? Directory.GetFiles(outbox).Where(f => File.ReadAllText(f).Contains("Login: " + login + "\n")).OrderBy(f => f).LastOrDefault() : null;
            return mail == null ? null : File.ReadAllLines(mail).Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).FirstOrDefault();
        }

        public ServerFixture() : this(null) { }

        /// <param name="changeSeed">Changes a copy of the example seed before the server starts.</param>
        protected ServerFixture(Action<JObject> changeSeed)
        {
            Directory.CreateDirectory(folder);
            if (changeSeed != null)
            {
                var json = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(Dll), "seed.json")));
                changeSeed(json);
                seed = Path.Combine(folder, "seed.json");
                File.WriteAllText(seed, json.ToString());
            }
            Start();
        }

        /// <summary>Starts the server; after Stop, on the same port with the same store.</summary>
        public void Start()
        {
            // The dotnet that runs the tests runs the server too.
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = folder,
            };
            string port = BaseUrl == null ? "0" : new Uri(BaseUrl).Port.ToString();
            foreach (string arg in new[] { Dll, "--port", port, "--store", Path.Combine(folder, "store.db3"), "--files", Path.Combine(folder, "files") })
                start.ArgumentList.Add(arg);
            if (seed != null)
            {
                start.ArgumentList.Add("--seed");
                start.ArgumentList.Add(seed);
            }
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
                throw new InvalidOperationException("the DBCollector server did not start: " + Dll);
            }
            BaseUrl = listening.Result.TrimEnd('/');
            // Keep reading so the server never blocks on a full pipe.
            Task.Run(() => { while (process.StandardOutput.ReadLine() != null) { } });
        }

        /// <summary>Stops the server, as an outage does.</summary>
        public void Stop()
        {
            try
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill(true);
                    process.WaitForExit(10000);
                }
            }
            catch (InvalidOperationException) { }
            process?.Dispose();
            process = null;
        }

        /// <summary>What the server's read endpoints answer (GET /objects/{kind}, /rows/{table}).</summary>
        public JArray Get(string path)
        {
            using var http = new HttpClient();
            return JArray.Parse(http.GetStringAsync(BaseUrl + "/" + path).GetAwaiter().GetResult());
        }

        public void Post(string path, JObject body)
        {
            using var http = new HttpClient();
            http.PostAsync(BaseUrl + "/" + path, new StringContent(body.ToString(), System.Text.Encoding.UTF8, "application/json")).GetAwaiter().GetResult().EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Logs in on this server as login (J1) does, takes the operator database with the app's
        /// DownloadMenager, and returns the provider over it.
        /// </summary>
        public MobileDataProvider LoggedIn(string login, string password, out OpOperator op)
        {
            var provider = new MobileDataProvider("en-GB", LORROTEC.Suite.Common.Enums.Module.SITA2Installation);
            Assert.True(provider.Login(DBCollectorUrl, login, password, out op, out string error), error);
            Assert.Equal(login, op.LOGIN);
            string url = provider.DBCollectorClient.OpxGetOperatorDatabaseFileUrl();
            Assert.True(DownloadMenager.DownloadFile(url, DependencyService.Get<ISQLite>().PathToDB()));
            provider.Init();
            return provider;
        }

        public void Dispose()
        {
            Stop();
            try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
