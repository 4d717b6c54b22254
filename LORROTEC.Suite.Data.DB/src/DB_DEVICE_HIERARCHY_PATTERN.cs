/*
 * A serializable record of ten [DataMember] fields with a copy constructor and an empty
 * constructor. It holds an ID_DEVICE_TYPE_PARENT and an ID_SLOT_TYPE, a SLOT_NBR_MIN/SLOT_NBR_MAX
 * pair, and optional protocol, device type, device type group and server ids.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_HIERARCHY_PATTERN
    {
        [DataMember] public long ID_DEVICE_HIERARCHY_PATTERN;
        [DataMember] public int ID_DEVICE_TYPE_PARENT;
        [DataMember] public int ID_SLOT_TYPE;
        /// <summary>
        /// Plain ints that start at 0 in a blank record, so both bounds hold 0 until they are
        /// assigned.
        /// </summary>
        [DataMember] public int SLOT_NBR_MIN;
        [DataMember] public int SLOT_NBR_MAX;
        [DataMember] public Nullable<int> ID_PROTOCOL_IN;
        [DataMember] public Nullable<int> ID_PROTOCOL_OUT;
        [DataMember] public Nullable<int> ID_DEVICE_TYPE;
        /// <summary>
        /// ID_DEVICE_TYPE and ID_DEVICE_TYPE_GROUP are both nullable, so a record may set either,
        /// both or neither.
        /// </summary>
        [DataMember] public Nullable<int> ID_DEVICE_TYPE_GROUP;
        [DataMember] public Nullable<int> ID_SERVER;

        public DB_DEVICE_HIERARCHY_PATTERN(DB_DEVICE_HIERARCHY_PATTERN clone)
        {
            ID_DEVICE_HIERARCHY_PATTERN = clone.ID_DEVICE_HIERARCHY_PATTERN;
            ID_DEVICE_TYPE_PARENT = clone.ID_DEVICE_TYPE_PARENT;
            ID_SLOT_TYPE = clone.ID_SLOT_TYPE;
            SLOT_NBR_MIN = clone.SLOT_NBR_MIN;
            SLOT_NBR_MAX = clone.SLOT_NBR_MAX;
            ID_PROTOCOL_IN = clone.ID_PROTOCOL_IN;
            ID_PROTOCOL_OUT = clone.ID_PROTOCOL_OUT;
            ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
            ID_DEVICE_TYPE_GROUP = clone.ID_DEVICE_TYPE_GROUP;
            ID_SERVER = clone.ID_SERVER;
        }

        public DB_DEVICE_HIERARCHY_PATTERN()
        {
        }
    }
}
