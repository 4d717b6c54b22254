/*
 * Counts down an installation deadline with a System.Timers.Timer that ticks every Interval
 * seconds and lowers both the remaining time and a progress value on each tick. Each tick measures
 * the real gap since the previous tick, so a late tick still subtracts the full elapsed time.
 * After each tick an attached layout container is refreshed on the main thread, and Finished is
 * raised once the remaining time reaches zero. Nothing counts until a start call, and a start
 * after Dispose rebuilds the timer from the creation time.
 */
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Timers;
using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public class InstallationTimer : IDisposable
    {
        #region Private Members
        /// <summary>
        /// Null after Dispose, which StartAndCheckIfTimerIsRunning takes as the signal to recreate
        /// the timer.
        /// </summary>
        private System.Timers.Timer Timer;
        private int MaxValue;
        private int Interval;
        /// <summary>
        /// Starts at MaxValue and drops by the same seconds as CurrentInstallationTime, feeding a
        /// progress bar whose maximum is MaxValue; it can go below zero.
        /// </summary>
        private int Progress;
        private DateTime? CreationDate;
        private DateTime? LastUpdateDate;
        private TimeSpan MaxInstallationTime;
        private TimeSpan CurrentInstallationTime;
        private ITimerLayoutContainer TimerLayoutContainer;
        #endregion

        #region Public Events
        public event EventHandler<EventArgs> Finished;
        #endregion

        #region Properties
        public bool IsRunning
        {
            get;
            private set;
        }
        #endregion

        #region Constructor
        public InstallationTimer(int maxValue, int interval, TimeSpan maxInstallationTime)
        {
            Interval = interval;
            MaxValue = maxValue;
            Progress = maxValue;
            MaxInstallationTime = maxInstallationTime;
            CurrentInstallationTime = new TimeSpan(maxInstallationTime.Ticks);
            CreationDate = DateTime.Now;
            // Interval is in seconds and the timer takes milliseconds; it stays disabled until
            // started, and the deadline is measured from CreationDate, not from the start.
            Timer = new System.Timers.Timer(Interval * 1000);
            Timer.Enabled = false;
            Timer.Elapsed += Timer_Elapsed;
        }
        #endregion

        #region Public Methods
        public void StartAndCheckIfTimerIsRunning()
        {
            // The recreated timer's remaining time is CreationDate + MaxInstallationTime minus
            // now, e.g. a 10 min maximum created 4 min ago leaves 6 min.
            if (Timer == null && CreationDate != null)
            {
                MobileLogger.Log(EventID.Core.Info, MobileLogger.Params("Timer is null"));
                Timer = new System.Timers.Timer(Interval * 1000);
                Timer.Elapsed += Timer_Elapsed;
                var timeDif = (CreationDate + MaxInstallationTime) - DateTime.Now;
                if (timeDif != null)
                {
                    CurrentInstallationTime = (TimeSpan)timeDif;
                    MobileLogger.Log(EventID.Core.Info, MobileLogger.Params("Recreate timer: " + CurrentInstallationTime.ToString()));
                }
            }
            // Resetting this makes the first tick after a start measure from now, so time spent
            // stopped is not subtracted.
            LastUpdateDate = DateTime.Now;
            Timer?.Start();
            IsRunning = true;
        }

        public void Stop()
        {
            Timer?.Stop();
            IsRunning = false;
        }
        #endregion

        #region Private Methods
        private void UpdateTimerLayoutContainer(ITimerLayoutContainer timerLayoutContainer)
        {
            // Elapsed runs on a thread-pool thread, so view properties are only set on the main
            // thread.
            Device.BeginInvokeOnMainThread(() => {
                timerLayoutContainer.ProgressInfo.Text = TranslateExtension.GetString("TaskTimeout");
                // Shows 0:00 once Progress is used up; m\:ss prints the minutes and seconds
                // components, e.g. 90 s as 1:30.
                if(Progress <= 0)
                {
                    timerLayoutContainer.ProgressText.Text = string.Format("{0}/{1}", TimeSpan.Zero.ToString(@"m\:ss"), MaxInstallationTime.ToString(@"m\:ss"));
                }
                else
                {
                    timerLayoutContainer.ProgressText.Text = string.Format("{0}/{1}", CurrentInstallationTime.ToString(@"m\:ss"), MaxInstallationTime.ToString(@"m\:ss"));
                }
                timerLayoutContainer.ProgressBar.Maximum = MaxValue;
                timerLayoutContainer.ProgressBar.Minimum = 0;
                timerLayoutContainer.ProgressBar.Progress = Progress;
            });
        }

        public void SetTimerLayoutContainer(ITimerLayoutContainer timerLayoutContainer)
        {
            TimerLayoutContainer = timerLayoutContainer;
            // Refreshes at once so the view shows current values before the next tick.
            UpdateTimerLayoutContainer(timerLayoutContainer);
        }

        public void RemoveTimerLayoutContainer()
        {
            // The timer keeps counting; later ticks simply skip the view update.
            TimerLayoutContainer = null;
        }
        #endregion

        #region Private Event Methods
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            int? seconds = null;
            var eventDate = DateTime.Now;
            // With no earlier tick or start, the gap is measured from creation; the cast truncates
            // to whole seconds.
            if (CreationDate != null && LastUpdateDate == null)
            {
                seconds = (int)(eventDate - (DateTime)CreationDate).TotalSeconds;
            }
            else if (LastUpdateDate != null)
            {
                seconds = (int)(eventDate - (DateTime)LastUpdateDate).TotalSeconds;
            }
            LastUpdateDate = eventDate;
            // A gap of up to one interval counts as exactly Interval, and a longer gap subtracts
            // its real seconds, e.g. Interval 1 and a tick 5 s after the last subtracts 5 s and 5
            // from Progress.
            if (seconds != null && seconds <= Interval)
            {
                seconds = null;
            }
            if (seconds != null)
            {
                CurrentInstallationTime = CurrentInstallationTime.Subtract(new TimeSpan(0, 0, (int)seconds));
                Progress = Progress - ((int)seconds);
            }
            else
            {
                CurrentInstallationTime = CurrentInstallationTime.Subtract(new TimeSpan(0, 0, Interval));
                Progress = Progress - Interval;
            }
            if (TimerLayoutContainer != null)
            {
                UpdateTimerLayoutContainer(TimerLayoutContainer);
            }
            // Finished gets null event args and is raised before the timer stops; after a long gap
            // the remaining time may already be negative.
            if (CurrentInstallationTime.TotalSeconds <= 0)
            {
                Finished?.Invoke(this, null);
                Timer.Stop();
            }
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Timer?.Dispose();
            Timer = null;
        }
        #endregion
    }
}
