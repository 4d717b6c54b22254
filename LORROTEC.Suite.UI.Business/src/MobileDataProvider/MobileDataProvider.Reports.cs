/*
 * Holds cache state for the mobile data provider's report, data-archive, data-source,
 * temperature-coefficient, transmission-driver and packet-hour entities. Each entity gets an
 * IsFullCache flag, a CacheEnabled flag and, for most, a list of loaded objects. All members are
 * auto-properties with no initializers, so every flag starts false and every list starts null
 * until assigned. Most members are virtual so a derived provider can override them, with a few
 * exceptions.
 */
#region Using
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
#endregion

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    /// <summary>
    /// Mobile implementation of IDataProvider. Reads and writes to the Mobile's SQLite database.
    /// </summary>
    public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
    {
        /// <summary>
        /// The two refuel data flags describe the RefuelData list below, but nothing here links
        /// them, so assigning the list changes neither flag.
        /// </summary>
        public virtual bool RefuelDataIsFullCache { get; set; }
        /// <summary>
        /// This flag is not virtual, unlike the full-cache flag above it, so a subclass cannot
        /// override it. The same holds for the CacheEnabled flags of report performance, missing
        /// analog readouts, transmission driver performance and every packet-hour group.
        /// </summary>
        public bool RefuelDataCacheEnabled { get; set; }
        public virtual List<OpRefuelData> RefuelData { get; set; }

        public virtual bool ReportIsFullCache { get; set; }
        public virtual bool ReportCacheEnabled { get; set; }
        public virtual List<OpReport> Report { get; set; }

        public virtual bool ReportDataIsFullCache { get; set; }
        public virtual bool ReportDataCacheEnabled { get; set; }
        /// <summary>
        /// Like the other lists here, this one has no setter logic, so a caller that reads it
        /// before assignment gets null, not an empty list.
        /// </summary>
        public virtual List<OpReportData> ReportData { get; set; }

        public virtual bool ReportParamIsFullCache { get; set; }
        public virtual bool ReportParamCacheEnabled { get; set; }
        public virtual List<OpReportParam> ReportParam { get; set; }

        public virtual bool ReportPerformanceIsFullCache { get; set; }
        public bool ReportPerformanceCacheEnabled { get; set; }
        public virtual List<OpReportPerformance> ReportPerformance { get; set; }

        public virtual bool ReportTypeIsFullCache { get; set; }
        public virtual bool ReportTypeCacheEnabled { get; set; }
        public virtual List<OpReportType> ReportType { get; set; }

        public virtual bool DataArchIsFullCache { get; set; }
        public virtual bool DataArchCacheEnabled { get; set; }
        public virtual List<OpDataArch> DataArch { get; set; }

        public virtual bool DataSourceIsFullCache { get; set; }
        public virtual bool DataSourceCacheEnabled { get; set; }
        public virtual List<OpDataSource> DataSource { get; set; }

        public virtual bool DataSourceTypeIsFullCache { get; set; }
        public virtual bool DataSourceTypeCacheEnabled { get; set; }
        public virtual List<OpDataSourceType> DataSourceType { get; set; }

        public virtual bool DataMissingAnalogReadoutsIsFullCache { get; set; }
        public bool DataMissingAnalogReadoutsCacheEnabled { get; set; }
        public virtual List<OpDataMissingAnalogReadouts> DataMissingAnalogReadouts { get; set; }

        public virtual bool TemperatureCoefficientIsFullCache { get; set; }
        public virtual bool TemperatureCoefficientCacheEnabled { get; set; }
        public virtual List<OpTemperatureCoefficient> TemperatureCoefficient { get; set; }

        /// <summary>
        /// All three members of this group carry a DW suffix, unlike every other group in this
        /// file.
        /// </summary>
        public virtual bool TransmissionDriverIsFullCacheDW { get; set; }
        public virtual bool TransmissionDriverCacheEnabledDW { get; set; }
        public virtual List<OpTransmissionDriver> TransmissionDriverDW { get; set; }

        public virtual bool TransmissionDriverPerformanceIsFullCache { get; set; }
        public bool TransmissionDriverPerformanceCacheEnabled { get; set; }
        public virtual List<OpTransmissionDriverPerformance> TransmissionDriverPerformance { get; set; }

        /// <summary>
        /// This group and the packet-hour groups below it have only the two flags and no list
        /// property in this class.
        /// </summary>
        public virtual bool PacketHourTransmissionDriverIsFullCache { get; set; }
        public bool PacketHourTransmissionDriverCacheEnabled { get; set; }

        public virtual bool PacketHourAddressIsFullCache { get; set; }
        public bool PacketHourAddressCacheEnabled { get; set; }

        public virtual bool PacketHourDeviceIsFullCache { get; set; }
        public bool PacketHourDeviceCacheEnabled { get; set; }

        public virtual bool PacketTrashHourAddressIsFullCache { get; set; }
        public bool PacketTrashHourAddressCacheEnabled { get; set; }

        public virtual bool PacketTrashHourDeviceIsFullCache { get; set; }
        public bool PacketTrashHourDeviceCacheEnabled { get; set; }

        /// <summary>
        /// As with the other packet groups, both flags default to false, and only the IsFullCache
        /// flag is virtual.
        /// </summary>
        public virtual bool PacketTrashHourTransmissionDriverIsFullCache { get; set; }
        public bool PacketTrashHourTransmissionDriverCacheEnabled { get; set; }
    }
}
