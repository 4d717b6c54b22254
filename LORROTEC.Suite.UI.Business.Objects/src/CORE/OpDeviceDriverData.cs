/*
 * Thin wrapper over a device driver data record. It is either constructed empty or copied from an
 * existing record through the base constructor, and it adds no change state, equality or accessors
 * of its own.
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
    /// Business object of device driver data.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceDriverData : DB_DEVICE_DRIVER_DATA
    {
        public OpDeviceDriverData()
        {
        }

        public OpDeviceDriverData(DB_DEVICE_DRIVER_DATA clone)
            : base(clone)
        {
        }
    }
}
