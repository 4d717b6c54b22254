/*
 * Thin wrapper over a device hierarchy in group record. It is built empty or copied from an
 * existing record through the base constructor, and it adds no change state, accessors or equality
 * members.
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
    /// Business object of device hierarchy in group.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceHierarchyInGroup : DB_DEVICE_HIERARCHY_IN_GROUP
    {
        public OpDeviceHierarchyInGroup()
        {
        }

        public OpDeviceHierarchyInGroup(DB_DEVICE_HIERARCHY_IN_GROUP clone)
            : base(clone)
        {
        }
    }
}
