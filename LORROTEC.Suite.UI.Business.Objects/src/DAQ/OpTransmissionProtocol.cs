/*
 * Wraps a DB_TRANSMISSION_PROTOCOL record as a serializable business object. It adds no members of
 * its own, only a parameterless constructor and one that hands an existing record to the base
 * constructor.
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
    /// Business object of transmission protocol.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTransmissionProtocol : DB_TRANSMISSION_PROTOCOL
    {
        public OpTransmissionProtocol()
        {
        }

        public OpTransmissionProtocol(DB_TRANSMISSION_PROTOCOL clone)
            : base(clone)
        {
        }
    }
}
