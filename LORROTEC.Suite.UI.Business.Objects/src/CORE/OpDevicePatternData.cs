/*
 * Exposes a DB_DEVICE_PATTERN_DATA record as a serializable business object, adding only two
 * constructors and no change-state tracking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Business object of device pattern data.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDevicePatternData : DB_DEVICE_PATTERN_DATA
    {
        public OpDevicePatternData()
        {
        }

        /// <summary>
        /// Hands an existing record to the base-class constructor; no other state is set here.
        /// </summary>
        public OpDevicePatternData(DB_DEVICE_PATTERN_DATA clone)
            : base(clone)
        {
        }
    }
}
