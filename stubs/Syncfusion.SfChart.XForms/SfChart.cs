// Stand-in for the Syncfusion SfChart package (not served here): SfChart, created by 012
// GUIComponent.SyncFusion.Chart.GenerateChart (size requests and layout options are the View's own).
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// A chart view: its series are drawn against a primary (X) and a secondary (Y) axis.
    /// </summary>
    public class SfChart : View
    {
        public SfChart()
        {
            Series = new ChartSeriesCollection();
        }

        public ChartSeriesCollection Series { get; set; }

        public ChartAxis PrimaryAxis { get; set; }

        public ChartAxis SecondaryAxis { get; set; }
    }
}
