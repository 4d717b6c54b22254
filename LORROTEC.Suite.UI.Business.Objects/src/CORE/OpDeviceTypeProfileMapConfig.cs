/*
 * Exposes a DB_DEVICE_TYPE_PROFILE_MAP_CONFIG record as a serializable business object, adding
 * only two constructors and no change-state tracking.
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
    /// Business object of device type profile map config.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceTypeProfileMapConfig : DB_DEVICE_TYPE_PROFILE_MAP_CONFIG
    {
        public OpDeviceTypeProfileMapConfig()
        {
        }

        /// <summary>
        /// Hands an existing record to the base-class constructor; no other state is set here.
        /// </summary>
        public OpDeviceTypeProfileMapConfig(DB_DEVICE_TYPE_PROFILE_MAP_CONFIG clone)
            : base(clone)
        {
        }
    }
}
