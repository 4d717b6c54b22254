/*
 * Holds the cache state of the mobile data provider for location, mapping, module, monitoring,
 * problem class and refuel data, as auto-implemented properties. Each entity kind gets one or two
 * boolean flags and, in most regions, a list of its objects. No property here runs logic: each
 * getter returns and each setter stores a backing value, so these flags and lists are state shared
 * with the other parts of this partial class. Virtual properties can be overridden by a derived
 * provider, while the get-only lists can only be replaced from a constructor.
 */
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;
using LORROTEC.Suite.UI.Business.Objects.Util;
using OpMapping = LORROTEC.Suite.UI.Business.Objects.DW.OpMapping;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        #region OpData
        #endregion

        #region OpOpLocationKpi
        /// <summary>
        /// Both the full-cache flag and the list are virtual, but the enabled flag beside them is
        /// not, so a subclass can redirect where the KPI list and its completeness flag come from
        /// but not the enabled switch.
        /// </summary>
        public virtual bool LocationKpiIsFullCache { get; set; }
        public bool LocationKpiCacheEnabled { get; set; }
        public virtual List<OpLocationKpi> LocationKpi { get; set; }
        #endregion
        #region OpOpLocationDistance
        public virtual bool LocationDistanceIsFullCache { get; set; }
        public virtual List<OpLocationDistance> LocationDistance { get; set; }
        #endregion
        #region OpMappingDW
        /// <summary>
        /// Unlike the location regions, none of these three are virtual, so a derived provider
        /// cannot intercept them.
        /// </summary>
        public bool MappingIsFullCacheDW { get; set; }
        public bool MappingCacheEnabledDW { get; set; }
        public List<OpMapping> MappingDW { get; set; }
        #endregion
        #region OpOpModuleHistory
        public virtual bool ModuleHistoryIsFullCache { get; set; }
        public bool ModuleHistoryCacheEnabled { get; set; }
        public virtual List<OpModuleHistory> ModuleHistory { get; set; }
        #endregion
        #region ModulePerformance
        public bool ModulePerformanceCacheEnabled { get; set; }
        /// <summary>
        /// A get-only auto-property can be assigned only in a constructor or initializer, so
        /// callers may add or remove items but cannot swap the list; if no constructor assigns it,
        /// every read returns null.
        /// </summary>
        public List<OpModulePerformance> ModulePerformance { get; }
        #endregion
        #region MonitoringAlarmDW
        public bool MonitoringAlarmCacheEnabledDW { get; set; }
        public List<OpMonitoringAlarm> MonitoringAlarmDW { get; }
        #endregion
        #region MonitoringAlarmTypeDW
        public bool MonitoringAlarmTypeCacheEnabledDW { get; set; }
        public List<OpMonitoringAlarmType> MonitoringAlarmTypeDW { get; }
        #endregion
        #region MonitoringAlarmTypeDataDW
        public bool MonitoringAlarmTypeDataCacheEnabledDW { get; set; }
        public List<OpMonitoringAlarmTypeData> MonitoringAlarmTypeDataDW { get; }
        #endregion
        #region MonitoringWatcherDW
        public bool MonitoringWatcherCacheEnabledDW { get; set; }
        #endregion
        #region MonitoringWatcherAlarmDW
        public bool MonitoringWatcherAlarmCacheEnabledDW { get; set; }
        public List<OpMonitoringWatcherAlarm> MonitoringWatcherAlarmDW { get; }
        #endregion
        #region MonitoringWatcherAlarmDataDW
        public bool MonitoringWatcherAlarmDataCacheEnabledDW { get; set; }
        public List<OpMonitoringWatcherAlarmData> MonitoringWatcherAlarmDataDW { get; }
        #endregion
        #region MonitoringWatcherAlarmHistoryDW
        public bool MonitoringWatcherAlarmHistoryCacheEnabledDW { get; set; }
        public List<OpMonitoringWatcherAlarmHistory> MonitoringWatcherAlarmHistoryDW { get; }
        #endregion
        #region MonitoringWatcherAlarmHistoryDataDW
        public bool MonitoringWatcherAlarmHistoryDataCacheEnabledDW { get; set; }
        public List<OpMonitoringWatcherAlarmHistoryData> MonitoringWatcherAlarmHistoryDataDW { get; }
        #endregion
        #region MonitoringWatcherDataDW
        public bool MonitoringWatcherDataCacheEnabledDW { get; set; }
        #endregion
        #region MonitoringWatcherTypeDW
        public bool MonitoringWatcherTypeCacheEnabledDW { get; set; }
        #endregion
        #region OpOpProblemClass
        public virtual bool ProblemClassIsFullCache { get; set; }
        public bool ProblemClassCacheEnabled { get; set; }
        public virtual List<OpProblemClass> ProblemClass { get; set; }
        #endregion
        #region OpOpRefuel
        /// <summary>
        /// These properties have public setters, so any caller can replace the list or flip either
        /// flag.
        /// </summary>
        public virtual bool RefuelIsFullCache { get; set; }
        public bool RefuelCacheEnabled { get; set; }
        public virtual List<OpRefuel> Refuel { get; set; }
        #endregion

    }
}
