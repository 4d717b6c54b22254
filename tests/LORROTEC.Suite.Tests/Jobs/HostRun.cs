// Runs the app (stubs/AndroidHost) as its own process against a server, with a private home, feeds
// it a script of screen commands and hands back what the screen printed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace LORROTEC.Suite.Tests.Jobs
{
    public static class HostRun
    {
        public static string Run(ServerFixture server, string[] commands, params string[] extras)
        {
            string dll = typeof(HostRun).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
                .Single(a => a.Key == "AndroidHost").Value;
            string home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lorrotec-host-" + Guid.NewGuid().ToString("N"))).FullName;
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = home,
            };
            start.Environment["HOME"] = home;
            start.Environment["LORROTEC_DBCOLLECTOR_URL"] = server.DBCollectorUrl;
            start.ArgumentList.Add(dll);
            foreach (string extra in extras)
            {
                start.ArgumentList.Add("--extra");
                start.ArgumentList.Add(extra);
            }
            using var process = Process.Start(start);
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            Task<string> output = process.StandardOutput.ReadToEndAsync();
            foreach (string command in commands.Append("quit"))
                process.StandardInput.WriteLine(command);
            process.StandardInput.Close();
            if (!process.WaitForExit(180000))
                process.Kill(true);
            try { Directory.Delete(home, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            return output.Result;
        }
    }
}
