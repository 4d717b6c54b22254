/*
 * Measures how long a scope runs, from construction to Dispose, recording named checkpoints along
 * the way, and logs a per-step breakdown only when the total passes a limit. The constructor
 * records the start entry, Add appends formatted checkpoints and updates ExecutionTime, and
 * Dispose appends an END checkpoint. If the total exceeds the limit, Dispose logs a header with
 * the total, then the gap before each checkpoint. Dispose should be called last, as a using block
 * does, since it closes the timing.
 */
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.Services.Common.Components
{
    public class TraceExecutionTime : IDisposable
    {
        #region private methods & variables

        /// <summary>
        /// Log target used only when the limit is exceeded; when null, nothing is logged.
        /// </summary>
        private readonly LogData logDataExceeded;

        #region Private Properties

        /// <summary>
        /// Ordered checkpoints; the first is always the constructor's entry, so First() gives the
        /// start time.
        /// </summary>
        private readonly List<Tuple<string, DateTime>> traceTimes = new List<Tuple<string, DateTime>>();
        private readonly string entryMessage = "UNKNOWN";
        private readonly TimeSpan maxExecutionTime = TimeSpan.FromMilliseconds(500);
        private readonly string guid = string.Empty;
        private TimeSpan executionTime = TimeSpan.Zero;

        public TimeSpan ExecutionTime { get => executionTime; }

        #endregion Private Properties

        #endregion private methods & variables

        #region public methods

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
            // A null or empty guid is replaced by a generated tag (the hash of a new Guid in hex,
            // at least four digits), so lines from one instance can be grouped.
            if (String.IsNullOrEmpty(this.guid))
            {
                this.guid = System.Guid.NewGuid().GetHashCode().ToString("X4");
            }
            this.maxExecutionTime = maxExecutionTime;
            this.traceTimes.Add(Tuple.Create(entryMessage, DateTime.Now));
        }

        public void Add(string debugText, params object[] args)
        {
            // string.Format throws FormatException if debugText references more arguments than are
            // passed.
            this.traceTimes.Add(Tuple.Create(string.Format(debugText, args), DateTime.Now));
            // Elapsed time from construction to this checkpoint.
            this.executionTime = traceTimes.Last().Item2.Subtract(traceTimes.First().Item2);
        }

        public void Dispose()
        {
            this.traceTimes.Add(Tuple.Create("END", DateTime.Now));
            this.executionTime = traceTimes.Last().Item2.Subtract(traceTimes.First().Item2);

            // The comparison is strict, so a total equal to the limit logs nothing.
            if (executionTime > maxExecutionTime)
            {
                this.logDataExceeded?.Log(MobileLogger.Params($"[{this.guid}][All={this.executionTime.TotalMilliseconds:F0}ms]->START: {entryMessage}"));
                var precDate = traceTimes.First().Item2;
                foreach (var trace in traceTimes.Take(this.traceTimes.Count))
                {
                    // Each line shows the time since the previous checkpoint. For example, with a
                    // start at 0, an Add at 200ms, END at 700ms and a 500ms limit, the log shows
                    // All=700ms, then 200ms and 500ms. The first entry, and any entry with a zero
                    // gap, is skipped.
                    var ms = (long)trace.Item2.Subtract(precDate).TotalMilliseconds;
                    if (ms > 0)
                        this.logDataExceeded?.Log(MobileLogger.Params($"[{this.guid}][{ms:F0}ms]->{trace.Item1}"));
                    precDate = trace.Item2;
                }
            }
        }

        #endregion public methods
    }
}
