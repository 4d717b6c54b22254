/*
 * Thin wrapper over a device hierarchy group record. It is constructed empty or as a copy of an
 * existing record through the base constructor, and it defines no change state, accessors or
 * equality of its own.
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
    /// Business object of device hierarchy group.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceHierarchyGroup : DB_DEVICE_HIERARCHY_GROUP
    {
        public OpDeviceHierarchyGroup()
        {
        }

        public OpDeviceHierarchyGroup(DB_DEVICE_HIERARCHY_GROUP clone)
            : base(clone)
        {
        }
    }
}
