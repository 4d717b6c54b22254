/*
 * Exposes a DB_DEVICE_SIM_CARD_HISTORY record as a serializable business object, adding only two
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
    /// Business object of device sim card history.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceSimCardHistory : DB_DEVICE_SIM_CARD_HISTORY
    {
        public OpDeviceSimCardHistory()
        {
        }

        /// <summary>
        /// Hands an existing record to the base-class constructor; no other state is set here.
        /// </summary>
        public OpDeviceSimCardHistory(DB_DEVICE_SIM_CARD_HISTORY clone)
            : base(clone)
        {
        }
    }
}
