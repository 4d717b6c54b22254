// Starts the replacement DBCollector server (stubs/DBCollectorServer) as a child process on a free
// loopback port, with a fresh store made from its example seed; stopped when the test class is done.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace LORROTEC.Suite.Tests
{
    public sealed class ServerFixture : IDisposable
    {
        private readonly Process process;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lorrotec-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>The root the server listens on, e.g. http://127.0.0.1:40123.</summary>
        public string BaseUrl { get; }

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

        public ServerFixture()
        {
            string dll = typeof(ServerFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
                .Single(a => a.Key == "DBCollectorServer").Value;
            Directory.CreateDirectory(folder);
            // The dotnet that runs the tests runs the server too.
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = folder,
            };
            foreach (string arg in new[] { dll, "--port", "0", "--store", Path.Combine(folder, "store.db3"), "--files", Path.Combine(folder, "files") })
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
            BaseUrl = listening.Result.TrimEnd('/');
            // Keep reading so the server never blocks on a full pipe.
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
