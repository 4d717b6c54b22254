/*
 * A serializable record of ten [DataMember] fields. It ties a required long SERIAL_NBR_PARENT and
 * an ID_SLOT_TYPE/SLOT_NBR pair to an optional SERIAL_NBR, with a START_TIME, an optional END_TIME
 * and an IS_ACTIVE flag. A copy constructor copies each field, and an empty constructor builds a
 * blank record.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_HIERARCHY
    {
        [DataMember] public long ID_DEVICE_HIERARCHY;
        [DataMember] public long SERIAL_NBR_PARENT;
        [DataMember] public int ID_SLOT_TYPE;
        [DataMember] public int SLOT_NBR;
        [DataMember] public Nullable<int> ID_PROTOCOL_IN;
        [DataMember] public Nullable<int> ID_PROTOCOL_OUT;
        /// <summary>
        /// Nullable, so a record can describe a slot with no SERIAL_NBR, while SERIAL_NBR_PARENT
        /// always has a value.
        /// </summary>
        [DataMember] public Nullable<long> SERIAL_NBR;
        [DataMember] public bool IS_ACTIVE;
        [DataMember] public DateTime START_TIME;
        [DataMember] public Nullable<DateTime> END_TIME;

        public DB_DEVICE_HIERARCHY(DB_DEVICE_HIERARCHY clone)
        {
            ID_DEVICE_HIERARCHY = clone.ID_DEVICE_HIERARCHY;
            SERIAL_NBR_PARENT = clone.SERIAL_NBR_PARENT;
            ID_SLOT_TYPE = clone.ID_SLOT_TYPE;
            SLOT_NBR = clone.SLOT_NBR;
            ID_PROTOCOL_IN = clone.ID_PROTOCOL_IN;
            ID_PROTOCOL_OUT = clone.ID_PROTOCOL_OUT;
            SERIAL_NBR = clone.SERIAL_NBR;
            IS_ACTIVE = clone.IS_ACTIVE;
            START_TIME = clone.START_TIME;
            END_TIME = clone.END_TIME;
        }

        public DB_DEVICE_HIERARCHY()
        {
        }
    }
}
