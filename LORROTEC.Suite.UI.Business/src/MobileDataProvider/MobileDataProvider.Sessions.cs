/*
 * Groups of public auto-properties that hold, for each session, service and shipping entity type,
 * a list of objects next to two boolean flags named after the same type. None of the properties
 * has logic, so nothing here links a flag to its list or checks one against the other. Callers set
 * and read the flags and lists on their own, in any order. Until something assigns them, every
 * list is null and every flag is false.
 */
using System.Collections.Generic;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
    {

        /// <summary>
        /// The IsFullCache flags are virtual, so a subclass can override them, while the matching
        /// CacheEnabled flags are not virtual and always behave as plain stored values.
        /// </summary>
        public virtual bool ServiceListDeviceActionIsFullCache { get; set; }
        public bool ServiceListDeviceActionCacheEnabled { get; set; }

		/// <summary>
		/// The getter creates no list, so reading this before any assignment returns null, not an
		/// empty list; callers must check for null before they enumerate or add to it.
		/// </summary>
		public virtual List<OpServiceListDeviceAction> ServiceListDeviceAction
		{
			get;set;
}

        public virtual bool ServiceListDeviceActionDetailsIsFullCache { get; set; }
        public bool ServiceListDeviceActionDetailsCacheEnabled { get; set; }

		public virtual List<OpServiceListDeviceActionDetails> ServiceListDeviceActionDetails
		{
			get;set;
}

        public virtual bool ServiceListDeviceDiagnosticIsFullCache { get; set; }
        public bool ServiceListDeviceDiagnosticCacheEnabled { get; set; }

		public virtual List<OpServiceListDeviceDiagnostic> ServiceListDeviceDiagnostic
		{
			get;set;
}

        public virtual bool ServicePackageIsFullCache { get; set; }
        public bool ServicePackageCacheEnabled { get; set; }

		public virtual List<OpServicePackage> ServicePackage
		{
			get;set;
}

        public virtual bool ServicePackageDataIsFullCache { get; set; }
        public bool ServicePackageDataCacheEnabled { get; set; }

		public virtual List<OpServicePackageData> ServicePackageData
		{
			get;set;
}

        public virtual bool ServiceReferenceTypeIsFullCache { get; set; }
        public bool ServiceReferenceTypeCacheEnabled { get; set; }

		public virtual List<OpServiceReferenceType> ServiceReferenceType
		{
			get;set;
}

        public virtual bool ServiceSummaryIsFullCache { get; set; }
        public bool ServiceSummaryCacheEnabled { get; set; }

		public virtual List<OpServiceSummary> ServiceSummary
		{
			get;set;
}

        public virtual bool ServiceSummaryDataIsFullCache { get; set; }
        public bool ServiceSummaryDataCacheEnabled { get; set; }

		public virtual List<OpServiceSummaryData> ServiceSummaryData
		{
			get;set;
}

        public virtual bool SessionIsFullCache { get; set; }
        public bool SessionCacheEnabled { get; set; }

		/// <summary>
		/// As with the other lists, setting SessionCacheEnabled or SessionIsFullCache does not
		/// fill, clear or replace this list; any such behaviour lives in the code that reads these
		/// flags.
		/// </summary>
		public virtual List<OpSession> Session
		{
			get;set;
}

        public virtual bool SessionDataIsFullCache { get; set; }
        public bool SessionDataCacheEnabled { get; set; }

		public virtual List<OpSessionData> SessionData
		{
			get;set;
}

        public virtual bool SessionEventIsFullCache { get; set; }
        public bool SessionEventCacheEnabled { get; set; }

		public virtual List<OpSessionEvent> SessionEvent
		{
			get;set;
}

        public virtual bool SessionEventDataIsFullCache { get; set; }
        public bool SessionEventDataCacheEnabled { get; set; }

		public virtual List<OpSessionEventData> SessionEventData
		{
			get;set;
}

        public virtual bool SessionStatusIsFullCache { get; set; }
        public bool SessionStatusCacheEnabled { get; set; }

		public virtual List<OpSessionStatus> SessionStatus
		{
			get;set;
}

        public virtual bool ShippingListIsFullCache { get; set; }
        public bool ShippingListCacheEnabled { get; set; }

		public virtual List<OpShippingList> ShippingList
		{
			get;set;
}

        public virtual bool ShippingListDataIsFullCache { get; set; }
        public bool ShippingListDataCacheEnabled { get; set; }

		public virtual List<OpShippingListData> ShippingListData
		{
			get;set;
}

        public virtual bool ShippingListDeviceIsFullCache { get; set; }
        public bool ShippingListDeviceCacheEnabled { get; set; }

		public virtual List<OpShippingListDevice> ShippingListDevice
		{
			get;set;
}

		/// <summary>
		/// Holds the same element type as ShippingListDevice but is a separate property with no
		/// flags of its own, so assigning one leaves the other unchanged.
		/// </summary>
		public virtual List<OpShippingListDevice> ShippingListDeviceCutom
		{
			get;set;
}
	}
}
