/*
 * A serializable record of two long ids, ID_DEVICE_HIERARCHY_GROUP and ID_DEVICE_HIERARCHY, with a
 * copy constructor and an empty constructor; both fields start at 0 until assigned.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_HIERARCHY_IN_GROUP
    {
        [DataMember] public long ID_DEVICE_HIERARCHY_GROUP;
        [DataMember] public long ID_DEVICE_HIERARCHY;

        public DB_DEVICE_HIERARCHY_IN_GROUP(DB_DEVICE_HIERARCHY_IN_GROUP clone)
        {
            ID_DEVICE_HIERARCHY_GROUP = clone.ID_DEVICE_HIERARCHY_GROUP;
            ID_DEVICE_HIERARCHY = clone.ID_DEVICE_HIERARCHY;
        }

        public DB_DEVICE_HIERARCHY_IN_GROUP()
        {
        }
    }
}
