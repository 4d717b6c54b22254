// The program's start: Android's part for the app. It launches the app's MainActivity (part 019) on
// the stand-in Android (stubs/Android) and shows it on the console screen (ConsoleScreen.cs).
//   dotnet run --project stubs/AndroidHost [-- --extra KEY=VALUE ...]
// --extra puts a string extra in the launching intent (as a notification does), for instance
// --extra ROUTE_TO=RESET_PASSWORD --extra NOTIFIED_TOKEN=<token>.
using System;
using Android.Content;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var intent = new Intent(Intent.ActionMain);
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--extra" && i + 1 < args.Length && args[i + 1].Contains('='))
                {
                    string[] pair = args[++i].Split('=', 2);
                    intent.PutExtra(pair[0], pair[1]);
                }
                else
                {
                    Console.Error.WriteLine("usage: AndroidHost [--extra KEY=VALUE]...");
                    return 2;
                }
            }

            // The screen owns standard output; what the app writes to the console (its log) goes to
            // standard error, as an app's output goes to the phone's log.
            var screen = new ConsoleScreen(Console.In, Console.Out);
            screen.Closed += (sender, e) => Environment.Exit(0);
            Console.SetOut(Console.Error);
            // Quitting ends the process, as Android does with an app's process: the app's background
            // service thread (019 ServiceBackGround) would otherwise keep it alive.
            Environment.Exit(screen.Run(() => new MainActivity(), intent));
            return 0;
        }
    }
}
