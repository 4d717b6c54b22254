/*
 * Holds three auto-properties for each of a series of entity kinds on this part of the partial
 * provider class: an IsFullCache flag, a CacheEnabled flag and a List of the matching Op objects.
 * None of these members carries logic, so code elsewhere sets and reads the flags and lists, and
 * nothing here ties a flag to the state of its list. Both flags start false, and the lists have no
 * initializer in these declarations. The IsFullCache flags and the lists are virtual, so a derived
 * provider can override them, but the CacheEnabled flags are not.
 */
using System.Collections.Generic;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
	/// <summary>
	/// Mobile implementation of IDataProvider.
	/// </summary>
	public partial class MobileDataProvider : IMobileDataProvider
	{
        #region DeviceTypeGroup

        /// <summary>
        /// This flag is virtual, unlike the CacheEnabled flag beside it, so a subclass may compute
        /// it instead of storing it. The same split between virtual IsFullCache and non-virtual
        /// CacheEnabled holds for every group below.
        /// </summary>
        public virtual bool DeviceTypeGroupIsFullCache { get; set; }

		public bool DeviceTypeGroupCacheEnabled { get; set; }

		/// <summary>
		/// The setter is public, so a caller can replace the whole list or set it to null. No
		/// default list is assigned here, so any reader of this or the other lists must handle
		/// null.
		/// </summary>
		public virtual List<OpDeviceTypeGroup> DeviceTypeGroup { get; set; }

		#endregion DeviceTypeGroup

		#region DeviceTypeProfileMap

		public virtual bool DeviceTypeProfileMapIsFullCache { get; set; }

		public bool DeviceTypeProfileMapCacheEnabled { get; set; }

		public virtual List<OpDeviceTypeProfileMap> DeviceTypeProfileMap { get; set; }

		#endregion DeviceTypeProfileMap

		#region DeviceTypeProfileMapConfig

		public virtual bool DeviceTypeProfileMapConfigIsFullCache { get; set; }

		public bool DeviceTypeProfileMapConfigCacheEnabled { get; set; }

		public virtual List<OpDeviceTypeProfileMapConfig> DeviceTypeProfileMapConfig { get; set; }

		#endregion DeviceTypeProfileMapConfig

		#region DeviceTypeProfileStep

		public virtual bool DeviceTypeProfileStepIsFullCache { get; set; }

		public bool DeviceTypeProfileStepCacheEnabled { get; set; }

		public virtual List<OpDeviceTypeProfileStep> DeviceTypeProfileStep { get; set; }

		#endregion DeviceTypeProfileStep

		#region DeviceTypeProfileStepKind

		public virtual bool DeviceTypeProfileStepKindIsFullCache { get; set; }

		public bool DeviceTypeProfileStepKindCacheEnabled { get; set; }

		public virtual List<OpDeviceTypeProfileStepKind> DeviceTypeProfileStepKind { get; set; }

		#endregion DeviceTypeProfileStepKind

		#region DiagnosticAction

		public virtual bool DiagnosticActionIsFullCache { get; set; }

		public bool DiagnosticActionCacheEnabled { get; set; }

		/// <summary>
		/// This list is set independently of DiagnosticActionCacheEnabled and
		/// DiagnosticActionIsFullCache, and no setter here checks or updates the other two.
		/// </summary>
		public virtual List<OpDiagnosticAction> DiagnosticAction { get; set; }

		#endregion DiagnosticAction

		#region DiagnosticActionData

		public virtual bool DiagnosticActionDataIsFullCache { get; set; }

		public bool DiagnosticActionDataCacheEnabled { get; set; }

		public virtual List<OpDiagnosticActionData> DiagnosticActionData { get; set; }

		#endregion DiagnosticActionData

		#region DiagnosticActionInService

		public virtual bool DiagnosticActionInServiceIsFullCache { get; set; }

		public bool DiagnosticActionInServiceCacheEnabled { get; set; }

		public virtual List<OpDiagnosticActionInService> DiagnosticActionInService { get; set; }

		#endregion DiagnosticActionInService

		#region DiagnosticActionResult

		public virtual bool DiagnosticActionResultIsFullCache { get; set; }

		public bool DiagnosticActionResultCacheEnabled { get; set; }

		public virtual List<OpDiagnosticActionResult> DiagnosticActionResult { get; set; }

		#endregion DiagnosticActionResult

		#region DistributorData

		public virtual bool DistributorDataIsFullCache { get; set; }

		public bool DistributorDataCacheEnabled { get; set; }

		public virtual List<OpDistributorData> DistributorData { get; set; }

		#endregion DistributorData

		#region DistributorHierarchy

		public virtual bool DistributorHierarchyIsFullCache { get; set; }

		public bool DistributorHierarchyCacheEnabled { get; set; }

		public virtual List<OpDistributorHierarchy> DistributorHierarchy { get; set; }

		#endregion DistributorHierarchy

		#region DistributorSupplier

		public virtual bool DistributorSupplierIsFullCache { get; set; }

		public bool DistributorSupplierCacheEnabled { get; set; }

		public virtual List<OpDistributorSupplier> DistributorSupplier { get; set; }

		#endregion DistributorSupplier

		#region ErrorLog

		public virtual bool ErrorLogIsFullCache { get; set; }

		public bool ErrorLogCacheEnabled { get; set; }

		/// <summary>
		/// This group follows the same pattern as every group above: one list and two flags, with
		/// no member reading another.
		/// </summary>
		public virtual List<OpErrorLog> ErrorLog { get; set; }

		#endregion ErrorLog

		#region Etl

		public virtual bool EtlIsFullCache { get; set; }

		public bool EtlCacheEnabled { get; set; }

		public virtual List<OpEtl> Etl { get; set; }

		#endregion Etl

		#region FaultCode

		public virtual bool FaultCodeIsFullCache { get; set; }

		public bool FaultCodeCacheEnabled { get; set; }

		public virtual List<OpFaultCode> FaultCode { get; set; }

		#endregion FaultCode

		#region FaultCodeData

		public virtual bool FaultCodeDataIsFullCache { get; set; }

		public bool FaultCodeDataCacheEnabled { get; set; }

		/// <summary>
		/// Like the other lists, FaultCodeData is separate from the FaultCode list, and nothing
		/// here links entries in one to entries in the other.
		/// </summary>
		public virtual List<OpFaultCodeData> FaultCodeData { get; set; }

		#endregion FaultCodeData
	}
}
