/*
 * Plain holder that hands a navigation bar's progress bar and two labels to timer code through
 * ITimerLayoutContainer.
 */
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common.Interfaces;
using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common.Models
{
    /// <summary>
    /// Holds the progress views of a navigation bar for an installation timer.
    /// </summary>
    public class TimerLayoutContainer : ITimerLayoutContainer
    {
        public SfLinearProgressBar ProgressBar { get; private set; }
        public Label ProgressText { get; private set; }
        public Label ProgressInfo { get; private set; }

        /// <summary>
        /// Stores the three views as given, without null checks, and the private setters keep them
        /// fixed afterwards.
        /// </summary>
        public TimerLayoutContainer(SfLinearProgressBar progressBar, Label progressText, Label progressInfo)
        {
            this.ProgressBar = progressBar;
            this.ProgressText = progressText;
            this.ProgressInfo = progressInfo;
        }
    }
}
