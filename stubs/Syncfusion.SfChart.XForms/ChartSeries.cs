// Stand-in for the Syncfusion SfChart package (not served here): the series family used by 012
// GUIComponent (ChartSeries.ItemsSourceProperty, XyDataSeries, ColumnSeries, LineSeries, ChartDataMarker,
// ChartSeriesCollection).
using System.Collections;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// A series of points taken from the items of ItemsSource.
    /// </summary>
    public abstract class ChartSeries : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries), null);

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public Color Color { get; set; }

        public bool EnableTooltip { get; set; }

        public bool EnableAnimation { get; set; }

        public DataTemplate TooltipTemplate { get; set; }

        public ChartDataMarker DataMarker { get; set; }

        /// <summary>
        /// Whether changes of the items' properties redraw the series.
        /// </summary>
        public bool ListenPropertyChange { get; set; }
    }

    /// <summary>
    /// A series whose X and Y values are read from the item properties named by the binding paths.
    /// </summary>
    public abstract class XyDataSeries : ChartSeries
    {
        public string XBindingPath { get; set; }

        public string YBindingPath { get; set; }

        /// <summary>
        /// The series' own Y axis; null uses the chart's.
        /// </summary>
        public ChartAxis YAxis { get; set; }
    }

    public class ColumnSeries : XyDataSeries
    {
    }

    public class LineSeries : XyDataSeries
    {
    }

    /// <summary>
    /// Marks and labels drawn at the points of a series.
    /// </summary>
    public class ChartDataMarker
    {
        public bool ShowLabel { get; set; }

        public bool ShowMarker { get; set; }

        public double MarkerWidth { get; set; }

        public double MarkerHeight { get; set; }

        public Color MarkerColor { get; set; }
    }

    public class ChartSeriesCollection : ObservableCollection<ChartSeries>
    {
    }
}
