// The app on the stand-in Android screen (stubs/AndroidHost, a child process fed with screen commands),
// pointed at the replacement DBCollector server of a ServerFixture; shared by the job tests.
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    /// <summary>The app on the console screen, in its own home folder (its local database and saved login).</summary>
    internal sealed class Screen : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();
        private int mark;

        /// <param name="env">Further settings for the app, e.g. the stand-ins' LORROTEC_CAMERA_PHOTO.</param>
        public Screen(ServerFixture server, string home, params (string Name, string Value)[] env) : this(server.DBCollectorUrl, home, env)
        {
        }

        /// <summary>The app pointed at the DBCollector address given (a server a test starts and stops itself).</summary>
        public Screen(string dbCollectorUrl, string home, params (string Name, string Value)[] env)
        {
            Home = home;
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
            start.Environment["LORROTEC_DBCOLLECTOR_URL"] = dbCollectorUrl;
            foreach (var (name, value) in env)
                start.Environment[name] = value;
            process = Process.Start(start);
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            WaitFor("[LoginPage]");
        }

        public string Output { get { lock (output) return output.ToString(); } }

        /// <summary>The app's home folder (its local database, its log under sdcard/LORROTEC ELISE/Logs).</summary>
        public string Home { get; }

        public void Send(string command)
        {
            mark = Output.Length;
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
        }

        /// <summary>Waits until text shows after the last command sent.</summary>
        public void WaitFor(string text)
        {
            var until = DateTime.UtcNow.AddSeconds(180);
            while (!Output.Substring(mark).Contains(text))
            {
                Assert.True(DateTime.UtcNow < until, "not seen: " + text + "\n" + Output.Substring(mark));
                Assert.False(process.HasExited, "the app ended\n" + Output);
                Thread.Sleep(200);
            }
        }

        /// <summary>The number of the line of the screen shown last that holds text.</summary>
        public int Line(string text)
        {
            string all = Output;
            string screen = all.Substring(all.LastIndexOf("=== "));
            string line = screen.Split('\n').First(l => l.Contains(text) && char.IsDigit(l.TrimStart().FirstOrDefault()));
            return int.Parse(line.Trim().Split(' ')[0]);
        }

        public void Tap(string text) { Send("tap " + Line(text)); Settle(); }

        public void Type(string text, string value) { Send("type " + Line(text) + " " + value); Settle(); }

        /// <summary>Logs the operator in from the login page (remembered: the switch on) and waits for the dashboard.</summary>
        public void LogIn(string login, string password, bool remember = false)
        {
            Type("(Username)", login);
            Type("(Password)", password);
            if (remember)
                Tap("switch");
            Tap("[Login]");
            WaitFor("[MainView]");
        }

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
