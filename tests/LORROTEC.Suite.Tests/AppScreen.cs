// Runs the app in-process the way stubs/AndroidHost does (ConsoleScreen + 019's MainActivity), one
// command at a time: each command is handed to the screen when it asks for the next line, so when it
// asks again the command has been carried out and its screen printed.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using AndroidHost;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    /// <summary>The app on the stand-in Android screen; tests using it run in the forms collection.</summary>
    public sealed class AppScreen : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(120);
        private readonly Commands input = new Commands();
        private readonly StringWriter output = new StringWriter();
        private readonly Thread thread;

        public AppScreen(ServerFixture server, params (string Key, string Value)[] extras)
        {
            TestPlatform.Init();
            Environment.SetEnvironmentVariable("LORROTEC_DBCOLLECTOR_URL", server.DBCollectorUrl);
            var intent = new Intent(Intent.ActionMain);
            foreach (var (key, value) in extras)
                intent.PutExtra(key, value);
            var screen = new ConsoleScreen(input, TextWriter.Synchronized(output));
            thread = new Thread(() => screen.Run(() => new MainActivity(), intent)) { IsBackground = true, Name = "app screen" };
            thread.Start();
            input.WaitForAsk(thread, Timeout);
        }

        /// <summary>Everything the screen has printed so far.</summary>
        public string Output => output.ToString();

        /// <summary>The page on the screen now (the last one printed).</summary>
        public string Screen
        {
            get
            {
                string all = Output;
                int start = all.LastIndexOf("=== ", StringComparison.Ordinal);
                return start < 0 ? "" : all.Substring(start);
            }
        }

        /// <summary>Runs one screen command and returns what it printed.</summary>
        public string Do(string command)
        {
            int mark = Output.Length;
            input.Send(command, thread, Timeout);
            return Output.Substring(mark);
        }

        /// <summary>Number of the first line of the current page whose text contains the words.</summary>
        public int Line(string words)
        {
            foreach (string line in Screen.Split('\n'))
            {
                Match m = Regex.Match(line, @"^\s*(\d+)  (.*)$");
                if (m.Success && m.Groups[2].Value.Contains(words, StringComparison.OrdinalIgnoreCase))
                    return int.Parse(m.Groups[1].Value);
            }
            throw new Xunit.Sdk.XunitException($"no line with \"{words}\" on the screen:\n{Screen}");
        }

        public string Tap(string words) => Do("tap " + Line(words));

        public string Type(string words, string text) => Do($"type {Line(words)} {text}");

        public string Answer(string choice)
        {
            string printed = Do("answer " + choice);
            Assert.DoesNotContain("no alert is open", printed);
            return printed;
        }

        /// <summary>Waits until the screen shows the words; fails with the screen when it does not.</summary>
        public string WaitFor(string words)
        {
            string printed = Do("wait " + words);
            Assert.False(printed.Contains("wait: not seen"), $"not seen: {words}\n{Screen}");
            return Screen;
        }

        public void Dispose()
        {
            input.Close();
            thread.Join(TimeSpan.FromSeconds(30));
        }

        /// <summary>The screen's input: hands out one command each time the screen asks for a line.</summary>
        private sealed class Commands : TextReader
        {
            private readonly BlockingCollection<string> lines = new BlockingCollection<string>();
            private readonly SemaphoreSlim asked = new SemaphoreSlim(0);

            public override string ReadLine()
            {
                asked.Release();
                try { return lines.Take(); }
                catch (InvalidOperationException) { return null; }
            }

            public void WaitForAsk(Thread screen, TimeSpan timeout)
            {
                long deadline = Environment.TickCount64 + (long)timeout.TotalMilliseconds;
                while (!asked.Wait(100))
                {
                    if (!screen.IsAlive)
                        return;
                    if (Environment.TickCount64 > deadline)
                        throw new TimeoutException("the screen did not ask for a command");
                }
            }

            public void Send(string command, Thread screen, TimeSpan timeout)
            {
                if (!screen.IsAlive)
                    throw new Xunit.Sdk.XunitException("the app has closed");
                lines.Add(command);
                WaitForAsk(screen, timeout);
            }

            public void Close() => lines.CompleteAdding();
        }
    }
}
