using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Measure = LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper.Measure;
using MeasureCollection = LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper.MeasureCollection;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models
{
    /// <summary>
    /// One carousel page of the location details: a meter of the location (or the location itself)
    /// with its last readout, fuel and device status, its values and the chart of its measurements.
    /// The readout, fuel and device status are the location's list values (LocationModel).
    /// </summary>
    public class LocationDetailsModel : ILocationDetails, INotifyPropertyChanged
    {
        /// <summary>
        /// Height of one row of the values list (the row template asks for 36).
        /// </summary>
        private const int ValueRowHeight = 36;

        private bool showNoDataInfo;
        private View chartContent;
        private LocationModel locationRow;

        public event PropertyChangedEventHandler PropertyChanged;

        protected UserSession UserSession { get; set; }

        public OpLocation Location { get; set; }

        /// <summary>
        /// The meter shown on this page; null for a page of the whole location.
        /// </summary>
        public OpMeter Meter { get; set; }

        /// <summary>
        /// Page of a location with one meter: the first meter that is not a tank is shown.
        /// </summary>
        public LocationDetailsModel(UserSession session, OpLocation location)
            : this(session, location, location?.CurrentMeters?.FirstOrDefault(q => q.IdMeterType != (int)MeterType.Tank))
        {
        }

        public LocationDetailsModel(UserSession session, OpLocation location, OpMeter meter)
        {
            UserSession = session;
            Location = location;
            Meter = meter;
            PlotWidth = 350;
            CollectionsDict = new Dictionary<long, Tuple<string, ObservableCollection<ChartSource>>>();
            ChartData = new Dictionary<PlotRange, Dictionary<long, ObservableCollection<ChartSource>>>();
            Measurements1 = new ObservableCollection<ChartSource>();
            Measurements2 = new ObservableCollection<ChartSource>();
            Measurements3 = new ObservableCollection<ChartSource>();
            Measurements4 = new ObservableCollection<ChartSource>();
        }

        /// <summary>
        /// The location's row of the location list, built on first use; null when the location's
        /// view values cannot be read.
        /// </summary>
        protected LocationModel LocationRow
        {
            get
            {
                if (locationRow == null && Location != null)
                {
                    try
                    {
                        locationRow = new LocationModel(UserSession, Location);
                    }
                    catch (Exception ex)
                    {
                        MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.Exception, ex);
                    }
                }

                return locationRow;
            }
        }

        public string LocationName => Location?.Name;

        public string LocationAddress => string.IsNullOrEmpty(Location?.FullAddress) ? Location?.Address : Location.FullAddress;

        public string LastReadout => LocationRow?.LastReadout ?? TranslateExtension.ResourceManager.GetString("EmptyValuePlaceholder");

        public int currentMeterIndex { get; set; }

        /// <summary>
        /// Number of the page's meter, counted from 1.
        /// </summary>
        public virtual string MeterIndex => (currentMeterIndex + 1).ToString();

        public bool DeviceStatus => LocationRow?.DeviceStatus ?? false;

        public ImageSource DeviceStatusImage => StyleManager.GetImageSource(DeviceStatus ? "deviceStatusError.png" : "deviceStatusOK.png");

        public string DeviceStatusColor => DeviceStatus ? "#FF870909" : StyleManager.GetStyleElement<string>("CompanyColorAlpha");

        /// <summary>
        /// The fuel level of the location; a missing value (-1) shows the empty placeholder.
        /// </summary>
        public string FuelStatus
        {
            get
            {
                try
                {
                    double? value = LocationRow?.FuelStatus;
                    if (value == null || value.Value == -1)
                    {
                        return TranslateExtension.ResourceManager.GetString("EmptyValuePlaceholder");
                    }

                    return value.Value.ToString("0.##");
                }
                catch (Exception)
                {
                    return TranslateExtension.ResourceManager.GetString("EmptyValuePlaceholder");
                }
            }
        }

        /// <summary>
        /// The meter's own values: serial number, tank name, capacity and installation date, the
        /// ones that are set.
        /// </summary>
        public virtual List<ValueItem> Values
        {
            get
            {
                List<ValueItem> values = new List<ValueItem>();
                if (Meter == null)
                {
                    return values;
                }

                AddValue(values, "MeterSerialNbr", Meter.MeterSerialNbr);
                AddValue(values, "TankName", Meter.TankName);
                AddValue(values, "TankCapacity", Meter.TankCapacity?.ToString("0.##"));
                AddValue(values, "InstallationDate", Meter.InstallationDate?.ToString("d"));
                return values;
            }
        }

        public int PlotWidth { get; set; }

        public ImageSource BackgroundImage => StyleManager.GetImageSource("listview.jpg", ResourceType.Background);

        public int ListViewHeight => (Values?.Count ?? 0) * ValueRowHeight;

        public Dictionary<long, Tuple<string, ObservableCollection<ChartSource>>> CollectionsDict { get; set; }

        public Dictionary<PlotRange, Dictionary<long, ObservableCollection<ChartSource>>> ChartData { get; set; }

        public bool ShowNoDataInfo
        {
            get { return showNoDataInfo; }
            set
            {
                if (showNoDataInfo == value)
                {
                    return;
                }

                showNoDataInfo = value;
                OnPropertyChanged(nameof(ShowNoDataInfo));
            }
        }

        public ObservableCollection<ChartSource> Measurements1 { get; set; }
        public ObservableCollection<ChartSource> Measurements2 { get; set; }
        public ObservableCollection<ChartSource> Measurements3 { get; set; }
        public ObservableCollection<ChartSource> Measurements4 { get; set; }

        /// <summary>
        /// The chart of the page: a date axis and one line series per charted data type, each
        /// bound to its Measurements slot. Built on first use and again after RefreshChart.
        /// </summary>
        public View ChartContent
        {
            get
            {
                if (chartContent == null)
                {
                    chartContent = CreateChart();
                }

                return chartContent;
            }
            set
            {
                chartContent = value;
                OnPropertyChanged(nameof(ChartContent));
            }
        }

        /// <summary>
        /// Reads the measurements of the page's meter (or of the whole location) for the charted
        /// data types and keeps those between startTime and endTime, in time order, one series per
        /// data type. Each data type gets its CollectionsDict entry (up to four slots).
        /// </summary>
        public Dictionary<long, ObservableCollection<ChartSource>> GenerateChart(DateTime startTime, DateTime endTime, PlotRange plotRange)
        {
            Dictionary<long, ObservableCollection<ChartSource>> result = new Dictionary<long, ObservableCollection<ChartSource>>();
            long[] dataTypes = GetChartDataTypes();
            if (dataTypes.Length == 0 || Location == null)
            {
                return result;
            }

            MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.MeasureDateTimeRange, MobileLogger.Params(startTime, endTime));
            List<MeasureCollection> measures = UserSession.MobileDataProvider.GetMeasuremenFilter(
                IdLocation: Meter == null ? new long[] { Location.IdLocation } : null,
                IdMeter: Meter != null ? new long[] { Meter.IdMeter } : null,
                IdDataType: dataTypes) as List<MeasureCollection>;
            MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.MeasureCount, MobileLogger.Params(measures?.Count ?? 0));

            foreach (MeasureCollection collection in measures ?? new List<MeasureCollection>())
            {
                if (!result.ContainsKey(collection.IdDataType))
                {
                    result.Add(collection.IdDataType, new ObservableCollection<ChartSource>());
                }

                foreach (var measure in (collection.Measures ?? new List<Measure>())
                    .Where(q => q.Time >= startTime && q.Time <= endTime)
                    .OrderBy(q => q.Time))
                {
                    result[collection.IdDataType].Add(new ChartSource(measure.Time, ToDouble(measure.Value), string.Empty));
                }

                AddSeries(collection.IdDataType);
            }

            return result;
        }

        /// <summary>
        /// Drops the built chart so that it is built again with the series known now, and tells
        /// the bound view (on the main thread) that the property has changed.
        /// </summary>
        public void RefreshChart(string propertyName = null)
        {
            if (propertyName == null || propertyName == nameof(ChartContent))
            {
                chartContent = null;
            }

            Device.BeginInvokeOnMainThread(() => OnPropertyChanged(propertyName ?? nameof(ChartContent)));
        }

        /// <summary>
        /// The charted data type: the fuel level column of the location list for the location's
        /// meter type class.
        /// </summary>
        protected virtual long[] GetChartDataTypes()
        {
            try
            {
                LocationModel row = LocationRow;
                if (row == null || !LocationModel.ColumnDataTypeDict.ContainsKey(row.MeterTypeClass))
                {
                    return new long[0];
                }

                string columnName = LocationModel.ColumnDataTypeDict[row.MeterTypeClass].Item1?.ToString();
                OpViewColumn column = UserSession.ActiveViewDefinitions[ReferenceType.METER].Columns.FirstOrDefault(q => q.Name == columnName);
                return column == null ? new long[0] : new long[] { column.IdDataType };
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.Exception, ex);
                return new long[0];
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gives the data type the next free Measurements slot; a fifth data type gets none.
        /// </summary>
        private void AddSeries(long idDataType)
        {
            if (CollectionsDict.ContainsKey(idDataType))
            {
                return;
            }

            ObservableCollection<ChartSource> slot = GetSlot(CollectionsDict.Count);
            if (slot == null)
            {
                return;
            }

            CollectionsDict.Add(idDataType, new Tuple<string, ObservableCollection<ChartSource>>(Resources.Resources.FuelStatus, slot));
        }

        private ObservableCollection<ChartSource> GetSlot(int index)
        {
            switch (index)
            {
                case 0: return Measurements1;
                case 1: return Measurements2;
                case 2: return Measurements3;
                case 3: return Measurements4;
                default: return null;
            }
        }

        private View CreateChart()
        {
            SfChart chart = GUIComponent.SyncFusion.Chart.GenerateChart();
            chart.PrimaryAxis = GUIComponent.SyncFusion.Chart.GenerateDateTimeAxis(DateTimeIntervalType.Auto, 1, -45, "d");
            chart.SecondaryAxis = new NumericalAxis { ShowMajorGridLines = false };

            int index = 0;
            foreach (var entry in CollectionsDict)
            {
                index++;
                GUIComponent.SyncFusion.Chart.GenerateSeries(UserSession, chart.Series, ChartType.Line, entry.Key, false, entry.Value.Item1, "Measurements" + index, BindingMode.OneWay, this);
            }

            return chart;
        }

        private static void AddValue(List<ValueItem> values, string key, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            values.Add(new ValueItem(Resources.Resources.ResourceManager.GetString(key) ?? key, value));
        }

        /// <summary>
        /// A measured value as a number; a value that is not a number is NaN (the view treats a
        /// series of only NaN points as no data).
        /// </summary>
        private static double ToDouble(object value)
        {
            if (value == null)
            {
                return double.NaN;
            }

            return double.TryParse(value.ToString().Replace(",", "."), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double result) ? result : double.NaN;
        }
    }
}
