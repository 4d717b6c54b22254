/*
 * Gives the DB_METER_TYPE_DEVICE_TYPE record a serializable business-object type and adds no
 * members, so all data is the inherited record.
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
    /// Business object of meter type device type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpMeterTypeDeviceType : DB_METER_TYPE_DEVICE_TYPE
    {
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public OpMeterTypeDeviceType()
        {
        }

        /// <summary>
        /// Copies only through the base copy constructor, with nothing added here.
        /// </summary>
        public OpMeterTypeDeviceType(DB_METER_TYPE_DEVICE_TYPE clone)
            : base(clone)
        {
        }
    }
}
