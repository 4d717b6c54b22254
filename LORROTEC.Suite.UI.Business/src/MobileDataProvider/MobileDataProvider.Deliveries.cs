/*
 * Holds, for many kinds of alarm, audit, transaction, delivery, device, ETL and performance
 * records, a cached list along with two flags: one says caching is enabled and one says the list
 * is a full cache. Every member is an auto-implemented property with no logic. The bools start
 * false and the lists start null until something assigns them. Nothing here keeps a flag
 * consistent with its list. As one part of the partial MobileDataProvider class, these properties
 * are instance state shared with the rest of that class.
 */
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;
using LORROTEC.Suite.UI.Business.Objects.Util;
using OpAlarmHistory = LORROTEC.Suite.UI.Business.Objects.DW.OpAlarmHistory;
using OpAlarmMessage = LORROTEC.Suite.UI.Business.Objects.DW.OpAlarmMessage;
using OpConsumerTransaction = LORROTEC.Suite.UI.Business.Objects.DW.OpConsumerTransaction;
using OpConsumerTransactionData = LORROTEC.Suite.UI.Business.Objects.DW.OpConsumerTransactionData;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
    {
        #region AlarmHistoryDW

        /// <summary>
        /// Virtual, so a derived provider can override it; the non-virtual CacheEnabled flag beside
        /// it cannot be overridden.
        /// </summary>
        public virtual Boolean AlarmHistoryIsFullCacheDW
        {
            get;

            set;
        }


        /// <summary>
        /// The enabled flag and the full-cache flag are independent booleans. Setting one never
        /// changes the other or the list.
        /// </summary>
        public Boolean AlarmHistoryCacheEnabledDW
        {
            get;

            set;
        }


        /// <summary>
        /// The getter returns the very list reference that was assigned. Adding to or clearing it
        /// through this property changes the stored cache itself.
        /// </summary>
        public virtual List<OpAlarmHistory> AlarmHistoryDW
        {
            get;

            set;
        }
        #endregion

        #region AlarmMessageDW

        /// <summary>
        /// Putting set before get has no effect on behaviour; the accessors work the same in either
        /// order.
        /// </summary>
        public virtual Boolean AlarmMessageIsFullCacheDW
        {
            set;

            get;
        }


        public Boolean AlarmMessageCacheEnabledDW
        {
            get;

            set;
        }


        /// <summary>
        /// Until it is assigned, this returns null rather than an empty list. Code that enumerates
        /// it must check for null first.
        /// </summary>
        public virtual List<OpAlarmMessage> AlarmMessageDW
        {
            get;

            set;
        }
        #endregion

        #region AuditDW

        /// <summary>
        /// Like the other full-cache flags, it can be true while AuditDW is still null, because no
        /// setter checks the list.
        /// </summary>
        public virtual Boolean AuditIsFullCacheDW
        {
            set;

            get;
        }

        public Boolean AuditCacheEnabledDW
        {
            get;

            set;
        }

        public virtual List<OpAudit> AuditDW
        {
            get;

            set;
        }
        #endregion

        #region ConsumerTransaction

        /// <summary>
        /// The names in this group carry no DW suffix, yet the aliases above still type the list as
        /// the DW transaction class.
        /// </summary>
        public virtual Boolean ConsumerTransactionIsFullCache
        {
            get;

            set;
        }


        public Boolean ConsumerTransactionCacheEnabled
        {
            get;

            set;
        }


        /// <summary>
        /// Any list, including null or an empty one, is accepted and stored as is.
        /// </summary>
        public virtual List<OpConsumerTransaction> ConsumerTransaction
        {
            get;

            set;
        }
        #endregion

        #region ConsumerTransactionData

        public virtual Boolean ConsumerTransactionDataIsFullCache
        {
            set;

            get;
        }


        public Boolean ConsumerTransactionDataCacheEnabled
        {
            get;

            set;
        }


        public virtual List<OpConsumerTransactionData> ConsumerTransactionData
        {
            get;

            set;
        }
        #endregion

        #region DataTemporal

        /// <summary>
        /// Virtual like the list below it, while DataTemporalCacheEnabled is not.
        /// </summary>
        public virtual Boolean DataTemporalIsFullCache
        {
            set;

            get;
        }


        public Boolean DataTemporalCacheEnabled
        {
            get;

            set;
        }


        public virtual List<OpDataTemporal> DataTemporal
        {
            get;

            set;
        }
        #endregion

        #region DeliveryAdvice

        public virtual Boolean DeliveryAdviceIsFullCache
        {
            set;

            get;
        }


        public Boolean DeliveryAdviceCacheEnabled
        {
            get;

            set;
        }


        /// <summary>
        /// An assignment replaces the whole list reference; the previous list is not merged or
        /// copied.
        /// </summary>
        public virtual List<OpDeliveryAdvice> DeliveryAdvice
        {
            get;

            set;
        }
        #endregion

        #region DeliveryBatch

        public virtual Boolean DeliveryBatchIsFullCache
        {
            get;

            set;
        }


        public Boolean DeliveryBatchCacheEnabled
        {
            get;

            set;
        }


        /// <summary>
        /// Works the same way as the other groups: a plain stored list with no loading or
        /// validation here.
        /// </summary>
        public virtual List<OpDeliveryBatch> DeliveryBatch
        {
            get;

            set;
        }
        #endregion

        #region DeliveryBatchStatus

        public virtual Boolean DeliveryBatchStatusIsFullCache
        {
            set;

            get;
        }


        public Boolean DeliveryBatchStatusCacheEnabled
        {
            get;

            set;
        }


        public virtual List<OpDeliveryBatchStatus> DeliveryBatchStatus
        {
            get;

            set;
        }
        #endregion

        #region DeliveryOrder

        /// <summary>
        /// The set/get order is reversed here too, with no difference in behaviour.
        /// </summary>
        public virtual Boolean DeliveryOrderIsFullCache
        {
            set;

            get;
        }


        public Boolean DeliveryOrderCacheEnabled
        {
            get;

            set;
        }


        public virtual List<OpDeliveryOrder> DeliveryOrder
        {
            get;

            set;
        }
        #endregion

        #region DeliveryOrderHistory

        public virtual Boolean DeliveryOrderHistoryIsFullCache
        {
            get;

            set;
        }


        public Boolean DeliveryOrderHistoryCacheEnabled
        {
            get;

            set;
        }


        public virtual List<OpDeliveryOrderHistory> DeliveryOrderHistory
        {
            get;

            set;
        }
        #endregion

        #region DeviceConnectionDW

        /// <summary>
        /// Unlike most groups, all three device connection members are non-virtual, so a subclass
        /// cannot override them.
        /// </summary>
        public Boolean DeviceConnectionIsFullCache
        {
            get;

            set;
        }

        public Boolean DeviceConnectionCacheEnabled
        {
            get;

            set;
        }

        /// <summary>
        /// Starts null, and only an assignment gives it a value.
        /// </summary>
        public List<OpDeviceConnection> DeviceConnection
        {
            get;

            set;
        }
        #endregion


        #region DeviceScheduleDW

        public virtual Boolean DeviceScheduleIsFullCache
        {
            get;

            set;
        }


        public Boolean DeviceScheduleCacheEnabled
        {
            get;

            set;
        }


        public virtual List<OpDeviceSchedule> DeviceSchedule
        {
            get;

            set;
        }
        #endregion

        #region DeviceMissCalls

        /// <summary>
        /// This region declares the two flags but no list property.
        /// </summary>
        public Boolean DeviceMissCallsCacheEnabled
        {
            get;

            set;
        }

        public Boolean DeviceMissCallsIsFullCache
        {
            get;

            set;
        }
        #endregion


        #region DistributorPerformance

        public virtual Boolean DistributorPerformanceIsFullCache
        {
            set;

            get;
        }


        public Boolean DistributorPerformanceCacheEnabled
        {
            get;

            set;
        }


        public virtual List<OpDistributorPerformance> DistributorPerformance
        {
            get;

            set;
        }
        #endregion

        #region EtlDW

        /// <summary>
        /// The three ETL members are non-virtual auto-properties.
        /// </summary>
        public Boolean EtlIsFullCacheDW
        {
            get;

            set;
        }


        public Boolean EtlCacheEnabledDW
        {
            get;

            set;
        }


        /// <summary>
        /// The getter hands back the stored reference, so changes a caller makes are seen by every
        /// later reader.
        /// </summary>
        public List<OpEtl> EtlDW
        {
            get;

            set;
        }
        #endregion

        #region EtlPerformanceDW

        public Boolean EtlPerformanceIsFullCache
        {
            set;

            get;
        }


        public Boolean EtlPerformanceCacheEnabled
        {
            get;

            set;
        }


        /// <summary>
        /// Holds whatever list was last assigned, or null if none was.
        /// </summary>
        public List<OpEtlPerformance> EtlPerformance
        {
            get;

            set;
        }
        #endregion

        #region LorrotecServerPerformance

        /// <summary>
        /// Virtual, like its list; the enabled flag between them is not.
        /// </summary>
        public virtual Boolean LorrotecServerPerformanceIsFullCache
        {
            get;

            set;
        }


        public Boolean LorrotecServerPerformanceCacheEnabled
        {
            get;

            set;
        }


        /// <summary>
        /// Last of the cached lists, with the same rules: no null check and no copy, and it shares
        /// its reference with callers.
        /// </summary>
        public virtual List<OpLorrotecServerPerformance> LorrotecServerPerformance
        {
            get;

            set;
        }
        #endregion
    }
}
