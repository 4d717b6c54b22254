/*
 * Measures wall-clock time between named marks in a using block and, on Dispose, logs every step
 * when the whole span exceeds a limit. The constructor records the start mark, Add records
 * intermediate marks and Dispose adds an END mark before comparing the total with
 * maxExecutionTime.
 */
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public class TraceExecutionTime : IDisposable
    {
        readonly List<Tuple<string, DateTime>> traceTimes = new List<Tuple<string, DateTime>>();
        readonly string entryMessage = "UNKNOWN";
        private LogData logDataExceeded;
        private TimeSpan maxExecutionTime = TimeSpan.FromMilliseconds(500);
        private string guid = string.Empty;
        private TimeSpan executionTime = TimeSpan.Zero;
        public TimeSpan ExecutionTime => executionTime;
        public TraceExecutionTime(string entryMessage, int maxExecutionTime, LogData logDataExceeded)
            : this(entryMessage, string.Empty, maxExecutionTime, logDataExceeded)
        {
        }
        public TraceExecutionTime(string entryMessage, string guid, int maxExecutionTime, LogData logDataExceeded)
            : this(entryMessage, guid, TimeSpan.FromMilliseconds(maxExecutionTime), logDataExceeded)
        {
        }

        public TraceExecutionTime(string entryMessage, string guid, TimeSpan maxExecutionTime, LogData logDataExceeded)
        {
            this.logDataExceeded = logDataExceeded;
            this.entryMessage = entryMessage;
            this.guid = guid;
            // Without a caller id, the hash of a new Guid in hex (at least four digits) tags this
            // run's log lines so they can be grouped.
            if (string.IsNullOrEmpty(this.guid)) this.guid = Guid.NewGuid().GetHashCode().ToString("X4");
            this.maxExecutionTime = maxExecutionTime;
            traceTimes.Add(Tuple.Create(entryMessage, DateTime.Now));
        }

        public void Add(string debugText, params object[] args)
        {
            traceTimes.Add(Tuple.Create(string.Format(debugText, args), DateTime.Now));
            // Time from construction to the latest mark.
            executionTime = traceTimes.Last().Item2.Subtract(traceTimes.First().Item2);
        }

        public void Dispose()
        {
            traceTimes.Add(Tuple.Create("END", DateTime.Now));
            executionTime = traceTimes.Last().Item2.Subtract(traceTimes.First().Item2);
            // At or under the limit nothing is logged.
            if (executionTime <= maxExecutionTime)
            {
                return;
            }
            if (logDataExceeded != null)
            {
                MobileLogger.Log(logDataExceeded,
                    MobileLogger
                        .Params($"[{guid}][All={executionTime.TotalMilliseconds:F0}ms]->START: {entryMessage}"));
            }

            // Each step is logged with its delta from the previous mark; marks 0, 300, 700 ms with
            // limit 500 log "All=700ms", then 300 ms and 400 ms lines.
            var lastDate = traceTimes.First().Item2;
            foreach (var traceTime in traceTimes.Take(traceTimes.Count))
            {
                long timeSpan = (long)traceTime.Item2.Subtract(lastDate).TotalMilliseconds;
                // Zero deltas are skipped, so the start mark itself appears only in the header
                // line.
                if (timeSpan > 0 && logDataExceeded != null)
                {
                    MobileLogger.Log(logDataExceeded,
                           MobileLogger
                               .Params($"[{guid}][{timeSpan:F0}ms]->{traceTime.Item1}"));
                }
                lastDate = traceTime.Item2;
            }
        }
    }
}
