using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common.Interfaces
{
    /// <summary>
    /// The views an installation timer draws on: the bar, the elapsed/maximum text and the info
    /// line.
    /// </summary>
    public interface ITimerLayoutContainer
    {
        SfLinearProgressBar ProgressBar { get; }
        Label ProgressText { get; }
        Label ProgressInfo { get; }
    }
}
