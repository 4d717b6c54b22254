/*
 * Holds, in one part of the partial MobileDataProvider class, per-record-type cache state for
 * route, schedule, seal and service records. Each record type gets a pair of boolean flags and a
 * list, all plain auto-properties with no logic of their own. Nothing here reads or writes these
 * values, so whatever fills the lists or checks the flags lives in other parts of the class or in
 * its callers. With no initializers, each list starts as null and each flag as false until
 * something assigns them.
 */
using System.Collections.Generic;
using LORROTEC.Suite.Services.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : Objects.Util.IMobileDataProvider, IDataProvider
    {
        #region OpRouteType

        /// <summary>
        /// Virtual, like the list below it, so a derived provider can override how this flag is
        /// stored or computed; the CacheEnabled flag beside it is not virtual and cannot be
        /// overridden.
        /// </summary>
        public virtual bool RouteTypeIsFullCache { get; set; }
        /// <summary>
        /// Independent of the other two members: setting it changes neither the IsFullCache flag
        /// nor the list.
        /// </summary>
        public bool RouteTypeCacheEnabled { get; set; }
        /// <summary>
        /// Starts null, so readers must check for null before enumerating; assigning a list stores
        /// that reference, so later changes to the caller's list show up here too.
        /// </summary>
        public virtual List<OpRouteType> RouteType { get; set; }

        #endregion

        #region OpRouteTypeActionType

        public virtual bool RouteTypeActionTypeIsFullCache { get; set; }
        public bool RouteTypeActionTypeCacheEnabled { get; set; }
        public virtual List<OpRouteTypeActionType> RouteTypeActionType { get; set; }

        #endregion

        #region OpSchedule

        /// <summary>
        /// Same shape as the route regions above: a virtual flag, a non-virtual enable flag and a
        /// virtual list, defaulting to false, false and null.
        /// </summary>
        public virtual bool ScheduleIsFullCache { get; set; }
        public bool ScheduleCacheEnabled { get; set; }
        public virtual List<OpSchedule> Schedule { get; set; }

        #endregion

        #region OpScheduleType

        public virtual bool ScheduleTypeIsFullCache { get; set; }
        public bool ScheduleTypeCacheEnabled { get; set; }
        public virtual List<OpScheduleType> ScheduleType { get; set; }

        #endregion

        #region OpSeal

        public virtual bool SealIsFullCache { get; set; }
        public bool SealCacheEnabled { get; set; }
        public virtual List<OpSeal> Seal { get; set; }

        #endregion

        #region OpService

        public virtual bool ServiceIsFullCache { get; set; }
        public bool ServiceCacheEnabled { get; set; }
        public virtual List<OpService> Service { get; set; }

        #endregion

        #region OpServiceActionResult

        public virtual bool ServiceActionResultIsFullCache { get; set; }
        public bool ServiceActionResultCacheEnabled { get; set; }
        public virtual List<OpServiceActionResult> ServiceActionResult { get; set; }

        #endregion

        #region OpServiceData

        public virtual bool ServiceDataIsFullCache { get; set; }
        public bool ServiceDataCacheEnabled { get; set; }
        public virtual List<OpServiceData> ServiceData { get; set; }

        #endregion

        #region OpServiceCustom

        public virtual bool ServiceCustomIsFullCache { get; set; }
        public bool ServiceCustomCacheEnabled { get; set; }
        public virtual List<OpServiceCustom> ServiceCustom { get; set; }

        #endregion

        #region OpServiceCustomData

        public virtual bool ServiceCustomDataIsFullCache { get; set; }
        public bool ServiceCustomDataCacheEnabled { get; set; }
        public virtual List<OpServiceCustomData> ServiceCustomData { get; set; }

        #endregion

        #region OpServiceInPackage

        public virtual bool ServiceInPackageIsFullCache { get; set; }
        public bool ServiceInPackageCacheEnabled { get; set; }
        public virtual List<OpServiceInPackage> ServiceInPackage { get; set; }

        #endregion

        #region OpServiceList

        public virtual bool ServiceListIsFullCache { get; set; }
        public bool ServiceListCacheEnabled { get; set; }
        public virtual List<OpServiceList> ServiceList { get; set; }

        #endregion

        #region OpServiceListData

        public virtual bool ServiceListDataIsFullCache { get; set; }
        public bool ServiceListDataCacheEnabled { get; set; }
        public virtual List<OpServiceListData> ServiceListData { get; set; }

        #endregion

        #region OpServiceListDevice

        public virtual bool ServiceListDeviceIsFullCache { get; set; }
        public bool ServiceListDeviceCacheEnabled { get; set; }
        public virtual List<OpServiceListDevice> ServiceListDevice { get; set; }

        #endregion

        #region OpServiceListDeviceData

        public virtual bool ServiceListDeviceDataIsFullCache { get; set; }
        public bool ServiceListDeviceDataCacheEnabled { get; set; }
        public virtual List<OpServiceListDeviceData> ServiceListDeviceData { get; set; }

        #endregion

        #region OpServiceDiagnosticResult

        public virtual bool ServiceDiagnosticResultIsFullCache { get; set; }
        public bool ServiceDiagnosticResultCacheEnabled { get; set; }
        /// <summary>
        /// As in every region here, the setters are public with no checks, so any caller may
        /// replace the list or change a flag at any time, and nothing keeps the flags in step with
        /// the list contents.
        /// </summary>
        public virtual List<OpServiceDiagnosticResult> ServiceDiagnosticResult { get; set; }

        #endregion
    }
}
