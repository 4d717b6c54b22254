/*
 * Exposes a DB_DEVICE_HIERARCHY_PATTERN record as a serializable business object, adding only two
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
    /// Business object of device hierarchy pattern.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceHierarchyPattern : DB_DEVICE_HIERARCHY_PATTERN
    {
        public OpDeviceHierarchyPattern()
        {
        }

        /// <summary>
        /// Hands an existing record to the base-class constructor; no other state is set here.
        /// </summary>
        public OpDeviceHierarchyPattern(DB_DEVICE_HIERARCHY_PATTERN clone)
            : base(clone)
        {
        }
    }
}
