using System.Collections.Generic;
using LORROTEC.Suite.UI.Business.Objects.CORE;


namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    /// <summary>
    /// This class implements all DataProviders, as well as IMobileDataProvider
    /// </summary>
    public partial class MobileDataProvider : Objects.Util.IMobileDataProvider, Objects.IDataProvider
    {

        #region IDataProvider_DAQ members
        #region OpPacket
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool PacketIsFullCache { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public virtual bool PacketCacheEnabled { get; set; }

        /// <summary> .
        /// Gets or sets an instance of the OpPacket objects collection
        /// </summary>
        public virtual List<Objects.DAQ.OpPacket> Packet { get; set; }
        #endregion //OpPacket
        #region OpPacketHistory
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool PacketHistoryIsFullCache { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public virtual bool PacketHistoryCacheEnabled { get; set; }

        /// <summary> .
        /// Gets or sets an instance of the OpPacketHistory objects collection
        /// </summary>
        public virtual List<Objects.DAQ.OpPacketHistory> PacketHistory { get; set; }
        #endregion //OpPacketHistory
        #region OpPacketStatus
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool PacketStatusIsFullCache { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public virtual bool PacketStatusCacheEnabled { get; set; }

        /// <summary> .
        /// Gets or sets an instance of the OpPacketStatus objects collection
        /// </summary>
        public virtual List<Objects.DAQ.OpPacketStatus> PacketStatus { get; set; }
        #endregion //OpPacketStatus
        #region OpRouteTable
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool RouteTableIsFullCache { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public bool RouteTableCacheEnabled { get; set; }

        /// <summary> .
        /// Gets or sets an instance of the OpRouteTable objects collection
        /// </summary>
        public virtual List<Objects.DAQ.OpRouteTable> RouteTable { get; set; }
        #endregion //OpRouteTable
        #region OpRouteTableBackup
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool RouteTableBackupIsFullCache { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public bool RouteTableBackupCacheEnabled { get; set; }

        /// <summary> .
        /// Gets or sets an instance of the OpRouteTableBackup objects collection
        /// </summary>
        public virtual List<Objects.DAQ.OpRouteTableBackup> RouteTableBackup { get; set; }
        #endregion //OpRouteTableBackup
        #region OpTransmissionDriver
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool TransmissionDriverIsFullCache { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public virtual bool TransmissionDriverCacheEnabled { get; set; }

        /// <summary> .
        /// Gets or sets an instance of the OpTransmissionDriver objects collection
        /// </summary>
        public virtual List<Objects.DW.OpTransmissionDriver> TransmissionDriver { get; set; }
        #endregion //OpTransmissionDriver
        #region OpTransmissionDriverData
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool TransmissionDriverDataIsFullCache { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public bool TransmissionDriverDataCacheEnabled { get; set; }

        /// <summary> .
        /// Gets or sets an instance of the OpTransmissionDriverData objects collection
        /// </summary>
        public virtual List<Objects.DW.OpTransmissionDriverData> TransmissionDriverData { get; set; }
        #endregion //OpTransmissionDriverData
        #region OpTransmissionDriverType
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool TransmissionDriverTypeIsFullCache { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public virtual bool TransmissionDriverTypeCacheEnabled { get; set; }

        /// <summary> .
        /// Gets or sets an instance of the OpTransmissionDriverType objects collection
        /// </summary>
        public virtual List<Objects.DAQ.OpTransmissionDriverType> TransmissionDriverType { get; set; }
        #endregion //OpTransmissionDriverType
        #region OpTransmissionProtocol
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool TransmissionProtocolIsFullCache { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public bool TransmissionProtocolCacheEnabled { get; set; }

        /// <summary> .
        /// Gets or sets an instance of the OpTransmissionProtocol objects collection
        /// </summary>
        public virtual List<Objects.DAQ.OpTransmissionProtocol> TransmissionProtocol { get; set; }
        #endregion //OpTransmissionProtocol
        #endregion //IDataProvider_DAQ members

        #region IDataProvider_DW members
        #region AlarmDW
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public virtual bool AlarmIsFullCacheDW { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public bool AlarmCacheEnabledDW { get; set; }

        /// <summary>
        /// Gets or sets an instance of the OpAlarm objects collection
        /// </summary>
        public virtual List<Objects.DW.OpAlarm> AlarmDW { get; set; }
        #endregion //AlarmDW

        #region AlarmEventDW
        /// <summary>
        /// Flag property which defines whether the collection has been completely fetched or not.
        /// </summary>
        public bool AlarmEventIsFullCacheDW { get; set; }

        /// <summary>
        /// Flag property which define whether the cache is enabled or not.
        /// </summary>
        public bool AlarmEventCacheEnabledDW { get; set; }

        /// <summary>
        /// Gets or sets an instance of the OpAlarmEvent objects collection
        /// </summary>
        public List<Objects.DW.OpAlarmEvent> AlarmEventDW { get; set; }
        #endregion //AlarmEventDW
        #endregion //IDataProvider_DW members
    }
}
