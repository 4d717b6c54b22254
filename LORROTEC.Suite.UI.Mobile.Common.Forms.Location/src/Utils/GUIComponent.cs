/*
 * Builds Syncfusion chart parts for Xamarin.Forms pages: a chart shell, date-time and numeric
 * axes, and column or line series. Each series binds its ItemsSource to a path and source given by
 * the caller and plots each item's Date and Value properties. The first GenerateSeries returns a
 * series styled from its arguments, with a tooltip template built in code. The second adds the
 * series straight into a collection, takes its color from the shared SeriesColorDictionary or the
 * Primary style, and can give it its own Y axis ranged from the user session's data type format.
 * TranslateDateTimeFormat expands single-letter standard date formats into the current culture's
 * pattern and caches each result.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;
using Syncfusion.SfChart.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils
{
    public class GUIComponent
    {
        public class MapView
        {

        }

        public class SyncFusion
        {
            public class Chart
            {
                /// <summary>
                /// Static and shared by all callers, keyed by data type id. The second
                /// GenerateSeries uses the stored color for both the series and its line markers,
                /// and falls back to the Primary style color when the id is absent.
                /// </summary>
                public static Dictionary<long, Color> SeriesColorDictionary = new Dictionary<long, Color>();

                private class XamlReader
                {
                    private static Func<ElementTemplate, string, ElementTemplate> loadXaml;

                    public static T LoadFromXaml<T>(T obj, string xaml) where T : ElementTemplate => (T)loadXaml(obj, xaml);
                }

                /// <summary>
                /// Returns an empty chart with a 350 by 350 minimum size that fills and expands in
                /// both directions; the caller adds axes and series.
                /// </summary>
                public static SfChart GenerateChart()
                {
                    return new SfChart
                    {
                        MinimumHeightRequest = 350,
                        MinimumWidthRequest = 350,
                        VerticalOptions = new LayoutOptions(LayoutAlignment.Fill, true),
                        HorizontalOptions = new LayoutOptions(LayoutAlignment.Fill, true)
                    };
                }

                /// <summary>
                /// The label format goes through TranslateDateTimeFormat, so passing "d" yields the
                /// current culture's short date pattern, while a custom string such as "dd/MM
                /// HH:mm" is used as it is.
                /// </summary>
                public static DateTimeAxis GenerateDateTimeAxis(DateTimeIntervalType DateTimeIntervalType, int Interval, int LabelRotationAngle, string DateTimeFormat)
                {
                    return new DateTimeAxis
                    {
                        IntervalType = DateTimeIntervalType,
                        Interval = Interval,
                        LabelRotationAngle = LabelRotationAngle,
                        ShowMajorGridLines = false,
                        LabelStyle = new ChartAxisLabelStyle
                        {
                            LabelFormat = TranslateDateTimeFormat(DateTimeFormat)
                        }
                    };
                }

                /// <summary>
                /// The range and step come from the arguments rather than from the data, and major
                /// grid lines are hidden, as on the other axes built here.
                /// </summary>
                public static NumericalAxis GenerateNumericalAxis(int Minimum, int Maximum, int Interval, string AxisTitle)
                {
                    return new NumericalAxis
                    {
                        Minimum = Minimum,
                        Maximum = Maximum,
                        Interval = Interval,
                        ShowMajorGridLines = false,
                        Title = new ChartAxisTitle
                        {
                            Text = AxisTitle,
                        }
                    };
                }

                public static XyDataSeries GenerateSeries(ChartType ChartType, bool AddExtraYAxis, bool OpposedPosition, string ChartAxisTitle, Color SeriesColor, string BindingPath, BindingMode BindingMode, object BindingSource)
                {
                    // Here any chart type other than Column, including Line, builds a line series.
                    // Both branches then bind ItemsSource to BindingPath read on BindingSource.
                    XyDataSeries series = null;
                    Binding binding = new Binding(BindingPath, BindingMode);
                    binding.Source = BindingSource;

                    switch (ChartType)
                    {
                        case ChartType.Column:
                            {
                                // A new tooltip template is built for each series; if loading it
                                // fails, the series gets a null TooltipTemplate.
                                series = GenerateColumnSeries(AddExtraYAxis, OpposedPosition, ChartAxisTitle, SeriesColor, GenerateTooltipTemplate());
                                series.SetBinding(ChartSeries.ItemsSourceProperty, binding);
                                break;
                            }

                        case ChartType.Line:
                        default:
                            {
                                series = GenerateLineSeries(AddExtraYAxis, OpposedPosition, ChartAxisTitle, SeriesColor, GenerateTooltipTemplate());
                                series.SetBinding(ChartSeries.ItemsSourceProperty, binding);
                                break;
                            }
                    }

                    return series;
                }

                /// <summary>
                /// Loads the XAML string into a DataTemplate that shows each point's Value and Unit
                /// on one row and its Date in month-day form below. Any exception while loading is
                /// swallowed and null is returned.
                /// </summary>
                private static DataTemplate GenerateTooltipTemplate()
                {
                    try
                    {
                        string template = @"<DataTemplate xmlns=""http://xamarin.com/schemas/2014/forms"">
                                        <StackLayout Orientation=""Vertical"">

                                            <StackLayout Orientation=""Horizontal"">
                                                <Label Text=""{Binding Value}"" TextColor=""White"" />
                                                <Label Text=""{Binding Unit}"" TextColor=""White"" />
                                            </StackLayout>

                                            <StackLayout Orientation=""Horizontal"" >
                                                 <Label Text=""{Binding Date, StringFormat='{}{0:m}'}"" TextColor=""White"" />
                                            </StackLayout>

                                        </StackLayout>
                                    </DataTemplate>";

                        var itemTemplate = new DataTemplate();
                        var xamlReader = new XamlReader();

                        return XamlReader.LoadFromXaml(itemTemplate, template);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }

                /// <summary>
                /// When AddExtraYAxis is true, the series gets its own numeric axis titled
                /// ChartAxisTitle, placed on the opposite side if OpposedPosition is set; otherwise
                /// it uses the chart's shared Y axis. ListenPropertyChange lets the chart update
                /// when bound items raise property changes.
                /// </summary>
                private static ColumnSeries GenerateColumnSeries(bool AddExtraYAxis, bool OpposedPosition, string ChartAxisTitle, Color SeriesColor, DataTemplate TooltipTemplate)
                {
                    ColumnSeries series = new ColumnSeries
                    {
                        ListenPropertyChange = true,
                        XBindingPath = "Date",
                        YBindingPath = "Value",
                        EnableTooltip = true,
                        EnableAnimation = false,
                        Color = SeriesColor,
                        TooltipTemplate = TooltipTemplate
                    };

                    if (AddExtraYAxis)
                    {
                        series.YAxis = new NumericalAxis
                        {
                            OpposedPosition = OpposedPosition,
                            ShowMajorGridLines = false,
                            Title = new Syncfusion.SfChart.XForms.ChartAxisTitle
                            {
                                Text = ChartAxisTitle,
                            }
                        };
                    }

                    return series;
                }

                /// <summary>
                /// Applies the same settings as GenerateColumnSeries to a line series, with no data
                /// markers.
                /// </summary>
                private static LineSeries GenerateLineSeries(bool AddExtraYAxis, bool OpposedPosition, string ChartAxisTitle, Color SeriesColor, DataTemplate TooltipTemplate)
                {
                    LineSeries series = new LineSeries
                    {
                        ListenPropertyChange = true,
                        XBindingPath = "Date",
                        YBindingPath = "Value",
                        EnableTooltip = true,
                        EnableAnimation = false,
                        Color = SeriesColor,
                        TooltipTemplate = TooltipTemplate
                    };

                    if (AddExtraYAxis)
                    {
                        series.YAxis = new NumericalAxis
                        {
                            OpposedPosition = OpposedPosition,
                            ShowMajorGridLines = false,
                            Title = new Syncfusion.SfChart.XForms.ChartAxisTitle
                            {
                                Text = ChartAxisTitle,
                            }
                        };
                    }

                    return series;
                }

                /// <summary>
                /// Unlike the first overload, this one adds the finished series to chartSeries
                /// itself, takes its color and tooltip from shared styles, and works out the axis
                /// side and range instead of taking them as arguments.
                /// </summary>
                public static void GenerateSeries(UserSession userSession, ChartSeriesCollection chartSeries, ChartType chartType, long idDataType, bool separateYAxis, string yAxisTitle, string bindingPath, BindingMode bindingMode, object bindingSource)
                {
                    XyDataSeries dataSeries;
                    Binding binding = new Binding(bindingPath, bindingMode);
                    binding.Source = bindingSource;

                    // In this overload Column is the fallback for any unlisted chart type, the
                    // reverse of the first GenerateSeries.
                    switch (chartType)
                    {
                        case ChartType.Column:
                        default:
                            {
                                dataSeries = new ColumnSeries();
                                break;
                            }
                        case ChartType.Line:
                            {
                                dataSeries = new LineSeries();
                                // Only line series get markers: 5 by 5, with no labels, in the
                                // same color as the line.
                                dataSeries.DataMarker = new ChartDataMarker
                                {
                                    ShowLabel = false,
                                    ShowMarker = true,
                                    MarkerWidth = 5,
                                    MarkerHeight = 5,
                                    MarkerColor = GUIComponent.SyncFusion.Chart.SeriesColorDictionary.ContainsKey(idDataType) ? GUIComponent.SyncFusion.Chart.SeriesColorDictionary[idDataType] : StyleManager.GetStyleElement<Color>("Primary")
                                };
                                break;
                            }
                    }

                    dataSeries.SetBinding(ChartSeries.ItemsSourceProperty, binding);
                    dataSeries.XBindingPath = "Date";
                    dataSeries.YBindingPath = "Value";
                    dataSeries.EnableTooltip = true;
                    dataSeries.EnableAnimation = false;
                    dataSeries.Color = GUIComponent.SyncFusion.Chart.SeriesColorDictionary.ContainsKey(idDataType) ? GUIComponent.SyncFusion.Chart.SeriesColorDictionary[idDataType] : StyleManager.GetStyleElement<Color>("Primary");
                    // The tooltip comes from the style element named ChartTooltipTeplate instead
                    // of the template built in code by the first overload.
                    dataSeries.TooltipTemplate = StyleManager.GetStyleElement<DataTemplate>("ChartTooltipTeplate");

                    // Without a separate axis, the series shares the chart's primary Y axis and no
                    // range lookup is done.
                    if (!separateYAxis)
                    {
                        chartSeries.Add(dataSeries);
                        return;
                    }

                    // Axis sides alternate by how many series are already in the collection: with
                    // 0 present the new axis is opposed, with 1 it is not, and with 2 it is
                    // opposed again. Series on the shared axis count as well, so the side depends
                    // on every earlier addition.
                    bool opposedPosition = (chartSeries.Count % 2) == 0;

                    // Each null-conditional step yields null when the session has no format group,
                    // no entry for idDataType or no output format, which leaves Maximum and
                    // Minimum null on the axis.
                    double? Maximum = userSession.DataTypeFormatGroup?.TryGetValue(idDataType)?.DataTypeFormatOut?.NumberMaxValue;
                    double? Minimum = userSession.DataTypeFormatGroup?.TryGetValue(idDataType)?.DataTypeFormatOut?.NumberMinValue;

                    dataSeries.YAxis = new NumericalAxis
                    {
                        OpposedPosition = opposedPosition,
                        Maximum = Maximum,
                        Minimum = Minimum,
                        ShowMajorGridLines = false,
                        Title = new ChartAxisTitle
                        {
                            Text = yAxisTitle,
                        }
                    };

                    chartSeries.Add(dataSeries);
                }

                /// <summary>
                /// Maps standard .NET date format letters to the DateTimeFormatInfo property that
                /// holds the matching culture pattern; letters not listed are treated as custom
                /// formats.
                /// </summary>
                private static Dictionary<string, string> DateTimeFormatDictionary = new Dictionary<string, string>
                {
                    { "t", "ShortTimePattern" },
                    { "d", "ShortDatePattern" },
                    { "T", "LongTimePattern" },
                    { "D", "LongDatePattern" },
                    { "F", "FullDateTimePattern" },
                    { "m", "MonthDayPattern" },
                    { "y", "YearMonthPattern" },
                    { "s", "SortableDateTimePattern" },
                    { "u", "UniversalSortableDateTimePattern" },
                };

                /// <summary>
                /// Cache from property name to resolved pattern, filled by TranslateDateTimeFormat.
                /// </summary>
                private static Dictionary<string, string> TranslatedDateTimeFormatDictionary = new Dictionary<string, string>();

                public static string TranslateDateTimeFormat(string standardDateTimeFormat)
                {
                    // Anything not in the letter table, such as "dd.MM", is returned unchanged.
                    if (!DateTimeFormatDictionary.ContainsKey(standardDateTimeFormat))
                        return standardDateTimeFormat;

                    if (TranslatedDateTimeFormatDictionary.ContainsKey(DateTimeFormatDictionary[standardDateTimeFormat]))
                        return TranslatedDateTimeFormatDictionary[DateTimeFormatDictionary[standardDateTimeFormat]];

                    string customFormat = string.Empty;

                    System.Globalization.DateTimeFormatInfo dateTimeFormatInfo = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                    // Reads the pattern by reflection, using the property name from the table; for
                    // "d" under en-US this gives "M/d/yyyy". Every name in the table is a
                    // DateTimeFormatInfo property, so the lookup finds one.
                    PropertyInfo propertyInfo = dateTimeFormatInfo.GetType().GetTypeInfo().DeclaredProperties.FirstOrDefault(x => x.Name == DateTimeFormatDictionary[standardDateTimeFormat]);
                    customFormat = propertyInfo.GetValue(dateTimeFormatInfo)?.ToString();

                    // An empty pattern falls back to the letter itself and is not cached, so the
                    // lookup runs again on the next call.
                    if (string.IsNullOrEmpty(customFormat))
                    {
                        return standardDateTimeFormat;
                    }

                    // Later calls for the same letter return this cached pattern without using
                    // reflection.
                    TranslatedDateTimeFormatDictionary.Add(DateTimeFormatDictionary[standardDateTimeFormat], customFormat);

                    return customFormat;
                }
            } 
        }
    }
}
