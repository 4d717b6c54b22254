/*
 * Wraps a packet data arch row as a business object, adding no members beyond
 * DB_PACKET_DATA_ARCH's own and two constructors.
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
    /// Business object of packet data arch.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpPacketDataArch : DB_PACKET_DATA_ARCH
    {
        public OpPacketDataArch()
        {
        }

        /// <summary>
        /// Passes the row to the base constructor; nothing else is set.
        /// </summary>
        public OpPacketDataArch(DB_PACKET_DATA_ARCH clone)
            : base(clone)
        {
        }
    }
}
