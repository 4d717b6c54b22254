/*
 * Sets up NLog for the whole process when constructed, then hands out per-file loggers. The
 * constructor replaces the global configuration with a console target and a rolling file target,
 * both taking every level from Trace up. GetLog wraps a named NLog logger in NLogLogger.
 */
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using NLog;
using NLog.Config;
using NLog.Targets;
using ILogger = LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces.ILogger;
using System;
using System.IO;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    public class NLogManager : ILogManager
    {
        public NLogManager()
        {
            LoggingConfiguration config = new LoggingConfiguration();
            var consoleTarget = new ConsoleTarget();

            consoleTarget.Layout = "${longdate};${level};${message}";
            config.AddTarget("console", consoleTarget);
            var consoleRule = new LoggingRule("*", LogLevel.Trace, consoleTarget);
            config.LoggingRules.Add(consoleRule);

            var fileTarget = new FileTarget();
            string dataFolder = Android.OS.Environment.ExternalStorageDirectory.Path;
            // 10485760 bytes is 10 MiB. The file is archived when it grows past that size or when
            // a day passes, and at most seven archives are kept.
            fileTarget.ArchiveAboveSize = 10485760;
            fileTarget.MaxArchiveFiles = 7;
            fileTarget.ArchiveEvery = FileArchivePeriod.Day;
            fileTarget.Layout = "${longdate};${level};${message}";
            // This is the same Logs folder that GetFile scans for Logger*.log files.
            fileTarget.FileName = Path.Combine(dataFolder, "LORROTEC ELISE", "Logs/Logger.log");
            config.AddTarget("file", fileTarget);
            var fileRule = new LoggingRule("*", LogLevel.Trace, fileTarget);
            config.LoggingRules.Add(fileRule);

            // Assigning this replaces any earlier configuration, so a second NLogManager resets
            // logging to these rules.
            LogManager.Configuration = config;
        }
        public ILogger GetLog(
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = "")
        {
            var filePath = callerFilePath;
            // Keeps only the text after the last backslash, so C:\src\Views\MainPage.cs becomes
            // MainPage.cs. A path that uses only forward slashes stays whole.
            if (filePath.Contains(@"\"))
            {
                filePath = filePath.Substring(filePath.LastIndexOf(@"\",
                        StringComparison.CurrentCultureIgnoreCase) + 1);
            }

            return new NLogLogger(LogManager.GetLogger(filePath));
        }
    }
}
