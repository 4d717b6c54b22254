// Stand-in for the Syncfusion SfChart package (not served here): the axis family used by 012
// GUIComponent (DateTimeAxis, NumericalAxis, DateTimeIntervalType, ChartAxisTitle, ChartAxisLabelStyle).
using System;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// An axis of a chart: title, label style and placement.
    /// </summary>
    public abstract class ChartAxis
    {
        public ChartAxisTitle Title { get; set; }

        public ChartAxisLabelStyle LabelStyle { get; set; }

        public int LabelRotationAngle { get; set; }

        public bool ShowMajorGridLines { get; set; } = true;

        /// <summary>
        /// Places the axis on the far side of the plot (right for a Y axis).
        /// </summary>
        public bool OpposedPosition { get; set; }
    }

    /// <summary>
    /// A value axis. A null Minimum, Maximum or Interval is worked out from the data.
    /// </summary>
    public class NumericalAxis : ChartAxis
    {
        public double? Minimum { get; set; }

        public double? Maximum { get; set; }

        public double? Interval { get; set; }
    }

    /// <summary>
    /// A date axis whose labels are Interval units of IntervalType apart.
    /// </summary>
    public class DateTimeAxis : ChartAxis
    {
        public double Interval { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }
    }

    public enum DateTimeIntervalType
    {
        Auto,
        Milliseconds,
        Seconds,
        Minutes,
        Hours,
        Days,
        Months,
        Years
    }

    public class ChartAxisTitle
    {
        public string Text { get; set; }
    }

    public class ChartAxisLabelStyle
    {
        /// <summary>
        /// .NET format string of the axis labels.
        /// </summary>
        public string LabelFormat { get; set; }
    }
}
