/*
 * Writes semicolon-separated log lines through a platform logger that Xamarin.Forms
 * DependencyService supplies. LogData describes one entry with an event id, a level and a message.
 * Its Log method and the static Log overloads of MobileLogger reach the instance AddToLog through
 * the lazily built singleton Instance. That method prefixes the message with the event id,
 * operator login, platform, app version, source file name and calling method. It then adds any
 * exception text as a final format argument and picks the logger call by level. LORROTECLog
 * forwards its calls to MobileLogger.Log.
 */
using System;
using System.Linq;

using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;

using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Logger
{
    /// <summary>
    /// Describes one log event that can be kept and logged many times: the id and level pick the
    /// line's number and logger call, and Message is the template the format arguments fill.
    /// </summary>
    public class LogData
    {
        public uint EventID;
        public LogLevel LogLevel;
        public string Message;

        public LogData(uint EventID, LogLevel LogLevel, string Message)
        {
            this.EventID = EventID;
            this.LogLevel = LogLevel;
            this.Message = Message;
        }

        /// <summary>
        /// Writes this entry to the log with args as its format arguments.
        /// </summary>
        public void Log(object[] args = null, [System.Runtime.CompilerServices.CallerFilePath]string file = null,
            [System.Runtime.CompilerServices.CallerMemberName]string method = null)
        {
            // The caller's file and method pass through, so the entry names the code that called
            // Log here, not this class.
            MobileLogger.Log(this, args, file, method);
        }
    }

    public sealed class MobileLogger
    {
        /// <summary>
        /// Used as the name of the log asked from ILogManager and as the source path for entries
        /// added without one; only its last segment, Logger.cs, shows in a line.
        /// </summary>
        const string FileName = @"E:\Net\Branch\Jalsarel\Presentation\Mobile\Common\Logger\Logger.cs";

        /// <summary>
        /// Shared by every entry; set when Instance first finds no singleton, so all writes go
        /// through the logger resolved at that moment.
        /// </summary>
        static ILogger logger;
        static object SyncObject = new object();
        /// <summary>
        /// Volatile so the double-checked test in Instance sees a fully built object without taking
        /// the lock on each read.
        /// </summary>
        static volatile MobileLogger instance;

        MobileLogger()
        {
        }

        public static MobileLogger Instance
        {
            get
            {
                // Only the first access resolves the logger, version and platform; later reads
                // return the cached object. The platform services must be registered before then,
                // or the calls below throw.
                if (instance == null)
                {
                    lock (SyncObject)
                    {
                        if (instance == null)
                        {
                            instance = new MobileLogger();
                        }
                    }

                    logger = DependencyService.Get<ILogManager>().GetLog(FileName);
                    instance.VersionNbr = DependencyService.Get<IPlatformInfo>().GetApplicationVersion();
                    instance.PlatformName = Device.RuntimePlatform;
                }

                return instance;
            }
        }

        /// <summary>
        /// Not set in this class; a null value leaves the second field of each line empty, since
        /// interpolating null writes nothing.
        /// </summary>
        public string OperatorLogin
        {
            get;
            set;
        }

        public string VersionNbr
        {
            get;
            set;
        }

        public string PlatformName
        {
            get;
            set;
        }

        /// <summary>
        /// Add entry in the log file
        /// </summary>
        /// <param name="logData">Content of action to add</param>
        /// <param name="exceptionToSave">Exception occured</param>
        /// <param name="file">Source code file that called the method</param>
        /// <param name="method">Invoking method name/function name</param>
        /// <param name="line">Source code line number</param>
        public static void Log<TException>(LogData logData, TException exceptionToSave, [System.Runtime.CompilerServices.CallerFilePath]string file = null,
                   [System.Runtime.CompilerServices.CallerMemberName]string method = null, [System.Runtime.CompilerServices.CallerLineNumber]int line = 0) where TException : Exception
        {
            // The exception and the caller's file, method and line are passed on to the entry.
            Instance.AddToLog(logData, exceptionToSave, null, file, method, line);
        }

        public static void Log(LogData logData, Exception exceptionToSave, object[] args, [System.Runtime.CompilerServices.CallerFilePath]string file = null,
                   [System.Runtime.CompilerServices.CallerMemberName]string method = null, [System.Runtime.CompilerServices.CallerLineNumber]int line = 0)
        {
            // The exception, the format arguments and the caller's location are passed on to the entry.
            Instance.AddToLog(logData, exceptionToSave, args, file, method, line);
        }

        public static void Log(LogData logData, object[] args = null, [System.Runtime.CompilerServices.CallerFilePath]string file = null,
            [System.Runtime.CompilerServices.CallerMemberName]string method = null)
        {
            Instance.AddToLog(logData, null, args, file, method);
        }

        /// <summary>
        /// Add entry in the log file with the given values as its format arguments, e.g.
        /// Log(entry, "SaveTask") or Log(entry, count, name). The caller's file is not captured, so
        /// the logger's own path is logged as the source.
        /// </summary>
        public static void Log(LogData logData, object arg0, params object[] args)
        {
            Instance.AddToLog(logData, new object[] { arg0 }.Concat(args ?? new object[] { null }).ToArray());
        }

        public static void AddToLog(LogData logData, Exception exceptionToSave, [System.Runtime.CompilerServices.CallerFilePath]string file = null,
            [System.Runtime.CompilerServices.CallerMemberName]string method = null, [System.Runtime.CompilerServices.CallerLineNumber]int line = 0)
        {
            // Passes the message as {0} and the stack trace as {1} instead of handing the
            // exception on, so no ToString text is appended.
            Instance.AddToLog(logData, null, new object[] { exceptionToSave.Message,
                exceptionToSave.StackTrace }, file, method, line);
        }

        public void AddToLog(LogData logData, Exception exceptionToSave, object[] args, [System.Runtime.CompilerServices.CallerFilePath]string file = null,
            [System.Runtime.CompilerServices.CallerMemberName]string method = null, [System.Runtime.CompilerServices.CallerLineNumber]int line = 0)
        {
            // Any failure while building or writing the line is swallowed, so logging never throws
            // to the caller and that entry is lost.
            try
            {
                var fileName = file;
                // Keeps only the part after the last backslash, e.g. C:\src\Page.cs becomes
                // Page.cs; a path with forward slashes stays whole, and a null file throws here
                // and is swallowed below.
                if (fileName.Contains(@"\"))
                {
                    fileName = fileName.Substring(fileName.LastIndexOf(@"\", StringComparison.CurrentCultureIgnoreCase) + 1);
                }

                // Example: event 12, operator op1, platform Android, version V, Page.cs, method
                // Save and message "Saved {0}" give 12;op1;Android;V;Page.cs;Save;Saved {0}.
                string logMessage = $"{logData.EventID};{OperatorLogin};{PlatformName};{VersionNbr};{fileName};{method};{logData.Message}";

                // The exception text is the format argument after args, the one the message keeps
                // for it, e.g. {0} in "Exception: {0}" or {1} in "[{0}] - Exception occured: {1}".
                if (exceptionToSave != null)
                {
                    args = (args ?? new object[0]).Concat(new object[] { exceptionToSave.ToString() }).ToArray();
                }

                // Off and any value outside the six cases fall to default and write nothing;
                // Warning equals Warn and takes the Warn case.
                switch (logData.LogLevel)
                {
                    case LogLevel.Trace:
                        logger.Trace(logMessage, args);
                        break;
                    case LogLevel.Debug:
                        logger.Debug(logMessage, args);
                        break;
                    case LogLevel.Info:
                        logger.Info(logMessage, args);
                        break;
                    case LogLevel.Warn:
                        logger.Warn(logMessage, args);
                        break;
                    case LogLevel.Error:
                        logger.Error(logMessage, args);
                        break;
                    case LogLevel.Fatal:
                        logger.Fatal(logMessage, args);
                        break;
                    default:
                        break;
                }
            }

            catch
            {
            }
        }

        public void AddToLog(LogData logData, params object[] args)
        {
            // The fixed path trims to Logger.cs, and the method and line defaults take this call
            // site, so these entries show AddToLog as their method.
            this.AddToLog(logData, null, args, FileName);
        }

        public static void AddToLog(LORROTEC.Suite.Common.Enums.Module module, LogData EventData, params object[] Parameters)
        {
            AddToLog(module, true, EventData, Parameters);
        }

        public static void AddToLog(LORROTEC.Suite.Common.Enums.Module module, bool useDefaultLogLevel, LogData EventData, params object[] Parameters)
        {
        }

        /// <summary>
        /// Returns the array built from the arguments, e.g. Params(a, b) gives {a, b} and Params()
        /// gives an empty array.
        /// </summary>
        public static object[] Params(params object[] args)
        {
            return args;
        }
    }

    /// <summary>
    /// Offers module-style AddToLog calls; each overload ends in MobileLogger.Log.
    /// </summary>
    public class LORROTECLog
    {
        public static void AddToLog(LogData EventData, params object[] Parameters)
        {
            AddToLog(LORROTEC.Suite.Common.Enums.Module.None, EventData, Parameters);
        }

        public static void AddToLog(LORROTEC.Suite.Common.Enums.Module module, LogData EventData, params object[] Parameters)
        {
            AddToLog(module, true, EventData, Parameters);
        }

        public static void AddToLog(LORROTEC.Suite.Common.Enums.Module module, bool useDefaultLogLevel, LogData EventData, params object[] Parameters)
        {
            // Binds to the Log overload taking object[] with caller info, so the file and method
            // logged are this file's and AddToLog, not the original caller's.
            MobileLogger.Log(EventData, Parameters);
        }
    }

    /// <summary>
    /// Ordered from Trace (0) to Off (6); Off has no case in AddToLog, so entries at that level are
    /// not written.
    /// </summary>
    public enum LogLevel : byte
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        Off,
        /// <summary>
        /// Another name of Warn.
        /// </summary>
        Warning = Warn
    }
}
