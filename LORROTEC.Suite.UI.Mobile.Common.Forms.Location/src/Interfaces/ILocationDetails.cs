using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Interfaces
{
    /// <summary>
    ///     Location Details Model ViewModel Interface
    /// </summary>
    public interface ILocationDetails
    {
        /// <summary>
        ///     Get the name of the location
        /// </summary>
        string LocationName { get; }

        /// <summary>
        ///     Get the given location address
        /// </summary>
        string LocationAddress { get; }

        /// <summary>
        ///     Get the location last readout date
        /// </summary>
        string LastReadout { get; }

        /// <summary>
        ///     Get or Set current meter index.
        /// </summary>
        int currentMeterIndex { get; set; }

        /// <summary>
        ///     Get the location meter index
        /// </summary>
        string MeterIndex { get; }

        /// <summary>
        ///     Get the location device status (true - defective, false - not defective)
        /// </summary>
        bool DeviceStatus { get; }

        /// <summary>
        ///     Get the image according to the given device status
        /// </summary>
        /// <returns>Device status image</returns>
        ImageSource DeviceStatusImage { get; }

        /// <summary>
        ///     Get the color code according to the given device status
        /// </summary>
        /// <returns>Device status color code</returns>
        string DeviceStatusColor { get; }

        /// <summary>
        ///     Get the location fuel status
        /// </summary>
        string FuelStatus { get; }

        /// <summary>
        /// Values
        /// </summary>
        List<ValueItem> Values { get; }

        /// <summary>
        /// Plot width
        /// </summary>
        int PlotWidth { get; set; }

        /// <summary>
        /// Get background image
        /// </summary>
        ImageSource BackgroundImage { get; }

        /// <summary>
        /// Height of the values list, exposed so the view can size the list to fit.
        /// </summary>
        int ListViewHeight { get; }

        /// <summary>
        /// Keyed by data type ID. Each entry pairs a label with that series' points.
        /// </summary>
        Dictionary<long, System.Tuple<string, ObservableCollection<ChartSource>>> CollectionsDict { get; set; }
        /// <summary>
        /// Caches chart series per plot range, so switching ranges can reuse data already
        /// generated.
        /// </summary>
        Dictionary<PlotRange, Dictionary<long, ObservableCollection<ChartSource>>> ChartData { get; set; }
        /// <summary>
        /// Builds series for the given time window, keyed by data type ID, for the given range.
        /// </summary>
        Dictionary<long, ObservableCollection<ChartSource>> GenerateChart(
            System.DateTime startTime,
            System.DateTime endTime,
            PlotRange plotRange);
        /// <summary>
        /// Set when the chart has no points, so the view can show a no-data message instead.
        /// </summary>
        bool ShowNoDataInfo { get; set; }

        /// <summary>
        /// Fixed slots for up to four plotted series bound by the view.
        /// </summary>
        ObservableCollection<ChartSource> Measurements1 { get; set; }
        ObservableCollection<ChartSource> Measurements2 { get; set; }
        ObservableCollection<ChartSource> Measurements3 { get; set; }
        ObservableCollection<ChartSource> Measurements4 { get; set; }

        /// <summary>
        /// Raises a change notification for the named chart property.
        /// </summary>
        void RefreshChart(string propertyName = null);
    }
}
