using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    /// <summary>
    /// Business object of transmission driver data.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTransmissionDriverData : DB_TRANSMISSION_DRIVER_DATA
    {
        public OpTransmissionDriverData()
        {
        }

        public OpTransmissionDriverData(DB_TRANSMISSION_DRIVER_DATA clone)
            : base(clone)
        {
        }
    }
}
