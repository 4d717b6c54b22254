/*
 * Holds the program's catalog of log events as nested classes, one per area: utilities,
 * components, views, view models, the DBCollector wrapper, the data provider, core services, forms
 * and plugin projects. Each area exposes static readonly LogData entries built from three values:
 * an event number, a LogLevel and a message text with numbered placeholders. Callers reach an
 * entry by its path, such as EventID.Forms.Login.LoginError, and pass the placeholder values in
 * index order. No code here runs logic, and each field is assigned once. Numbers run in blocks by
 * area, such as 1100-1116 for login and 10000-10094 for the wrapper.
 */
using System;
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Mobile.Common.Logger
{
    /// <summary>
    /// Root of the catalog. It declares no instance members, so a caller only uses it as a path
    /// through its nested classes, for example EventID.Core.Info or
    /// EventID.DataProvider.GetMethod.ResultCount.
    /// </summary>
    public class EventID
    {
        /// <summary>
        /// Entries for utility code in the 1011-1014 block. Each nested class is a type of its own,
        /// so its static fields are set up no later than the first read of one of them and do not
        /// depend on other branches of EventID.
        /// </summary>
        public class Utils
        {
            /// <summary>
            /// The text has no placeholders, so it is written as it stands; any argument passed
            /// with it has no slot to fill.
            /// </summary>
            public static readonly LogData EnterFunction = new LogData(1011, LogLevel.Trace, "Enter method.");
            public static readonly LogData ExitFunction = new LogData(1012, LogLevel.Trace, "Exit method.");
            /// <summary>
            /// Takes two arguments in order: where the failure happened, then the exception text.
            /// With "Parse" and "Input string was not in a correct format." it reads "Exception in
            /// Parse: Input string was not in a correct format."
            /// </summary>
            public static readonly LogData Exception = new LogData(1013, LogLevel.Error, "Exception in {0}: {1}");
            /// <summary>
            /// The single slot {0} gets one value, printed after the prefix; under composite
            /// formatting a collection passed here prints through its ToString, so a list should be
            /// joined into text first.
            /// </summary>
            public static readonly LogData Values = new LogData(1014, LogLevel.Trace, "Values: {0}");
            public static readonly LogData Info = new LogData(1014, LogLevel.Trace, "Info: {0}");
        }

        /// <summary>
        /// Entries for component code in the 1501-1506 block, with nested classes for the operator
        /// and session components in the 1510s and 1550s.
        /// </summary>
        public class Components
        {
            public static readonly LogData EnterFunction = new LogData(1501, LogLevel.Trace, "Enter method.");
            public static readonly LogData ExitFunction = new LogData(1502, LogLevel.Trace, "Exit method.");
            public static readonly LogData Exception = new LogData(1503, LogLevel.Error, "Exception in {0}: {1}");
            public static readonly LogData Values = new LogData(1504, LogLevel.Trace, "Values: {0}");
            public static readonly LogData Info = new LogData(1505, LogLevel.Trace, "Info: {0}");
            /// <summary>
            /// Takes two values, printed on either side of a dash; for example "Login" and
            /// "00:00:01.2" give "Total time: Login - 00:00:01.2".
            /// </summary>
            public static readonly LogData ExecutionTime = new LogData(1506, LogLevel.Trace, "Total time: {0} - {1}");

            /// <summary>
            /// Operator component entries numbered 1510-1512. Two are at Trace, and the
            /// ExecutionExceeded entry is at Warn.
            /// </summary>
            public class OperatorComponent
            {
                public static readonly LogData LoggedOperator = new LogData(1510, LogLevel.Trace, "Logged operator: {0}");
                /// <summary>
                /// The single argument is written after the colon, so the value passed here is what
                /// the log shows about the failed attempt, for example "Login or password
                /// incorrect: op1".
                /// </summary>
                public static readonly LogData LoginOrPasswordIncorrect = new LogData(1511, LogLevel.Trace, "Login or password incorrect: {0}");
                /// <summary>
                /// One argument only, with no caller prefix in the text, so the value given must
                /// itself tell which execution ran too long, for example "Execution EXCEEDED: Login
                /// 3.2 s".
                /// </summary>
                public static readonly LogData ExecutionExceeded = new LogData(1512, LogLevel.Warn, "Execution EXCEEDED: {0}");
            }

            /// <summary>
            /// Session component entries. They repeat the enter, exit, exception and exceeded texts
            /// of the parent class under their own numbers 1551-1554, so session lines can be told
            /// apart from other component lines by number.
            /// </summary>
            public class SessionComponent
            {
                public static readonly LogData EnterFunction = new LogData(1551, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(1552, LogLevel.Trace, "Exit method.");
                /// <summary>
                /// Error level with two slots: the place and the exception text, as in "Exception
                /// in Refresh: timeout".
                /// </summary>
                public static readonly LogData Exception = new LogData(1553, LogLevel.Error, "Exception in {0}: {1}");
                public static readonly LogData ExecutionExceeded = new LogData(1554, LogLevel.Warn, "Execution EXCEEDED: {0}");
            }
        }

        /// <summary>
        /// Entries for the view layer in the 2000-2106 block: a base page, the login, item-details
        /// and password pages, and the EVA service.
        /// </summary>
        public class Views
        {
            /// <summary>
            /// Base page entries numbered 2000-2009, covering navigation, the activity indicator,
            /// the bottom button menu, the header and intent content.
            /// </summary>
            public class BasePage
            {
                public static readonly LogData EnterFunction = new LogData(2000, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(2001, LogLevel.Trace, "Exit method.");
                public static readonly LogData Exception = new LogData(2002, LogLevel.Error, "Exception in {0}: {1}");
                /// <summary>
                /// One argument, the target page, as in "Going to page: Dashboard".
                /// </summary>
                public static readonly LogData GoingTo = new LogData(2003, LogLevel.Trace, "Going to page: {0}");
                /// <summary>
                /// No placeholders; this and HideIndicator are written as fixed texts, one for
                /// showing and one for hiding the indicator.
                /// </summary>
                public static readonly LogData DisplayIndicator = new LogData(2004, LogLevel.Trace, "Display activity indycator");
                public static readonly LogData HideIndicator = new LogData(2005, LogLevel.Trace, "Hide activity indicator");
                /// <summary>
                /// One argument printed after "Default:", for example True gives "Create bottom
                /// button menu. Default: True".
                /// </summary>
                public static readonly LogData CreateBottomButtonMenu = new LogData(2006, LogLevel.Trace, "Create bottom button menu. Default: {0}");
                /// <summary>
                /// One argument, the menu index; 2 gives "Update bottom button menu. Index: 2".
                /// </summary>
                public static readonly LogData UpdateBottomButtonMenu = new LogData(2007, LogLevel.Trace, "Update bottom button menu. Index: {0}");
                public static readonly LogData CreateHeader = new LogData(2008, LogLevel.Trace, "Create header. Default: {0}");
                /// <summary>
                /// One argument holding the intent content, which under composite formatting prints
                /// through its ToString unless the caller turns it into text first.
                /// </summary>
                public static readonly LogData Intent = new LogData(2009, LogLevel.Trace, "Intent content: {0}");
            }
            /// <summary>
            /// Login page entries numbered 2020-2026. The exception entry here is at Fatal and
            /// takes the exception as its only argument.
            /// </summary>
            public class LoginPage
            {
                public static readonly LogData EnterFunction = new LogData(2020, LogLevel.Trace, "Enter method.");
                /// <summary>
                /// Unlike the Utils exit entry, this text has a slot, so a value goes before the
                /// final period: "Exit method OnLogin."
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(2021, LogLevel.Trace, "Exit method {0}.");
                /// <summary>
                /// Fatal level with a single slot and no place name; "Exception timeout" is what a
                /// bare message produces.
                /// </summary>
                public static readonly LogData Exception = new LogData(2022, LogLevel.Fatal, "Exception {0}");
                public static readonly LogData LoggedOperator = new LogData(2023, LogLevel.Trace, "Logged operator: {0}");
                /// <summary>
                /// Two arguments in order: the DBCollector target, then the login; "Cannot connect
                /// to DBCollector: srv1, Login: op1".
                /// </summary>
                public static readonly LogData CannotConnect = new LogData(2024, LogLevel.Trace, "Cannot connect to DBCollector: {0}, Login: {1}");
                /// <summary>
                /// Error level with no placeholders, written as a fixed text.
                /// </summary>
                public static readonly LogData NoInternetConnection = new LogData(2024, LogLevel.Error, "Cannot connect to the Internet");
                public static readonly LogData GoingToPage = new LogData(2025, LogLevel.Trace, "Going to page: {0}");
                /// <summary>
                /// Fixed text without placeholders, logged at Trace.
                /// </summary>
                public static readonly LogData NewerVersionIsAvailable = new LogData(2026, LogLevel.Trace, "A newer version of the app is available");
            }
            /// <summary>
            /// Item details page entries numbered 2060-2067, covering map setup, the selected
            /// location, meters and dynamic values.
            /// </summary>
            public class ItemDetailsPage
            {
                public static readonly LogData EnterFunction = new LogData(2060, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(2061, LogLevel.Trace, "Exit method {0}.");
                public static readonly LogData Exception = new LogData(2062, LogLevel.Fatal, "Exception in {0}: {1}");
                /// <summary>
                /// Three arguments in order: map type, pin count, whether the user position is
                /// shown; for example "Street", 12 and True give "Map type: Street, Pin list count:
                /// 12, Show user position: True".
                /// </summary>
                public static readonly LogData SetMapParameters = new LogData(2063, LogLevel.Trace, "Setting map parameters. Map type: {0}, Pin list count: {1}, Show user position: {2}");
                /// <summary>
                /// Two values around a dash, such as an id and a name: "Selected location: 15 -
                /// Main".
                /// </summary>
                public static readonly LogData SelectedLocationInfo = new LogData(2064, LogLevel.Trace, "Selected location: {0} - {1}");
                /// <summary>
                /// One count; 0 prints "Meters on location count: 0".
                /// </summary>
                public static readonly LogData MetersOnLocation = new LogData(2065, LogLevel.Trace, "Meters on location count: {0}");
                /// <summary>
                /// One argument each for location and meter dynamic values; a collection should be
                /// turned into text by the caller to be readable.
                /// </summary>
                public static readonly LogData LocationDynamicValues = new LogData(2066, LogLevel.Trace, "Location dynamic values: {0}");
                public static readonly LogData MeterDynamicValues = new LogData(2066, LogLevel.Trace, "Meter dynamic values: {0}");

                /// <summary>
                /// The caller gives the duration in seconds, and the text adds the unit; 1.5 gives
                /// "Total time: 1.5 s".
                /// </summary>
                public static readonly LogData TotalTime = new LogData(2067, LogLevel.Trace, "Total time: {0} s");
            }
            /// <summary>
            /// Password recovery view entries numbered 2080-2086, covering the mail request, the
            /// link entry and the password change.
            /// </summary>
            public class PasswordRecorvery
            {

                public static readonly LogData EnterFunction = new LogData(2080, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(2081, LogLevel.Trace, "Exit method {0}.");
                /// <summary>
                /// Two arguments: the place, then the exception text; the text ends with a period
                /// after {1}.
                /// </summary>
                public static readonly LogData Expection = new LogData(2082, LogLevel.Trace, "Exception in {0}: {1}.");
                /// <summary>
                /// This and MailHasBeenSended are fixed texts with no placeholders; one is written
                /// before the mail is sent and the other after it has been sent.
                /// </summary>
                public static readonly LogData SendMailToChangePassword = new LogData(2083, LogLevel.Trace, "Try send mail to change password");
                public static readonly LogData MailHasBeenSended = new LogData(2084, LogLevel.Trace, "Mail has been sended");

                /// <summary>
                /// The argument is quoted in single quotes, so an empty link shows as "Enter method
                /// from link: ''" and stays visible in the log.
                /// </summary>
                public static readonly LogData EnterFunctionFromLink = new LogData(2085, LogLevel.Trace, "Enter method from link: '{0}'");

                /// <summary>
                /// Fixed text with no arguments, written at Trace.
                /// </summary>
                public static readonly LogData PasswordHasBeenChanged = new LogData(2086, LogLevel.Trace, "Password has been changed");
            }

            /// <summary>
            /// EVA service entries numbered 2101-2106 for creating, starting, restarting, waking,
            /// stopping and already-running states.
            /// </summary>
            public class EvaService
            {
                public static readonly LogData CreatService = new LogData(2101, LogLevel.Trace, "Creat service");
                /// <summary>
                /// One argument after "in:"; RestartService below uses the same layout, so both
                /// read the same way in a log.
                /// </summary>
                public static readonly LogData StartService = new LogData(2102, LogLevel.Trace, "Start service in: {0}");
                public static readonly LogData RestartService = new LogData(2103, LogLevel.Trace, "Restart Service in: {0}");

                /// <summary>
                /// 2104
                /// </summary>
                public static readonly LogData ServiceWakeUp = new LogData(2104, LogLevel.Trace, "Service Wake up in: {0}");
                /// <summary>
                /// Two arguments: {0} where or when the stop happened, {1} the work time; for
                /// example "A" and "00:05:00" give "Service been stoped in A, work time 00:05:00".
                /// </summary>
                public static readonly LogData ServiceStop = new LogData(2105, LogLevel.Trace, "Service been stoped in {0}, work time {1}");
                /// <summary>
                /// Fixed text with no arguments.
                /// </summary>
                public static readonly LogData ServiceRunning = new LogData(2106, LogLevel.Trace, "Service is Running cannot run again");
            }
           
        }

        /// <summary>
        /// View model entries in the 5000s block: a general view model and the location details
        /// model.
        /// </summary>
        public class ViewModels
        {
            /// <summary>
            /// General view model entries numbered 5001-5006. They include the connectivity pair
            /// NoInternetConnection at Error and ConnectedToTheInternet at Trace.
            /// </summary>
            public class ViewModel
            {
                public static readonly LogData EnterFunction = new LogData(5001, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(5002, LogLevel.Trace, "Exit method.");
                public static readonly LogData Exception = new LogData(5003, LogLevel.Error, "Exception in {0}: {1}");
                /// <summary>
                /// Seconds are given by the caller; 0.25 prints "Total time: 0.25 s".
                /// </summary>
                public static readonly LogData TotalTime = new LogData(5004, LogLevel.Trace, "Total time: {0} s");
                /// <summary>
                /// Error level, fixed text; the next entry is its Trace counterpart for a working
                /// connection.
                /// </summary>
                public static readonly LogData NoInternetConnection = new LogData(5005, LogLevel.Error, "Cannot connect to the internet.");
                public static readonly LogData ConnectedToTheInternet = new LogData(5006, LogLevel.Trace, "Connected to the Internet.");
            }
            /// <summary>
            /// Location details model entries, with extra texts for sorting measures and for their
            /// date range.
            /// </summary>
            public class LocationDetailsModel
            {
                public static readonly LogData EnterFunction = new LogData(5001, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(5002, LogLevel.Trace, "Exit method.");
                public static readonly LogData Exception = new LogData(5003, LogLevel.Error, "Exception in {0}: {1}");
                public static readonly LogData TotalTime = new LogData(5004, LogLevel.Trace, "Total time: {0} s");
                public static readonly LogData Values = new LogData(5005, LogLevel.Trace, "Values: {0}");
                public static readonly LogData Info = new LogData(5006, LogLevel.Trace, "Info: {0}");
                /// <summary>
                /// One argument describing the sort, printed after "Sort:".
                /// </summary>
                public static readonly LogData Sort = new LogData(5007, LogLevel.Trace, "Sort: {0}");
                /// <summary>
                /// One count; 40 prints "Measures count: 40".
                /// </summary>
                public static readonly LogData MeasureCount = new LogData(5008, LogLevel.Trace, "Measures count: {0}");
                /// <summary>
                /// One argument each for the measure times after and before sorting; logging both
                /// lets the two orders be compared line by line.
                /// </summary>
                public static readonly LogData MeasureDateTimeAfterSort = new LogData(5009, LogLevel.Trace, "Measures date time after sort: {0}");
                public static readonly LogData MeasureDateTimeBeforeSort = new LogData(5010, LogLevel.Trace, "Measures date time before sort: {0}");
                /// <summary>
                /// Two arguments, start then end; "from 1 to: 9" is what the values 1 and 9 give,
                /// so passing them swapped would read backwards.
                /// </summary>
                public static readonly LogData MeasureDateTimeRange = new LogData(5011, LogLevel.Trace, "Measures DateTime range: from {0} to: {1}");
            }
        }

        /// <summary>
        /// Wrapper entries in the 10000-10094 block. Most texts start with "[{0}] - ", so the
        /// correlation id comes first in the argument list and lines of one call can be matched by
        /// it.
        /// </summary>
        public class DBCollectorWrapper
        {
            /// <summary>
            /// Session state check entries, numbered 10000-10002.
            /// </summary>
            public class CheckSessionState
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10000, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10001, LogLevel.Trace, "[{0}] - Exit method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, exception message
                /// </summary>
                public static readonly LogData Exception = new LogData(10002, LogLevel.Trace, "[{0}] - Exception occured: {1}");
            }
            /// <summary>
            /// Wrapper constructor entries numbered 10020-10022.
            /// </summary>
            public class DBCollectorWrapperCtor
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10020, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10021, LogLevel.Trace, "[{0}] - Exit method {1}.");
                /// <summary>
                /// Takes only the correlation id; the exception text has no slot in this message,
                /// so a second argument would not be printed.
                /// </summary>
                public static readonly LogData Exception = new LogData(10022, LogLevel.Error, "[{0}] - Exception occured.");
            }
            /// <summary>
            /// Result parsing entries numbered 10030-10032.
            /// </summary>
            public class ParseResult
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10030, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10031, LogLevel.Trace, "[{0}] - Exit method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, exception message
                /// </summary>
                public static readonly LogData Exception = new LogData(10032, LogLevel.Error, "[{0}] - Exception occured: {1}");
            }
            /// <summary>
            /// Entries of the ParseResultT group, with numbers 10040-10042 of their own.
            /// </summary>
            public class ParseResultT
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10040, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10041, LogLevel.Trace, "[{0}] - Exit method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, exception message
                /// </summary>
                public static readonly LogData Exception = new LogData(10042, LogLevel.Error, "[{0}] - Exception occured: {1}");
            }
            /// <summary>
            /// Request entries numbered 10050-10052.
            /// </summary>
            public class PerformRequest
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10050, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10051, LogLevel.Trace, "[{0}] - Exit method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, exception message
                /// </summary>
                public static readonly LogData Exception = new LogData(10052, LogLevel.Error, "[{0}] - Exception occured: {1}");
            }
            /// <summary>
            /// Entries of the PerformRequestT group, numbered 10060-10064, with a timing entry and
            /// an exceeded warning on top of enter, exit and exception.
            /// </summary>
            public class PerformRequestT
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10060, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10061, LogLevel.Trace, "[{0}] - Exit method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, exception message
                /// </summary>
                public static readonly LogData Exception = new LogData(10062, LogLevel.Error, "[{0}] - Exception occured: {1}");
                /// <summary>
                /// Three arguments: correlation id, method name, total time; "ab12", "GetTasks" and
                /// 0.8 give "[ab12] - RestQuery. Method name: GetTasks Total time: 0.8".
                /// </summary>
                public static readonly LogData RestQueryTotalTime = new LogData(10063, LogLevel.Trace, "[{0}] - RestQuery. Method name: {1} Total time: {2}");
                /// <summary>
                /// Unlike its neighbours this text has no "[{0}] - " prefix, so {0} here is the
                /// only argument and is not a correlation id.
                /// </summary>
                public static readonly LogData ExecutionExceeded = new LogData(10064, LogLevel.Warn, "Execution EXCEEDED: {0}");
            }
            /// <summary>
            /// REST query entries numbered 10070-10075, adding unsupported method, wrong parameter
            /// count and JSON content texts.
            /// </summary>
            public class RestQuery
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10070, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10071, LogLevel.Trace, "[{0}] - Exit method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, exception message
                /// </summary>
                public static readonly LogData Exception = new LogData(10072, LogLevel.Error, "[{0}] - Exception occured: {1}");
                /// <summary>
                /// [{0}] - {1} = CorelationId, method name
                /// </summary>
                public static readonly LogData MethodNotSupported = new LogData(10073, LogLevel.Error, "[{0}] - Method not supported: {1}");
                /// <summary>
                /// Three arguments: correlation id, expected count, actual count; "ab12", 3 and 2
                /// give "[ab12] - Invalid parameter count, expected: 3, got 2".
                /// </summary>
                public static readonly LogData InvalidParameterCount = new LogData(10074, LogLevel.Error, "[{0}] - Invalid parameter count, expected: {1}, got {2}");
                /// <summary>
                /// The JSON is written in full after the prefix at Trace, so its length is whatever
                /// the caller passes.
                /// </summary>
                public static readonly LogData JsonContent = new LogData(10075, LogLevel.Trace, "[{0}] - JSON Content: {1}");
            }
            /// <summary>
            /// Entries numbered 10080-10082 for the ThrowErrorCodeException method, with the usual
            /// correlation-id prefix.
            /// </summary>
            public class ThrowErrorCodeException
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10080, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10081, LogLevel.Trace, "[{0}] - Exit method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, exception message
                /// </summary>
                public static readonly LogData Exception = new LogData(10082, LogLevel.Error, "[{0}] - Exception occured: {1}");
            }
            /// <summary>
            /// Connection creation entries numbered 10090-10094, including the connection info line
            /// and an exceeded warning.
            /// </summary>
            public class CreateConnection
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10090, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10091, LogLevel.Trace, "[{0}] - Exit method {1}.");
                /// <summary>
                /// [{0}] - {1} = CorelationId, exception message
                /// </summary>
                public static readonly LogData Exception = new LogData(10092, LogLevel.Error, "[{0}] - Exception occured: {1}");
                /// <summary>
                /// The password slot {3} is replaced by a fixed ***, so the fourth argument is
                /// accepted but not printed. Because the text reads up to {7}, composite formatting
                /// needs eight arguments, and fewer would throw a FormatException.
                /// </summary>
                public static readonly LogData ConnectionInfo = new LogData(10093, LogLevel.Info, "[{0}] - LorrotecServerAddress: {1}, Login: {2}, Pass: ***, Distributor filter: {4}, Module: {5}, Culture: {6}, ConnectionParams: {7}");
                /// <summary>
                /// Like the other exceeded warnings, this takes a single argument and has no
                /// correlation-id prefix.
                /// </summary>
                public static readonly LogData ExecutionExceeded = new LogData(10094, LogLevel.Warn, "Execution EXCEEDED: {0}");
            }
            /// <summary>
            /// Serializer setup entries. The exit text adds three timings, {2}, {3} and {4}, with
            /// the format 0.000 and a seconds unit, so 1.23456 prints as 1.235 [s] and 0.5 as 0.500
            /// [s].
            /// </summary>
            public class InitializeSerializer
            {
                /// <summary>
                /// [{0}] - {1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(10030, LogLevel.Trace, "[{0}] - Enter method {1}.");
                /// <summary>
                /// [{0}] -{1} = CorelationId, class/method
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(10031, LogLevel.Trace, "[{0}] - Exit method {1}. Total time: {2:0.000} [s], Object init: {3:0.000} [s], Serialization: {4:0.000} [s]");
                /// <summary>
                /// [{0}] - {1} = CorelationId, exception message
                /// </summary>
                public static readonly LogData Exception = new LogData(10032, LogLevel.Error, "[{0}] - Exception occured: {1}");
            }
        }

        /// <summary>
        /// Data provider entries in the 20000s block: DBCollector setup, the get method, a stored
        /// procedure error and SQLite.
        /// </summary>
        public class DataProvider
        {
            /// <summary>
            /// DBCollector initialization entries numbered 20001-20005. Exceptions here are logged
            /// at Fatal.
            /// </summary>
            public class InitializeDBCollector
            {
                public static readonly LogData EnterFunction = new LogData(20001, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(20002, LogLevel.Trace, "Exit method.");
                public static readonly LogData Exception = new LogData(20003, LogLevel.Fatal, "Exception in {0}: {1}");
                /// <summary>
                /// InitializedInfo takes the result alone. The next entry adds the error text as
                /// {1}: False and "timeout" give "DBCollector initialized: False: erorr message:
                /// timeout."
                /// </summary>
                public static readonly LogData InitializedInfo = new LogData(20004, LogLevel.Info, "DBCollector initialized: {0}.");
                public static readonly LogData InitializedInfoFalseMessage = new LogData(20005, LogLevel.Info, "DBCollector initialized: {0}: erorr message: {1}.");
            }
            /// <summary>
            /// Entries of the data-reading path numbered 20011-20021, naming three sources
            /// (DBCollector, SQLite, cache) plus counts, cache state, the where clause and the
            /// inputs.
            /// </summary>
            public class GetMethod
            {
                public static readonly LogData EnterFunction = new LogData(20011, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(20012, LogLevel.Trace, "Exit method.");
                public static readonly LogData Exception = new LogData(20013, LogLevel.Fatal, "Exception in {0}: {1}");
                /// <summary>
                /// This and the next two lines are fixed texts, one per data source, so the log
                /// shows which source a read used.
                /// </summary>
                public static readonly LogData GetDataFromDBCollector = new LogData(20014, LogLevel.Trace, "Gathering data from DBCollector");
                public static readonly LogData GetDataFromSQLite = new LogData(20015, LogLevel.Trace, "Gathering data from SQLite");
                public static readonly LogData GetDataFromCache = new LogData(20016, LogLevel.Trace, "Gathering data from cache");
                /// <summary>
                /// One count; 0 prints "ResultCount: 0".
                /// </summary>
                public static readonly LogData ResultCount = new LogData(20017, LogLevel.Trace, "ResultCount: {0}");
                /// <summary>
                /// The count comes first in the text: 5 gives "5 Elements not found in cache".
                /// </summary>
                public static readonly LogData ElementsNotFoundInCache = new LogData(20018, LogLevel.Trace, "{0} Elements not found in cache");
                /// <summary>
                /// One flag; True prints "Cache enabled: True".
                /// </summary>
                public static readonly LogData CacheEnabled = new LogData(20019, LogLevel.Trace, "Cache enabled: {0}");
                /// <summary>
                /// One argument, the where clause as text; an empty clause leaves nothing after the
                /// colon.
                /// </summary>
                public static readonly LogData CustomWhereClause = new LogData(20020, LogLevel.Trace, "Custom where clause: {0}");
                /// <summary>
                /// One argument holding the input parameters; a collection should be joined into
                /// text to be readable.
                /// </summary>
                public static readonly LogData InputParameters = new LogData(20021, LogLevel.Trace, "Input parameters: {0}");
            }
            /// <summary>
            /// Two arguments: the stored procedure (or table) that failed and the exception.
            /// </summary>
            public static readonly LogData StoredProcedure = new LogData(20030, LogLevel.Error, "Exception in stored procedure {0}: {1}");
            /// <summary>
            /// LOGID: 20501-20510
            /// </summary>
            public class SQLite
            {
                /// <summary>
                /// SQLite entries at Fatal for exceptions and Trace for the rest.
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(20501, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(20502, LogLevel.Trace, "Exit method.");
                public static readonly LogData Exception = new LogData(20503, LogLevel.Fatal, "Exception in {0}: {1}");
                /// <summary>
                /// The query text is written in full at Trace as the single argument.
                /// </summary>
                public static readonly LogData QueryToExecute = new LogData(20504, LogLevel.Trace, "Query to execute: {0}");
                /// <summary>
                /// One count of rows returned, e.g. "Query result cout: 12".
                /// </summary>
                public static readonly LogData QueryResult = new LogData(20505, LogLevel.Trace, "Query result cout: {0}");
                /// <summary>
                /// One count, the number in the split insert, as in "Split insert into
                /// IMRSE_PROC_ARG. Count: 500".
                /// </summary>
                public static readonly LogData SplitInsert = new LogData(20506, LogLevel.Trace, "Split insert into IMRSE_PROC_ARG. Count: {0}");
            }
        }

        /// <summary>
        /// Core entries numbered 1000-1016, with nested groups for geolocation, photos, barcodes
        /// and the data type forms.
        /// </summary>
        public class Core
        {
            public static readonly LogData EnterFunction = new LogData(1000, LogLevel.Trace, "Enter method.");
            public static readonly LogData ExitFunction = new LogData(1001, LogLevel.Trace, "Exit method.");
            /// <summary>
            /// Fatal level with only the exception as its argument, with no place name.
            /// </summary>
            public static readonly LogData Exception = new LogData(1002, LogLevel.Fatal, "Exception: {0}");
            /// <summary>
            /// Two arguments: the sender, then the message arguments; "Sync" and "done" give
            /// "Sending message from Sync to main application. Args: done".
            /// </summary>
            public static readonly LogData SendingMessage = new LogData(1003, LogLevel.Trace, "Sending message from {0} to main application. Args: {1}");
            public static readonly LogData ExecutionExceeded = new LogData(1004, LogLevel.Warn, "Execution EXCEEDED: {0}");
            /// <summary>
            /// One argument for the intent content, and the next line carries the message source
            /// for received messages.
            /// </summary>
            public static readonly LogData IntentContent = new LogData(1005, LogLevel.Trace, "Intent content: {0}");
            public static readonly LogData MessageRecive = new LogData(1006, LogLevel.Trace, "On message recived, Message source: {0}");
            /// <summary>
            /// These texts mark the stages of getting a database: the start, the download from {0},
            /// the unzip, and then one of the two ending texts for failure or success.
            /// </summary>
            public static readonly LogData StartGetDB = new LogData(1007, LogLevel.Trace, "Start get DB");
            /// <summary>
            /// One argument after "from", the download source.
            /// </summary>
            public static readonly LogData StartDownloadDB = new LogData(1008, LogLevel.Trace, "Start download db from {0}");
            public static readonly LogData EndDownloadDB = new LogData(1009, LogLevel.Trace, "End download DB with sucess");
            public static readonly LogData StartUnzipFile = new LogData(1010, LogLevel.Trace, "Start unzip file");
            public static readonly LogData EndUnzipFile = new LogData(1011, LogLevel.Trace, "End unzip file");
            public static readonly LogData EndGetDBWithoutSucess = new LogData(1012, LogLevel.Trace, "End get DB without sucess");
            public static readonly LogData EndGetDBWithSucess = new LogData(1013, LogLevel.Trace, "End get DB with sucess");
            /// <summary>
            /// Fixed text with no arguments.
            /// </summary>
            public static readonly LogData ClearCache = new LogData(1014, LogLevel.Trace, "Clear cache");
            public static readonly LogData Info = new LogData(1015, LogLevel.Trace, "Info: {0}");

            /// <summary>
            /// One argument, the method name: "Method Sync in progress".
            /// </summary>
            public static readonly LogData MethodInProgress = new LogData(1016, LogLevel.Trace, "Method {0} in progress");
            /// <summary>
            /// Geolocation entries.
            /// </summary>
            public class Geolocator
            {
                /// <summary>
                /// Two arguments, the two coordinate values, separated by a comma: 52.1 and 21.0
                /// give "Current coordinates: 52.1, 21.0".
                /// </summary>
                public static readonly LogData CurrentCoordinates = new LogData(1070, LogLevel.Trace, "Current coordinates: {0}, {1}");
            }
            /// <summary>
            /// Camera entries numbered 1080-1082.
            /// </summary>
            public class TakePhoto
            {
                /// <summary>
                /// One argument each for the prepared photo name and its file location.
                /// </summary>
                public static readonly LogData PhotoFileName = new LogData(1080, LogLevel.Trace, "Prepared name of the photo: {0}");
                public static readonly LogData PhotoFileLocation = new LogData(1081, LogLevel.Trace, "Photo file location: {0}");
                /// <summary>
                /// Warn level with no placeholders.
                /// </summary>
                public static readonly LogData NoCameraAvailable = new LogData(1082, LogLevel.Warn, "No camera available");
            }
            /// <summary>
            /// Barcode scanner entries numbered 1090-1092.
            /// </summary>
            public class BarcodeScaner
            {
                /// <summary>
                /// One argument, the scanned serial number; the failure entry after it has no
                /// argument.
                /// </summary>
                public static readonly LogData ScanBarcodeSucces = new LogData(1090, LogLevel.Trace, "Scanned barcode succes, SN: {0}");
                public static readonly LogData ScanBarcodeFaild = new LogData(1091, LogLevel.Trace, "Scanned barcode faild");

                /// <summary>
                /// One argument, the serial number as entered.
                /// </summary>
                public static readonly LogData ScanBarcodeEnd = new LogData(1092, LogLevel.Trace, "Serial Number input: {0}");

            }
            /// <summary>
            /// Entries of the generic data type form numbered 1050-1062. The three Error texts
            /// first have no placeholders.
            /// </summary>
            public class GenericDataTypeDefultForm
            {
                public static readonly LogData ReferenceValueCanNotBeNull = new LogData(1050, LogLevel.Error, "Reference value can not be null");
                public static readonly LogData ReferenceValueCMustImplementIOpObject = new LogData(1051, LogLevel.Error, "Reference value must implement IOpObject");
                public static readonly LogData DataTypeGroupAndDefaultDataTypeError = new LogData(1052, LogLevel.Error, "Data type group name and default data type were not given");
                public static readonly LogData DefaultDataType = new LogData(1053, LogLevel.Trace, "Default data type: {0}");
                public static readonly LogData FindDataTypeInGroup = new LogData(1054, LogLevel.Trace, "Find data type in group: {0}");
                /// <summary>
                /// Three arguments: group, reference type, then the value after "="; "G", "Meter"
                /// and 15 give "Find data type in group G and reference type Meter = 15".
                /// </summary>
                public static readonly LogData FindDataTypeInGroupAndReference = new LogData(1055, LogLevel.Trace, "Find data type in group {0} and reference type {1} = {2}");
                public static readonly LogData FoundDataType = new LogData(1056, LogLevel.Trace, "Found data type: {0}");
                public static readonly LogData FoundDataFormatGroupDetails = new LogData(1057, LogLevel.Trace, "Found data format group details: {0}");
                /// <summary>
                /// Two arguments: the element name in quotes, then the type it is added as: "Add
                /// new element 'Volume' as Double".
                /// </summary>
                public static readonly LogData AddNewElement = new LogData(1058, LogLevel.Trace, "Add new element '{0}' as {1}");
                public static readonly LogData FoundRequiredDataType = new LogData(1059, LogLevel.Trace, "Found required data type: {0}");
                /// <summary>
                /// Warn level with one argument, the name of the required value.
                /// </summary>
                public static readonly LogData ValueIsEmpty = new LogData(1060, LogLevel.Warn, "Required value {0} is null or empty");
                /// <summary>
                /// Two arguments: the value, then the validation error text.
                /// </summary>
                public static readonly LogData WrongValue = new LogData(1061, LogLevel.Warn, "Error during validate value {0}: {1}");
                public static readonly LogData AddToGrid = new LogData(1062, LogLevel.Trace, "Add to grid data type: {0}");


                /// <summary>
                /// Four arguments at Info: data type, value, ID_DATA and INDEX_NBR; the last two go
                /// inside the parentheses, as in "(ID_DATA=15;INDEX_NBR=0;)".
                /// </summary>
                public static readonly LogData ForDataTypeEnterValue = new LogData(1062, LogLevel.Info, "For data type {0} enter value {1} (ID_DATA={2};INDEX_NBR={3};)");

            }
            /// <summary>
            /// Entries of the single data type form, numbered 1070-1076.
            /// </summary>
            public class SingleDataTypeDefultForm
            {
                public static readonly LogData EnterFunction = new LogData(1070, LogLevel.Trace, "Enter method. ");
                public static readonly LogData FoundDataFormatGroupDetails = new LogData(1071, LogLevel.Trace, "Found data format group details: {0}");
                /// <summary>
                /// One argument holding the values found in the intent.
                /// </summary>
                public static readonly LogData AddValueInIntent = new LogData(1072, LogLevel.Trace, "Values in intent: {0}");
                public static readonly LogData WrongValue = new LogData(1073, LogLevel.Warn, "Error during validate value {0}: {1}");
                /// <summary>
                /// Warn level with one argument, the OpData value; the text ends with a trailing
                /// space.
                /// </summary>
                public static readonly LogData OpDataTypeFromProvider = new LogData(1074, LogLevel.Warn, "OpData value = {0} ");
                public static readonly LogData ValueIsEmpty = new LogData(1075, LogLevel.Warn, "Required value {0} is null or empty");
                /// <summary>
                /// Error level with no placeholders.
                /// </summary>
                public static readonly LogData DataTypeNotExist = new LogData(1076, LogLevel.Error, "DataType not exsit");
            }
        }

        /// <summary>
        /// Form entries, with top-level texts for location equipment and depository work and nested
        /// groups per form.
        /// </summary>
        public class Forms
        {
            /// <summary>
            /// LOGID: 1150-1169. Entries of the business components (views, location equipment,
            /// task equipment).
            /// </summary>
            public static readonly LogData Exception = new LogData(1150, LogLevel.Error, "Exception: {0}");
            /// <summary>
            /// The argument is the comma-separated names of the ACTIVE_*_VIEW data types.
            /// </summary>
            public static readonly LogData ActiveViewToGet = new LogData(1151, LogLevel.Trace, "Active views to get: {0}");
            /// <summary>
            /// One free-form argument each for entering and leaving location equipment code; an
            /// empty value leaves the text ending in ". ".
            /// </summary>
            public static readonly LogData LocationEquipmentEnterFunction = new LogData(1152, LogLevel.Trace, "Enter location equipment method. {0}");
            public static readonly LogData LocationEquipmentExitFunction = new LogData(1153, LogLevel.Trace, "Exit location equipment method. {0}");
            /// <summary>
            /// Four counts: new devices, devices to remove, meters to add, meters to remove.
            /// </summary>
            public static readonly LogData LocationEquipmentChanges = new LogData(1154, LogLevel.Trace, "Location equipment changes. New devices: {0}, devices to remove: {1}, meters to add: {2}, meters to remove: {3}");
            /// <summary>
            /// One argument describing the changes to proceed.
            /// </summary>
            public static readonly LogData LocationEquipmentToProceed = new LogData(1155, LogLevel.Trace, "Location equipment changes to proceed: {0}");
            /// <summary>
            /// Seven arguments: IdLocationEquipment, SerialNbr, IdMeter, IdLocation, StartTime,
            /// EndTime and the place in the code that logs it.
            /// </summary>
            public static readonly LogData LocationEquipmentToAdd = new LogData(1156, LogLevel.Trace, "Location equipment to add: ID_LOCATION_EQUIPMENT={0}; SERIAL_NBR={1}; ID_METER={2}; ID_LOCATION={3}; START_TIME={4}; END_TIME={5} [{6}]");
            /// <summary>
            /// Same arguments as LocationEquipmentToAdd.
            /// </summary>
            public static readonly LogData LocationEquipmentToClose = new LogData(1157, LogLevel.Trace, "Location equipment to close: ID_LOCATION_EQUIPMENT={0}; SERIAL_NBR={1}; ID_METER={2}; ID_LOCATION={3}; START_TIME={4}; END_TIME={5} [{6}]");
            /// <summary>
            /// Two arguments: the depository (location) name and its id.
            /// </summary>
            public static readonly LogData DepositoryToRelocateDevice = new LogData(1158, LogLevel.Trace, "Depository to relocate device: {0}; ID_LOCATION={1}");
            /// <summary>
            /// The first argument tells whether, or with which serial number, the device is under a
            /// meter; the optional second whether that meter is still at the location.
            /// </summary>
            public static readonly LogData DeviceAssociatedWithMeter = new LogData(1159, LogLevel.Trace, "Device associated with meter: {0} {1}");
            /// <summary>
            /// Two arguments: the name of the value and the value.
            /// </summary>
            public static readonly LogData ParameterValues = new LogData(1160, LogLevel.Trace, "{0}: {1}");
            /// <summary>
            /// One argument, the device skipped for lacking a meter.
            /// </summary>
            public static readonly LogData SkipAddDeviceWithoutMeter = new LogData(1161, LogLevel.Trace, "Skip adding a device without meter: {0}");
            /// <summary>
            /// This and the next line are fixed texts for the two ways a meter is added: with a new
            /// device, or with an old device or none.
            /// </summary>
            public static readonly LogData AddMeterWithNewDevice = new LogData(1162, LogLevel.Trace, "Add meter with a new device");
            public static readonly LogData AddMeterWithOldDeviceOrWithoutDevice = new LogData(1163, LogLevel.Trace, "Add meter with an old device or without device");
            /// <summary>
            /// Six arguments: ID_LOCATION_EQUIPMENT, ID_LOCATION, ID_METER, SERIAL_NBR, START_TIME,
            /// END_TIME.
            /// </summary>
            public static readonly LogData LocationEquipment = new LogData(1164, LogLevel.Trace, "Location equipment: ID_LOCATION_EQUIPMENT={0}; ID_LOCATION={1}; ID_METER={2}; SERIAL_NBR={3}; START_TIME={4}; END_TIME={5}");
            /// <summary>
            /// The fields of a depository element, in the order the task component writes them.
            /// </summary>
            public static readonly LogData DepositoryElement = new LogData(1165, LogLevel.Trace, "Depository element: ID_DEPOSITORY_ELEMENT={0}; ID_LOCATION={1}; ID_TASK={2}; ID_PACKAGE={3}; ID_ARTICLE={4}; ID_DEVICE_TYPE_CLASS={5}; ID_DEVICE_STATE_TYPE={6}; SERIAL_NBR={7}; START_DATE={8}; END_DATE={9}; REMOVED={10}; ORDERED={11}; ACCEPTED={12}; {13}; EXTERNAL_SN={14}; ID_REFERENCE={15}");

            /// <summary>
            /// Login form entries numbered 1100-1116. LoginError is at Error, while the other
            /// entries shown with a level here are at Trace or Warn.
            /// </summary>
            public class Login
            {
                public static readonly LogData EnterFunction = new LogData(1100, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(1101, LogLevel.Trace, "Exit method.");
                public static readonly LogData IntentContent = new LogData(1102, LogLevel.Trace, "Intent content: {0}");
                /// <summary>
                /// Fatal level with only the exception as its argument.
                /// </summary>
                public static readonly LogData Exception = new LogData(1103, LogLevel.Fatal, "Exception: {0}");
                /// <summary>
                /// Only the login is printed, and the password has no slot in the text; an empty
                /// login shows as "login = " with nothing after it.
                /// </summary>
                public static readonly LogData EmptyLoginOrPassword = new LogData(1104, LogLevel.Trace, "Empty login and/or password: login = {0}");
                /// <summary>
                /// One argument, the connection type at the time of the failure.
                /// </summary>
                public static readonly LogData CannotConnnectoToTheInternet = new LogData(1105, LogLevel.Trace, "Cannot connect to the Internet. Connection type: {0}");
                public static readonly LogData LoginSuccess = new LogData(1106, LogLevel.Trace, "Login finished successfully. Logged operator: {0}");
                /// <summary>
                /// Two arguments, login then error message; there is no space after "ErrorMsg:", so
                /// "op1" and "timeout" give "Login failed. Login: op1. ErrorMsg:timeout".
                /// </summary>
                public static readonly LogData LoginError = new LogData(1107, LogLevel.Error, "Login failed. Login: {0}. ErrorMsg:{1}");
                /// <summary>
                /// Two arguments: the count, then the list; 2 and "a, b" give "Found 2 server(s):
                /// a, b", so a list must be joined into one text by the caller.
                /// </summary>
                public static readonly LogData GetTargetDBCollector = new LogData(1108, LogLevel.Trace, "Get target DBCollector URL. Found {0} server(s): {1}");
                /// <summary>
                /// Two arguments: the server name, then the DBCollector URL.
                /// </summary>
                public static readonly LogData SelectedDBCollector = new LogData(1109, LogLevel.Trace, "Selected LORROTEC SERVER: {0} DBCollectorURl: {1}");

                /// <summary>
                /// LogID: 1110
                /// </summary>
                public static readonly LogData ResetPassword = new LogData(1110, LogLevel.Trace, "Reset password for operator: {0}");

                /// <summary>
                /// Fixed text with no arguments.
                /// </summary>
                public static readonly LogData MainHasBeenSent = new LogData(1111, LogLevel.Trace, "Mail has been sent");
                /// <summary>
                /// LogID: 1112
                /// </summary>
                public static readonly LogData ExecutionExceeded = new LogData(1112, LogLevel.Warn, "Execution EXCEEDED: {0}");

                /// <summary>
                /// LOGID: 1113
                /// </summary>
                public static readonly LogData EmptyContactString = new LogData(1113, LogLevel.Warn, "Empty contact string!");

                /// <summary>
                /// LOGID: 1114
                /// </summary>
                public static readonly LogData RegisterParams = new LogData(1114, LogLevel.Trace, "Contact string: {0}; Register params: {1}");

                /// <summary>
                /// LogID: 1115
                /// </summary>
                public static readonly LogData OperatorCreated = new LogData(1115, LogLevel.Trace, "Operator created successfully");

                /// <summary>
                /// LogID: 1116
                /// </summary>
                public static readonly LogData OperatorCreatingFailed = new LogData(1116, LogLevel.Trace, "Creating operator failed");
            }
            /// <summary>
            /// Installation form.
            /// </summary>
            public class Installation
            {
                /// <summary>
                /// Installation entries numbered 1200-1249 at this level, plus nested groups for
                /// IoT detection and saving on the server.
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(1200, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(1201, LogLevel.Trace, "Exit method.");
                /// <summary>
                /// Fatal level with only the exception as its argument.
                /// </summary>
                public static readonly LogData Exception = new LogData(1202, LogLevel.Fatal, "Exception: {0}");
                public static readonly LogData NoInternetConnection = new LogData(1203, LogLevel.Error, "Cannot connect to the Internet");
                public static readonly LogData IntentContent = new LogData(1204, LogLevel.Trace, "Intent content: {0}");
                public static readonly LogData Info = new LogData(1205, LogLevel.Trace, "Info: {0}");
                public static readonly LogData SelectedItem = new LogData(1206, LogLevel.Trace, "Selected item: {0}");
                /// <summary>
                /// Four arguments in order: data type, task, index, value; 7, 100, 0 and "12.5"
                /// give "Task data to save ID_DATA_TYPE: 7, ID_TASK: 100, INDEX_NBR:0, VALUE:
                /// 12.5".
                /// </summary>
                public static readonly LogData OpTaskDataToSave = new LogData(1207, LogLevel.Trace, "Task data to save ID_DATA_TYPE: {0}, ID_TASK: {1}, INDEX_NBR:{2}, VALUE: {3}");
                /// <summary>
                /// Five arguments: location, serial number, meter, and the OPEN and CLOSE values,
                /// in that order.
                /// </summary>
                public static readonly LogData LocationEquipmentToSave = new LogData(1208, LogLevel.Trace, "Location equipment to save ID_LOCATION:{0}, SERIAL_NBR:{1}, ID_METER:{2}, OPEN:{3}, CLOSE:{4}");
                /// <summary>
                /// Fixed text with no arguments, and CheckInstallationStatus after it is fixed too;
                /// InstallationStatus then takes one argument, the installation type.
                /// </summary>
                public static readonly LogData BegineInstllationProces = new LogData(1209, LogLevel.Trace, "Start Installation process");

                public static readonly LogData CheckInstallationStatus = new LogData(1210, LogLevel.Trace, "Check installation process");
                public static readonly LogData InstallationStatus = new LogData(1211, LogLevel.Trace, "Installation type: {0}");
                /// <summary>
                /// These texts cover the GPS step: the check, whether a location exists, the
                /// latitude and longitude pair, and adding the coordinate to the queue.
                /// </summary>
                public static readonly LogData InstallationCheckGPS = new LogData(1212, LogLevel.Trace, "Check location gps");
                public static readonly LogData GPSLocationExist = new LogData(1213, LogLevel.Trace, "GPS Location exist: {0}");
                /// <summary>
                /// Two arguments, latitude first, then longitude.
                /// </summary>
                public static readonly LogData GPSCordinate = new LogData(1214, LogLevel.Trace, "GPS Latitude:{0} Longitude:{1}");
                public static readonly LogData GPSAddCorrdinateToQueue = new LogData(1215, LogLevel.Trace, "Add corrdinate to queue");
                /// <summary>
                /// These texts cover the task step: checking for a task, creating one, saving it
                /// locally, queueing it and the success message.
                /// </summary>
                public static readonly LogData CheckTaskExist = new LogData(1216, LogLevel.Trace, "Check Task exist");
                public static readonly LogData CreateNewTask = new LogData(1217, LogLevel.Trace, "Creat new task");
                public static readonly LogData SaveNewTaskLocal = new LogData(1218, LogLevel.Trace, "Save new task local");
                public static readonly LogData AddNewTaskToQueue = new LogData(1219, LogLevel.Trace, "Add new task to queue");
                public static readonly LogData SaveNewTaskSucces = new LogData(1220, LogLevel.Trace, "Save new task succes");
                /// <summary>
                /// Two arguments, the task id and then the location id.
                /// </summary>
                public static readonly LogData TaskExist = new LogData(1221, LogLevel.Trace, "Taks exist, ID_TASK:{0}, ID_LOCATION:{1}");
                /// <summary>
                /// Two arguments, the task id and then the new status; the next three texts are
                /// fixed ones about the queue, the local database and the end of the change.
                /// </summary>
                public static readonly LogData ChangeTaskStatus = new LogData(1222, LogLevel.Trace, "Change task status, ID_TASK:{0}, TASK_STATUS:{1}");
                public static readonly LogData ChangeTaskStatusAddToQueue = new LogData(1223, LogLevel.Trace, "Change task status add to queue");
                public static readonly LogData ChangeTaskStatusSaveLocal = new LogData(1224, LogLevel.Trace, "Change task status save to local db");
                public static readonly LogData ChangeTaskStatusEnd = new LogData(1225, LogLevel.Trace, "Change task status end with sucess");
                /// <summary>
                /// One flag, then TankInfo takes the tank serial number as its only argument.
                /// </summary>
                public static readonly LogData CheckIsNewTank = new LogData(1226, LogLevel.Trace, "Is new tank: {0}");
                public static readonly LogData TankInfo = new LogData(1227, LogLevel.Trace, "Tank SN: {0}");
                /// <summary>
                /// This and the next line share one text, so their wording does not tell a start
                /// line from an end line.
                /// </summary>
                public static readonly LogData TankDataStart = new LogData(1228, LogLevel.Trace, "Start tank data to save");
                public static readonly LogData TankDataEnd = new LogData(1228, LogLevel.Trace, "Start tank data to save");
                /// <summary>
                /// These texts cover saving location equipment. SaveLocationEquipmentToQueue and
                /// SaveLocationEquipmentToLocal share one text, so only their numbers 1230 and 1231
                /// set them apart.
                /// </summary>
                public static readonly LogData SaveLocationEquipment = new LogData(1229, LogLevel.Trace, "Save location equipment");
                public static readonly LogData SaveLocationEquipmentToQueue = new LogData(1230, LogLevel.Trace, "Save location equipment add  to queue");
                public static readonly LogData SaveLocationEquipmentToLocal = new LogData(1231, LogLevel.Trace, "Save location equipment add  to queue");
                public static readonly LogData EndSaveLocationEquipment = new LogData(1232, LogLevel.Trace, "Save location equipment end");
                /// <summary>
                /// This and SaveTaskDataLatchEnd share one text, so only the numbers 1233 and 1234
                /// set them apart in a log.
                /// </summary>
                public static readonly LogData SaveTaskDataLatchStart = new LogData(1233, LogLevel.Trace, "Save task data latch start");
                public static readonly LogData SaveTaskDataLatchEnd = new LogData(1234, LogLevel.Trace, "Save task data latch start");
                public static readonly LogData SaveTaskDataLatchAddToQueue = new LogData(1235, LogLevel.Trace, "Save task data latch add to queue");
                /// <summary>
                /// Fixed texts for queueing a task attachment and for its success.
                /// </summary>
                public static readonly LogData AddTaskAttachmentToQueue = new LogData(1236, LogLevel.Trace, "Add task attachment to queue");
                public static readonly LogData AddTaskAttachmentToQueueSucess = new LogData(1237, LogLevel.Trace, "Add task attachment to queue end with sucess");
                /// <summary>
                /// Fixed text with no arguments.
                /// </summary>
                public static readonly LogData EndInstallationProcessWithSuccess = new LogData(1238, LogLevel.Trace, "End installation process with sucess");
                /// <summary>
                /// Two arguments: the location id inside the parentheses, then the new state.
                /// </summary>
                public static readonly LogData ChangeLocationStateTo = new LogData(1239, LogLevel.Trace, "Change location(ID_LOCATION: {0}) statuts to: {1})");
                /// <summary>
                /// Log 1240
                /// </summary>
                public static readonly LogData CheckTaskHaveMaping = new LogData(1240, LogLevel.Trace, "Check task have maping");

                /// <summary>
                /// LogID: 1241
                /// </summary>
                public static readonly LogData TaskHaveMaping = new LogData(1241, LogLevel.Trace, "Task have maping ID_SOURCE: {0}, ID_TASK: {1}");

                /// <summary>
                /// LogID: 1242
                /// </summary>
                public static readonly LogData TaskExistLocal = new LogData(1242, LogLevel.Trace, "Task exist local only");

                /// <summary>
                /// LogID: 1243
                /// </summary>
                public static readonly LogData SaveReadoutsToDataArch = new LogData(1243, LogLevel.Trace, "Save readouts to data arch...");

                /// <summary>
                /// LogID: 1244
                /// </summary>
                public static readonly LogData SaveReadoutsToDataArchCount = new LogData(1244, LogLevel.Trace, "Save readouts to data arch {0} elements");

                /// <summary>
                /// LogID: 1245
                /// </summary>
                public static readonly LogData TaskIsNull = new LogData(1245, LogLevel.Error, "Task is null");

                /// <summary>
                /// LogID: 1246
                /// </summary>
                public static readonly LogData AddToSaveToDataArch = new LogData(1246, LogLevel.Trace, "Add data arch to save: (ID_DATA_TYPE={0}; INDEX_NBR={1}; VALUE={2})");

                /// <summary>
                /// LogID: 1247
                /// </summary>
                public static readonly LogData AnalizeDataForProtocol = new LogData(1247, LogLevel.Trace, "Analize data for protocol {0}...");

                /// <summary>
                /// LogID: 1248
                /// </summary>
                public static readonly LogData RemarksOrTaskIsNullOrEmpty = new LogData(1248, LogLevel.Warn, "Task or remarks is null or empty: Is task null: {0}, task datalist count: {1}, Remarks count: {2} ");

                /// <summary>
                /// LogID: 1249
                /// </summary>
                public static readonly LogData DescrIsNullOrEmpty = new LogData(1249, LogLevel.Warn, "Description is null or empty");

                /// <summary>
                /// IoT detection entries, numbered 1250-1259, covering the download of device data,
                /// sorting, the protocol check, signal counts and detected errors.
                /// </summary>
                public class DetectionIoT
                {
                    /// <summary>
                    /// LogID: 1250
                    /// </summary>
                    public static readonly LogData StartDownloadDataForDevices = new LogData(1250, LogLevel.Trace, "Start download data for devices sn: {0}.");

                    /// <summary>
                    /// LogID: 1251
                    /// </summary>
                    public static readonly LogData EndDownloadData = new LogData(1251, LogLevel.Trace, "End download data.");

                    /// <summary>
                    /// LogID: 1252
                    /// </summary>
                    public static readonly LogData DownloadDataCount = new LogData(1252, LogLevel.Trace, "Download data count {0}.");

                    /// <summary>
                    /// LogID: 1253
                    /// </summary>
                    public static readonly LogData ConnectionType = new LogData(1253, LogLevel.Trace, "Connection type: {0}");

                    /// <summary>
                    /// LogID: 1254
                    /// </summary>
                    public static readonly LogData StartSortByData = new LogData(1254, LogLevel.Trace, "Creat dictionary with Measure");

                    /// <summary>
                    /// LogID: 1255
                    /// </summary>
                    public static readonly LogData DictionaryCount = new LogData(1255, LogLevel.Trace, "Sorted pack count {0}");

                    /// <summary>
                    /// LogID: 1256
                    /// </summary>
                    public static readonly LogData CheckProtocolType = new LogData(1256, LogLevel.Trace, "Check protocol type");

                    /// <summary>
                    /// LogID: 1257
                    /// </summary>
                    public static readonly LogData SortBySignal = new LogData(1257, LogLevel.Trace, "Sort list by Signal LVL");

                    /// <summary>
                    /// LogID: 1258
                    /// </summary>
                    public static readonly LogData IoTSignalCount = new LogData(1258, LogLevel.Trace, "Find IoT signal count {0}");

                    /// <summary>
                    /// LogID: 1259
                    /// </summary>
                    public static readonly LogData DetectInstallationError = new LogData(1259, LogLevel.Warn, "Detect installation error");

                    /// <summary>
                    /// Two arguments, old then new dial value: 10 and 12 give "Detect dial error
                    /// (Old dial value: 10; New dial value: 12)".
                    /// </summary>
                    public static readonly LogData DetectDialError = new LogData(1259, LogLevel.Warn, "Detect dial error (Old dial value: {0}; New dial value: {1})");
                }

                /// <summary>
                /// Log range from <see cref="EventID.Forms.Installation.SaveOnServer.NoDataToSend"/> to <see cref="EventID.Forms.Installation.SaveOnServer.SaveToQueue"/>
                /// </summary>
                public class SaveOnServer
                {
                    /// <summary>
                    /// LogID: 1260
                    /// </summary>
                    public static readonly LogData NoDataToSend = new LogData(1260, LogLevel.Warn, "There are no items to send");

                    /// <summary>
                    /// LogID: 1261
                    /// </summary>
                    public static readonly LogData DataToSendCount = new LogData(1261, LogLevel.Trace, "There are {0} items to send");

                    /// <summary>
                    ///  LogID: 1262
                    /// </summary>
                    public static readonly LogData AttemptToSend = new LogData(1262, LogLevel.Trace, "{0} attempt to send an item (Type: {1}; Item:{2})");

                    /// <summary>
                    /// LogID: 1263
                    /// </summary>
                    public static readonly LogData SendSuccess = new LogData(1263, LogLevel.Trace, @"Sendind endede with success");

                    /// <summary>
                    /// LogID: 1264
                    /// </summary>
                    public static readonly LogData SendError = new LogData(1264, LogLevel.Error, @"Sendind endede with an error");

                    /// <summary>
                    /// LogID: 1265
                    /// </summary>
                    public static readonly LogData SaveToQueue = new LogData(1265, LogLevel.Warn, @"Save an item to service queue (Type: {0}; Item:{1})");
                }
            }
            /// <summary>
            /// Dashboard entries numbered 1300-1310.
            /// </summary>
            public class Dashboard
            {
                public static readonly LogData EnterFunction = new LogData(1300, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(1301, LogLevel.Trace, "Exit method.");
                /// <summary>
                /// Fatal level with only the exception as its argument.
                /// </summary>
                public static readonly LogData Exception = new LogData(1302, LogLevel.Fatal, "Exception: {0}");
                public static readonly LogData NoInternetConnection = new LogData(1303, LogLevel.Error, "Cannot connect to the Internet");
                public static readonly LogData IntentContent = new LogData(1304, LogLevel.Trace, "Intent content: {0}");
                public static readonly LogData Info = new LogData(1305, LogLevel.Trace, "Info: {0}");
                /// <summary>
                /// One argument describing the dashboard controls.
                /// </summary>
                public static readonly LogData DashboardControls = new LogData(1306, LogLevel.Trace, "Dashboard controls: {0}");
                /// <summary>
                /// Two arguments: the tile, then its reference value; "Tasks" and 5 give "Selected
                /// tile: Tasks. ReferenceValue: 5".
                /// </summary>
                public static readonly LogData TileClick = new LogData(1307, LogLevel.Trace, "Selected tile: {0}. ReferenceValue: {1}");
                /// <summary>
                /// One argument, which must itself tell which execution ran too long.
                /// </summary>
                public static readonly LogData ExecutionExceeded = new LogData(1308, LogLevel.Warn, "Execution EXCEEDED: {0}");

                /// <summary>
                /// This and SkipSelectTank are fixed texts with no arguments, one for each skipped
                /// selection.
                /// </summary>
                public static readonly LogData SkipSelectLocation = new LogData(1309, LogLevel.Trace, "Skip select location...");

                public static readonly LogData SkipSelectTank = new LogData(1310, LogLevel.Trace, "Skip select tank...");
            }
            /// <summary>
            /// Location form entries, split into the list, details and select-location views.
            /// </summary>
            public class Location
            {
                /// <summary>
                /// Location list entries numbered 1400-1411.
                /// </summary>
                public class LocationList
                {
                    public static readonly LogData EnterFunction = new LogData(1400, LogLevel.Trace, "Enter method.");
                    public static readonly LogData ExitFunction = new LogData(1401, LogLevel.Trace, "Exit method {0}.");
                    public static readonly LogData Exception = new LogData(1402, LogLevel.Error, "Exception in {0}: {0}");
                    /// <summary>
                    /// One argument for the column list, printed after "in:".
                    /// </summary>
                    public static readonly LogData ColumnList = new LogData(1403, LogLevel.Trace, "Column list in: {0}");
                    /// <summary>
                    /// One count; 0 prints "Location list count: 0".
                    /// </summary>
                    public static readonly LogData LocationListCount = new LogData(1404, LogLevel.Trace, "Location list count: {0}");
                    /// <summary>
                    /// Three arguments: map type, pin count, and whether the user position is
                    /// shown.
                    /// </summary>
                    public static readonly LogData SetMapParameters = new LogData(1405, LogLevel.Trace, "Setting map parameters. Map type: {0}, Pin list count: {1}, Show user position: {2}");
                    /// <summary>
                    /// One argument naming the new task.
                    /// </summary>
                    public static readonly LogData StartNewTask = new LogData(1406, LogLevel.Trace, "Start new task: {0}");
                    public static readonly LogData NoInternetConnection = new LogData(1407, LogLevel.Error, "Cannot connect to the Internet");
                    public static readonly LogData Values = new LogData(1408, LogLevel.Trace, "Values: {0}");
                    public static readonly LogData Info = new LogData(1409, LogLevel.Trace, "Info: {0}");
                    /// <summary>
                    /// One argument describing the filter in use.
                    /// </summary>
                    public static readonly LogData Filter = new LogData(1410, LogLevel.Trace, "Filter: {0}");
                    /// <summary>
                    /// Seconds are given by the caller; 2 prints "Total time: 2 s".
                    /// </summary>
                    public static readonly LogData TotalTime = new LogData(1411, LogLevel.Trace, "Total time: {0} s");
                }
                /// <summary>
                /// Location details entries. They have the same field names and texts as
                /// LocationList, so code can move between the two by changing only the class name.
                /// </summary>
                public class LocationDetails
                {
                    public static readonly LogData EnterFunction = new LogData(1400, LogLevel.Trace, "Enter method.");
                    public static readonly LogData ExitFunction = new LogData(1401, LogLevel.Trace, "Exit method {0}.");
                    public static readonly LogData Exception = new LogData(1402, LogLevel.Error, "Exception in {0}: {0}");
                    public static readonly LogData ColumnList = new LogData(1403, LogLevel.Trace, "Column list in: {0}");
                    public static readonly LogData LocationListCount = new LogData(1404, LogLevel.Trace, "Location list count: {0}");
                    public static readonly LogData SetMapParameters = new LogData(1405, LogLevel.Trace, "Setting map parameters. Map type: {0}, Pin list count: {1}, Show user position: {2}");
                    public static readonly LogData StartNewTask = new LogData(1406, LogLevel.Trace, "Start new task: {0}");
                    public static readonly LogData NoInternetConnection = new LogData(1407, LogLevel.Error, "Cannot connect to the Internet");
                    public static readonly LogData Values = new LogData(1408, LogLevel.Trace, "Values: {0}");
                    public static readonly LogData Info = new LogData(1409, LogLevel.Trace, "Info: {0}");
                    public static readonly LogData Filter = new LogData(1410, LogLevel.Trace, "Filter: {0}");
                    public static readonly LogData TotalTime = new LogData(1411, LogLevel.Trace, "Total time: {0} s");
                }

                /// <summary>
                /// Select-location entries, covering distance, task and location matching,
                /// permissions and checks of the position.
                /// </summary>
                public class SelectLocation
                {
                    public static readonly LogData EnterFunction = new LogData(1400, LogLevel.Trace, "Enter method.");
                    public static readonly LogData ExitFunction = new LogData(1401, LogLevel.Trace, "Exit method.");
                    /// <summary>
                    /// Fatal level with only the exception as its argument.
                    /// </summary>
                    public static readonly LogData Exception = new LogData(1402, LogLevel.Fatal, "Exception: {0}");
                    /// <summary>
                    /// Three arguments: the two coordinates of the target, then the distance; 52.1,
                    /// 21.0 and 340 give "Calculated distance from out location to 52.1, 21.0:
                    /// 340".
                    /// </summary>
                    public static readonly LogData CalculatedDistance = new LogData(1404, LogLevel.Trace, "Calculated distance from out location to {0}, {1}: {2}");
                    /// <summary>
                    /// One argument each for the location that gets a new task, the selected
                    /// location and the matching task.
                    /// </summary>
                    public static readonly LogData AssignNewTask = new LogData(1405, LogLevel.Trace, "Assign new task to location {0}");
                    public static readonly LogData SelectedLocation = new LogData(1406, LogLevel.Trace, "Selected location: {0}");
                    public static readonly LogData MatchingTask = new LogData(1407, LogLevel.Trace, "Matching task: {0}");
                    /// <summary>
                    /// Warn level with no placeholders.
                    /// </summary>
                    public static readonly LogData NotSelectedTask = new LogData(1408, LogLevel.Warn, "Task was not selected!");
                    /// <summary>
                    /// One argument, the search radius.
                    /// </summary>
                    public static readonly LogData FindLocationInRadius = new LogData(1410, LogLevel.Trace, "Find location in radius: {0}");
                    /// <summary>
                    /// Two arguments: the count first, then the radius; 3 and 500 give "Found 3
                    /// matching location in radius 500".
                    /// </summary>
                    public static readonly LogData FoundMatchingLocation = new LogData(1411, LogLevel.Trace, "Found {0} matching location in radius {1}");
                    /// <summary>
                    /// LOGID: 1411
                    /// </summary>
                    public static readonly LogData GetTask = new LogData(1411, LogLevel.Trace, "Found {0} task in db");
                    /// <summary>
                    /// One count, the number of locations found in the database.
                    /// </summary>
                    public static readonly LogData GetLocation = new LogData(1411, LogLevel.Trace, "Found {0} location in db");
                    /// <summary>
                    /// LOGID: 1412
                    /// </summary>
                    public static readonly LogData WebViewLoaded = new LogData(1412, LogLevel.Trace, "Web view content loaded");
                    /// <summary>
                    /// LOGID: 1413
                    /// </summary>
                    public static readonly LogData RadiusChange = new LogData(1413, LogLevel.Trace, "Radius change from {0} to {1}");
                    /// <summary>
                    /// Error level with no placeholders; the permission name TASK_ADD is part of
                    /// the fixed text.
                    /// </summary>
                    public static readonly LogData NoPermissionTaskAdd = new LogData(1414, LogLevel.Error, "No permission: TASK_ADD!");
                    /// <summary>
                    /// One argument each for the task statuses allowed for viewing and for editing.
                    /// </summary>
                    public static readonly LogData AllowedTaskStatusToView = new LogData(1415, LogLevel.Trace, "Allowed task status to view: {0}");
                    public static readonly LogData AllowedTaskStatusToEdit = new LogData(1416, LogLevel.Trace, "Allowed task status to edit: {0}");
                    /// <summary>
                    /// Error level with no placeholders; the permission name
                    /// ALLOWED_TASK_STATUS_EDIT is part of the fixed text.
                    /// </summary>
                    public static readonly LogData NoPermissionToEditTask = new LogData(1417, LogLevel.Error, "No permission: ALLOWED_TASK_STATUS_EDIT!");
                    /// <summary>
                    /// Fixed text with no arguments.
                    /// </summary>
                    public static readonly LogData RunThreadPrepareData = new LogData(1418, LogLevel.Trace, "Start thread to get data from DB");

                    /// <summary>
                    /// Error level with one argument describing the mocked location; the next entry
                    /// is a Warn with no arguments.
                    /// </summary>
                    public static readonly LogData DetectedMockLocation = new LogData(1419, LogLevel.Error, "Detected mock location: {0}");
                    public static readonly LogData DetectedDoubleLocation = new LogData(1420, LogLevel.Warn, "Detected same location");
                }
            }
            /// <summary>
            /// Meter form entries.
            /// </summary>
            public class Meter
            {
                /// <summary>
                /// Entries of the next-meter configuration step, numbered 1400-1403.
                /// </summary>
                public class ConfigureNextMeter
                {
                    public static readonly LogData IntentContent = new LogData(1400, LogLevel.Trace, "Enter method.");
                    public static readonly LogData EnterFunction = new LogData(1401, LogLevel.Trace, "Enter method.");
                    public static readonly LogData ExitFunction = new LogData(1402, LogLevel.Trace, "Exit method {0}.");
                    public static readonly LogData Exception = new LogData(1403, LogLevel.Error, "Exception in {0}: {0}");
                }
            }
            /// <summary>
            /// LOGID: 1601-1700
            /// </summary>
            public class TaskDataLatch
            {
                /// <summary>
                /// LOGID: 1601
                /// </summary>
                public static readonly LogData TaskDataLatchSave = new LogData(1601, LogLevel.Trace, "Creat task data latch ID_TASK{0} TYPE{1} Paramterts{2}");
            }

            /// <summary>
            /// Background service entries numbered 1700-1728, plus action command entries in the
            /// 1780s and 1790s.
            /// </summary>
            public class ServiceEVA
            {
                /// <summary>
                /// LOGID: 1700
                /// </summary>
                public static readonly LogData Exception = new LogData(1700, LogLevel.Error, "Exception: {0}");

                /// <summary>
                /// LogID: 1701
                /// </summary>
                public static readonly LogData RunMethod = new LogData(1701, LogLevel.Trace, "Start method {0}");

                /// <summary>
                /// LogID: 1702
                /// </summary>
                public static readonly LogData Paramaters = new LogData(1702, LogLevel.Trace, "Parametrs{0}");

                /// <summary>
                /// LOGID: 1703
                /// </summary>
                public static readonly LogData EndWithSucces = new LogData(1703, LogLevel.Trace, "End with sucess");

                /// <summary>
                /// LOGID: 1704
                /// </summary>
                public static readonly LogData EndWithoutSucces = new LogData(1704, LogLevel.Trace, "End without sucess");

                /// <summary>
                /// LOGID: 1705
                /// </summary>
                public static readonly LogData CheckDataBaseExist = new LogData(1705, LogLevel.Trace, "Check old database exist");

                /// <summary>
                /// LOGID: 1706
                /// </summary>
                public static readonly LogData DataBaseExist = new LogData(1706, LogLevel.Trace, "Database exist: {0}");

                /// <summary>
                /// LOGID: 1707
                /// </summary>
                public static readonly LogData OpenConnectionWithOldDB = new LogData(1707, LogLevel.Trace, "Open connection with old DB");

                /// <summary>
                /// LOGID: 1708
                /// </summary>
                public static readonly LogData OpenConnectionWithOldDBSucess = new LogData(1708, LogLevel.Trace, "Open connection with old DB sucess");

                /// <summary>
                /// LOGID: 1709
                /// </summary>
                public static readonly LogData GetOldQueueElement = new LogData(1709, LogLevel.Trace, "Get old quque element from database");

                /// <summary>
                /// LOGID: 1710
                /// </summary>
                public static readonly LogData QueueOldElementCount = new LogData(1710, LogLevel.Trace, "Old queue element count {0}");

                /// <summary>
                /// LOGID: 1711
                /// </summary>
                public static readonly LogData Info = new LogData(1711, LogLevel.Trace, "Info: {0}");

                /// <summary>
                /// LOGID: 1712
                /// </summary>
                public static readonly LogData InfoWarn = new LogData(1712, LogLevel.Warn, "Info: {0}");

                /// <summary>
                /// LOGID: 1713
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(1713, LogLevel.Trace, "Enter method.");

                /// <summary>
                /// LOGID: 1714
                /// </summary>
                public static readonly LogData ExitFunction = new LogData(1714, LogLevel.Trace, "Exit method.");

                /// <summary>
                /// LogID: 1715
                /// </summary>
                public static readonly LogData StartCoppyOldQueue = new LogData(1715, LogLevel.Trace, "Start coppy old Queue");

                /// <summary>
                /// LogID: 1716
                /// </summary>
                public static readonly LogData EndCoppyOldQueue = new LogData(1716, LogLevel.Trace, "Endy coppy old Queue");


                /// <summary>
                /// LogID: 1717
                /// </summary>
                public static readonly LogData ElementToSendExist = new LogData(1717, LogLevel.Trace, "Element to send from queue exist: {0}");

                /// <summary>
                /// LogID: 1718
                /// </summary>
                public static readonly LogData ElementTypeToSend = new LogData(1718, LogLevel.Trace, "Element type to send: {0}");

                /// <summary>
                /// LOGID: 1719
                /// </summary>
                public static readonly LogData EndCopyToMemory = new LogData(1719, LogLevel.Trace, "End copy to memory");

                /// <summary>
                /// LOGID: 1720
                /// </summary>
                public static readonly LogData CancelSave = new LogData(1720, LogLevel.Warn, "Stop sending due to another process");

                /// <summary>
                /// Two arguments: the logged operator id, then the operator id stored with the
                /// queue item; 5 and 7 give "Wrong operator! (LOGGED_ID_OPERATOR: 5;
                /// QUEUE_ID_OPERATOR=7)".
                /// </summary>
                public static readonly LogData WrongOperator = new LogData(1721, LogLevel.Warn, "Wrong operator! (LOGGED_ID_OPERATOR: {0}; QUEUE_ID_OPERATOR={1})");
                /// <summary>
                /// Info level with one count of restored elements.
                /// </summary>
                public static readonly LogData RestoreElementToQueue = new LogData(1722, LogLevel.Info, "Restore {0} element to queue");
                /// <summary>
                /// Two arguments, the queue value and then the database value;
                /// GetFirstElementFromQueue below takes the same two in the same order for removal.
                /// </summary>
                public static readonly LogData AddElementToQueue = new LogData(1723, LogLevel.Trace, "Add to element to: queue: {0}, db: {1}");
                public static readonly LogData GetFirstElementFromQueue = new LogData(1724, LogLevel.Trace, "Remove element from: queue: {0}, db: {1}");

                /// <summary>
                /// LOGID: 1725
                /// </summary>
                public static readonly LogData NotFoundDataType = new LogData(1725, LogLevel.Warn, "Don't found data type {0} in DB");

                /// <summary>
                /// LOGID: 1726  0-item type, 1-item ID
                /// </summary>
                public static readonly LogData SaveDataArch = new LogData(1726, LogLevel.Info, "Save data type {0} in data arch on ID_DATA_ARCH={1}");

                /// <summary>
                /// LOGID: 1727
                /// </summary>
                public static readonly LogData AttachmentAlreadyExists = new LogData(1727, LogLevel.Warn, "Attachment {0} already exists on server");

                /// <summary>
                /// LOGID: 1728
                /// </summary>
                public static readonly LogData NoInternetConnection = new LogData(1728, LogLevel.Warn, "Cannot connect to the Internet");

                /// <summary>
                /// Action command entries numbered 1781-1799, covering session and operator checks,
                /// server actions, local actions and the log and database file commands.
                /// </summary>
                public class ActionCommand
                {
                    /// <summary>
                    /// Warn level with no placeholders, like the next two entries about a missing
                    /// session and a missing operator serial number.
                    /// </summary>
                    public static readonly LogData EmptyZipFile = new LogData(1781, LogLevel.Warn, "Empty zip file!");
                    public static readonly LogData WrongUserSession = new LogData(1782, LogLevel.Warn, "UserSession not provided!");
                    public static readonly LogData WrongOperatorSerialNbr = new LogData(1783, LogLevel.Warn, "Operator dont have serialNbr!");
                    /// <summary>
                    /// One argument, the action type not found on the server.
                    /// </summary>
                    public static readonly LogData WrongActionType = new LogData(1784, LogLevel.Trace, "Action type {0} not defined on server side");
                    /// <summary>
                    /// Two arguments: the count, then the list; 2 and "A, B" give "Found 2 action
                    /// type on server: A, B".
                    /// </summary>
                    public static readonly LogData FoundActionType = new LogData(1785, LogLevel.Info, "Found {0} action type on server: {1}");
                    /// <summary>
                    /// Fixed text; the zero is part of the wording and is not filled from an
                    /// argument.
                    /// </summary>
                    public static readonly LogData NoActionOnServer = new LogData(1786, LogLevel.Trace, "0 new action on server side");
                    /// <summary>
                    /// Two arguments: the count, then the list of db actions.
                    /// </summary>
                    public static readonly LogData FoundDBAction = new LogData(1787, LogLevel.Info, "Found {0} db_action on server: {1}");
                    /// <summary>
                    /// One count, the number of actions found on the server.
                    /// </summary>
                    public static readonly LogData FoundAction = new LogData(1788, LogLevel.Info, "Found {0} action on server");
                    /// <summary>
                    /// Warn level with no placeholders.
                    /// </summary>
                    public static readonly LogData NoMatchingAction = new LogData(1789, LogLevel.Warn, "No matching action!");
                    /// <summary>
                    /// Two arguments, the count and then the list of local actions.
                    /// </summary>
                    public static readonly LogData FoundLocalAction = new LogData(1791, LogLevel.Info, "Found {0} local action: {1}");
                    /// <summary>
                    /// One argument naming the action to execute.
                    /// </summary>
                    public static readonly LogData ExecuteAction = new LogData(1792, LogLevel.Trace, "Execute action: {0}");
                    /// <summary>
                    /// These two Warn texts have no placeholders; ACTION_IMREVA_COMMAND is part of
                    /// the fixed wording.
                    /// </summary>
                    public static readonly LogData WrongAction = new LogData(1793, LogLevel.Warn, "Action dont contain ACTION_IMREVA_COMMAND");
                    public static readonly LogData EmptyValueAction = new LogData(1794, LogLevel.Warn, "Empty value of ACTION_IMREVA_COMMAND");
                    /// <summary>
                    /// Fixed texts for the log file command and the database file command.
                    /// </summary>
                    public static readonly LogData SendLogFileCommand = new LogData(1795, LogLevel.Trace, "Send log file command");
                    public static readonly LogData SendDBFileCommand = new LogData(1796, LogLevel.Trace, "Send db file command");
                    /// <summary>
                    /// Fixed text with no arguments.
                    /// </summary>
                    public static readonly LogData AddResultToQueue = new LogData(1797, LogLevel.Trace, "Add action result to queue");
                    /// <summary>
                    /// Warn level with no placeholders.
                    /// </summary>
                    public static readonly LogData WrongActionParameters = new LogData(1798, LogLevel.Warn, "Wrong action parameters");

                    /// <summary>
                    /// Info level with one argument, the number of days: 7 gives "Get log file back
                    /// to 7 days".
                    /// </summary>
                    public static readonly LogData GetFileLogDaysBack = new LogData(1799, LogLevel.Info, "Get log file back to {0} days");
                }
            }

            /// <summary>
            /// Plugin manager entries numbered 1800-1814 for running the manager and moving between
            /// steps.
            /// </summary>
            public class PluginMenager
            {
                /// <summary>
                /// 1800
                /// </summary>
                public static readonly LogData Exception = new LogData(1800, LogLevel.Error, "Exception: {0}");
                /// <summary>
                /// 1801
                /// </summary>
                public static readonly LogData StarMenager = new LogData(1801, LogLevel.Trace, "Run menager: [{0}]");

                /// <summary>
                /// 1802
                /// </summary>
                public static readonly LogData PreviousDispleyStep = new LogData(1802, LogLevel.Trace, "Actual step: {0}");

                /// <summary>
                /// 1803
                /// </summary>
                public static readonly LogData CheckSkip = new LogData(1803, LogLevel.Trace, "Check skip {0}");

                /// <summary>
                /// 1804
                /// </summary>
                public static readonly LogData SkipElement = new LogData(1804, LogLevel.Trace, "Skip {0}");

                /// <summary>
                /// 1805
                /// </summary>
                public static readonly LogData ClearElemeny = new LogData(1805, LogLevel.Trace, "Clear {0}");

                /// <summary>
                /// 1806
                /// </summary>
                public static readonly LogData WayToMove = new LogData(1806, LogLevel.Trace, "Move next:{0}, Move back:{1}, Move addtional step {2}");

                /// <summary>
                /// 1807
                /// </summary>
                public static readonly LogData AddtionalStep = new LogData(1807, LogLevel.Trace, "Addtional operation on return[step: {0}]");

                /// <summary>
                /// Two arguments, each in square brackets: the step, then the photo name; 3 and
                /// "front.jpg" give "Add photo to memory begine, Step:[3], Name:[front.jpg]".
                /// </summary>
                public static readonly LogData AddPhotoToMemory = new LogData(1809, LogLevel.Trace, "Add photo to memory begine, Step:[{0}], Name:[{1}]");

                /// <summary>
                /// Fixed text, written after the photo has been added.
                /// </summary>
                public static readonly LogData AddPhotoToMemorySucess = new LogData(1810, LogLevel.Trace, "Add photo to memory sucess");

                /// <summary>
                /// Fixed text with no arguments.
                /// </summary>
                public static readonly LogData MoveToAddtionalStep = new LogData(1811, LogLevel.Trace, "Move additional step");

                /// <summary>
                /// One argument each for the additional step and the next step to display.
                /// </summary>
                public static readonly LogData AddtionalStepToDispley = new LogData(1812, LogLevel.Trace, "Additional step: {0}");

                public static readonly LogData NextStepToDispley = new LogData(1813, LogLevel.Trace, "Next step to displey {0}");

                /// <summary>
                /// Fixed text with no arguments.
                /// </summary>
                public static readonly LogData BackToDashBoard = new LogData(1814, LogLevel.Trace, "Go back to dashboard");
            }

            /// <summary>
            /// Task form entries numbered 1900-1908, plus two entries for creating a task and for a
            /// duplicate key.
            /// </summary>
            public class Task
            {
                public static readonly LogData EnterFunction = new LogData(1900, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(1901, LogLevel.Trace, "Exit method.");
                public static readonly LogData IntentContent = new LogData(1902, LogLevel.Trace, "Intent content: {0}");
                /// <summary>
                /// Fatal level with only the exception as its argument.
                /// </summary>
                public static readonly LogData Exception = new LogData(1903, LogLevel.Fatal, "Exception: {0}");
                /// <summary>
                /// One argument holding the input parameters; a collection should be turned into
                /// text to be readable.
                /// </summary>
                public static readonly LogData InputParameters = new LogData(1904, LogLevel.Trace, "Input parameters: {0}");
                /// <summary>
                /// Two Warn texts without placeholders for form validation: no option chosen, and
                /// the other-text field left empty.
                /// </summary>
                public static readonly LogData AtLeastOneOptionMustBeSelected = new LogData(1905, LogLevel.Warn, "At least one of the options must be selected");
                public static readonly LogData OtherTextMustBeFilled = new LogData(1906, LogLevel.Warn, "Other text filed must be filled");
                /// <summary>
                /// Fixed texts for the two saves of a task data latch, one to the database and one
                /// to the queue.
                /// </summary>
                public static readonly LogData SaveTaskDataLatch = new LogData(1907, LogLevel.Trace, "Save task data latch to DB");
                public static readonly LogData AddTaskDataLatchToQueue = new LogData(1908, LogLevel.Trace, "Add task data latch to queue");

                /// <summary>
                /// Two arguments, the task id and then the location id: 100 and 15 give "Create new
                /// task on ID_TASK=100; ID_LOCATION=15".
                /// </summary>
                public static readonly LogData CreateNewTask = new LogData(1405, LogLevel.Trace, "Create new task on ID_TASK={0}; ID_LOCATION={1}");
                /// <summary>
                /// Warn level with one argument, the key that was already present.
                /// </summary>
                public static readonly LogData ItemAlreadyBeenAdded = new LogData(1406, LogLevel.Warn, "An item with the same key has already been added. Key: {0}");
            }

            /// <summary>
            /// LOGID: 2000-2100
            /// </summary>
            public class UploadingList
            {
                /// <summary>
                /// Uploading list entries. The exception entry is at Fatal and takes the exception
                /// as its only argument.
                /// </summary>
                public static readonly LogData EnterFunction = new LogData(2000, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(2001, LogLevel.Trace, "Exit method.");
                public static readonly LogData IntentContent = new LogData(2002, LogLevel.Trace, "Intent content: {0}");
                public static readonly LogData Exception = new LogData(2003, LogLevel.Fatal, "Exception: {0}");
                /// <summary>
                /// LogID: 2004
                /// </summary>
                public static readonly LogData FoundInDB = new LogData(2004, LogLevel.Info, "Found {0} queue element(s) in local DB");
                /// <summary>
                /// LogID: 2005
                /// </summary>
                public static readonly LogData ReceivedMessage = new LogData(2005, LogLevel.Info, "Received message from backgroun service: {0}");
            }
        }

        /// <summary>
        /// Declared static, so unlike the other nested classes it cannot be instantiated and holds
        /// only static members.
        /// </summary>
        public static class PluginProject
        {
            /// <summary>
            /// Static entries for the Jalsarel plugin, in the 51000s block.
            /// </summary>
            public static class Jalsarel
            {
                public static readonly LogData EnterFunction = new LogData(51000, LogLevel.Trace, "Enter method.");
                public static readonly LogData ExitFunction = new LogData(51001, LogLevel.Trace, "Exit method.");
                public static readonly LogData Exception = new LogData(51002, LogLevel.Fatal, "Exception: {0}");

                /// <summary>
                /// One argument, the reason or state passed for the aborted installation.
                /// </summary>
                public static readonly LogData AbortInstallation = new LogData(51002, LogLevel.Trace, "Abort installation: {0}");

                /// <summary>
                /// One argument, the task timeout value printed after the colon.
                /// </summary>
                public static readonly LogData CreateInstallationTimer = new LogData(51002, LogLevel.Trace, "Create installation timer. Task timeout: {0}");

                /// <summary>
                /// Fixed text with no arguments.
                /// </summary>
                public static readonly LogData TaskTimeExpired = new LogData(51002, LogLevel.Trace, "Task time expired");
            }
        }
    }
}
