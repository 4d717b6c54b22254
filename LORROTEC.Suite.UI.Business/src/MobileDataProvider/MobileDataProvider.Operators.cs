/*
 * Holds the in-memory cache settings and cache lists of the mobile data provider for module data,
 * monitoring alarms and watchers, notification types and operators, and adds a few lookups that
 * forward to fuller overloads. Each entity has a CacheEnabled flag, and several also have an
 * IsFullCache flag and a list of cached objects. All of these are plain auto-properties, so
 * reading or writing them runs no logic in this code. The lookups only reshape arguments and
 * results: they filter, wrap a single id in an array, or take the first match.
 */
namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
	#region Using Clauses
	using System.Collections.Generic;
	using LORROTEC.Suite.UI.Business.Objects;
	using LORROTEC.Suite.UI.Business.Objects.Util;
	using System.Linq;
	using LORROTEC.Suite.UI.Business.Objects.CORE;
	using System.Data;
	using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
	using LORROTEC.Suite.Common;
	using LORROTEC.Suite.Data.DB;
	#endregion

	public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
	{
		#region DataCache

		#region OpModuleData
		/// <summary>
		/// Virtual, so a derived provider can override it; the base auto-property only stores the
		/// value, which is false until something assigns it.
		/// </summary>
		public virtual bool ModuleDataIsFullCache
        {
            get;
            set;
        }
		public bool ModuleDataCacheEnabled
        {
            get;
            set;
        }
		/// <summary>
		/// Settable list, unlike the get-only monitoring lists below, so callers can replace the
		/// whole cached list reference and not just its contents.
		/// </summary>
		public virtual System.Collections.Generic.List<OpModuleData> ModuleData
        {
            get;
            set;
        }
		/// <summary>
		/// Forwards the filter arguments positionally to the overload in another part of this
		/// partial class, which has no index filter, so IndexNbr is applied to its result. Null
		/// arrays and a null topCount are passed through unchanged. The defaults are
		/// ReadUncommitted isolation, no automatic transaction and a command timeout of 0.
		/// </summary>
		public virtual System.Collections.Generic.List<OpModuleData> GetModuleDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdModuleData = null, int[] IdModule = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// The index filter runs after the inner query, so topCount limits rows before IndexNbr
			// is checked and the result can hold fewer than topCount items. For example, with
			// topCount 3 and IndexNbr {1, 3}, if the inner call returns rows with IndexNbr 1, 2
			// and 2, only the row with 1 is kept.
			return GetModuleDataFilter(loadNavigationProperties, mergeIntoCache, IdModuleData, IdModule, IdDataType, topCount, customWhereClause, autoTransaction, transactionLevel, commandTimeout)
				.Where(q => IndexNbr == null || IndexNbr.Contains(q.IndexNbr)).ToList();
		}
		#endregion

		#region OpMonitoringAlarm
		public bool MonitoringAlarmCacheEnabled
        {
            get;
            set;
        }
		/// <summary>
		/// Get-only auto-property: it can be assigned only in a constructor of this class, and
		/// callers can change the list's contents but not swap the list itself.
		/// </summary>
		public System.Collections.Generic.List<OpMonitoringAlarm> MonitoringAlarm
        { get; }
		#endregion

		#region OpMonitoringAlarmType
		public bool MonitoringAlarmTypeCacheEnabled
        {
            get;
            set;
        }
		public virtual System.Collections.Generic.List<OpMonitoringAlarmType> MonitoringAlarmType
        { get; }
		#endregion

		#region OpMonitoringAlarmTypeData
		public bool MonitoringAlarmTypeDataCacheEnabled
        {
            get;
            set;
        }
		public virtual System.Collections.Generic.List<OpMonitoringAlarmTypeData> MonitoringAlarmTypeData
        { get; }
		#endregion

		#region OpMonitoringWatcher
		/// <summary>
		/// Flag only; no cache list for watchers is declared alongside it here.
		/// </summary>
		public bool MonitoringWatcherCacheEnabled
        {
            get;
            set;
        }
		#endregion

		#region OpMonitoringWatcherAlarm
		public bool MonitoringWatcherAlarmCacheEnabled
        {
            get;
            set;
        }
		public virtual System.Collections.Generic.List<OpMonitoringWatcherAlarm> MonitoringWatcherAlarm
        { get; }
		#endregion

		#region OpMonitoringWatcherAlarmData
		public bool MonitoringWatcherAlarmDataCacheEnabled
        {
            get;
            set;
        }
		public virtual System.Collections.Generic.List<OpMonitoringWatcherAlarmData> MonitoringWatcherAlarmData
        { get; }
		#endregion

		#region OpMonitoringWatcherAlarmHistory
		public bool MonitoringWatcherAlarmHistoryCacheEnabled
        {
            get;
            set;
        }
		public virtual System.Collections.Generic.List<OpMonitoringWatcherAlarmHistory> MonitoringWatcherAlarmHistory
        { get; }
		#endregion

		#region OpMonitoringWatcherAlarmHistoryData
		public bool MonitoringWatcherAlarmHistoryDataCacheEnabled
        {
            get;
            set;
        }
		public virtual System.Collections.Generic.List<OpMonitoringWatcherAlarmHistoryData> MonitoringWatcherAlarmHistoryData
        { get; }
		#endregion

		#region OpMonitoringWatcherData
		public bool MonitoringWatcherDataCacheEnabled
        {
            get;
            set;
        }
		#endregion

		#region OpMonitoringWatcherType
		public bool MonitoringWatcherTypeCacheEnabled
        {
            get;
            set;
        }
		#endregion

		#region OpNotificationDeliveryType
		public virtual bool NotificationDeliveryTypeIsFullCache
        {
            get;
            set;
        }
		public bool NotificationDeliveryTypeCacheEnabled
        {
            get;
            set;
        }
		/// <summary>
		/// Virtual and settable like ModuleData, so the whole cached list can be replaced or
		/// overridden.
		/// </summary>
		public virtual System.Collections.Generic.List<OpNotificationDeliveryType> NotificationDeliveryType
        {
            get;
            set;
        }
		#endregion
		#region OpNotificationType
		public virtual bool NotificationTypeIsFullCache
        {
            get;
            set;
        }
		public bool NotificationTypeCacheEnabled
        {
            get;
            set;
        }
		public virtual System.Collections.Generic.List<OpNotificationType> NotificationType
        {
            get;
            set;
        }
		#endregion
		#region OpOperator
		public virtual bool OperatorIsFullCache
        {
            get;
            set;
        }
		public bool OperatorCacheEnabled
        {
            get;
            set;
        }
		/// <summary>
		/// Cached operators read by the GetOperator overloads below only through the longer
		/// overload they forward to.
		/// </summary>
		public virtual System.Collections.Generic.List<OpOperator> Operator
        {
            get;
            set;
        }
		public virtual OpOperator GetOperator(int Id)
		{
			// Uses queryDatabase = false, and the result comes from the two-argument overload
			// below.
			return GetOperator(Id, false);
		}
		public virtual System.Collections.Generic.List<OpOperator> GetOperator(int[] Ids)
		{
			// Passes the same fixed trailing arguments as the single-id lookup below, with
			// queryDatabase false, so the array and single-id paths behave the same apart from the
			// wrapping.
			return GetOperator(Ids, false, false, IsolationLevel.ReadUncommitted, 0, true, true);
		}
		public virtual OpOperator GetOperator(int Id, bool queryDatabase)
		{
			// Wraps the id in a one-element array and returns the first match, or null when the
			// overload returns an empty list.
			return GetOperator(new int[] { Id }, queryDatabase, false, IsolationLevel.ReadUncommitted, 0, true, true).FirstOrDefault();
		}
		#endregion
		#region OpOperatorActivity
		public virtual bool OperatorActivityIsFullCache
        {
            get;
            set;
        }
		public bool OperatorActivityCacheEnabled
        {
            get;
            set;
        }
		/// <summary>
		/// Settable cached list for operator activity, paired with the two flags above it.
		/// </summary>
		public virtual System.Collections.Generic.List<OpOperatorActivity> OperatorActivity
        {
            get;
            set;
        }
		#endregion
		#region OpOperatorData
		public virtual bool OperatorDataIsFullCache
        {
            get;
            set;
        }
		public bool OperatorDataCacheEnabled
        {
            get;
            set;
        }
		/// <summary>
		/// Settable cached list for operator data, paired with OperatorDataIsFullCache and
		/// OperatorDataCacheEnabled.
		/// </summary>
		public virtual System.Collections.Generic.List<OpOperatorData> OperatorData
        {
            get;
            set;
        }
		#endregion

		#endregion
	}
}
