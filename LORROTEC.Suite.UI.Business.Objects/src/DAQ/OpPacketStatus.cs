/*
 * Wraps a packet status row as a business object, adding no members beyond DB_PACKET_STATUS's own
 * and two constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB.DAQ;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    /// <summary>
    /// Business object of packet status.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpPacketStatus : DB_PACKET_STATUS
    {
        public OpPacketStatus()
        {
        }

        /// <summary>
        /// Passes the row to the base constructor; nothing else is set.
        /// </summary>
        public OpPacketStatus(DB_PACKET_STATUS clone)
            : base(clone)
        {
        }
    }
}
