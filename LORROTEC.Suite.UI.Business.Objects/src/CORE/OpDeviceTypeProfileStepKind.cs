/*
 * Exposes a DB_DEVICE_TYPE_PROFILE_STEP_KIND record as a serializable business object, adding only
 * two constructors and no change-state tracking.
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
    /// Business object of device type profile step kind.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceTypeProfileStepKind : DB_DEVICE_TYPE_PROFILE_STEP_KIND
    {
        public OpDeviceTypeProfileStepKind()
        {
        }

        /// <summary>
        /// Hands an existing record to the base-class constructor; no other state is set here.
        /// </summary>
        public OpDeviceTypeProfileStepKind(DB_DEVICE_TYPE_PROFILE_STEP_KIND clone)
            : base(clone)
        {
        }
    }
}
