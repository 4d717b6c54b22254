/*
 * A serializable record of thirteen [DataMember] fields, with a copy constructor that copies each
 * one in declaration order and an empty constructor. Besides its own long id and the int
 * ID_DEVICE_DRIVER_MEMORY_MAP, it carries two nullable longs, ID_DDMMD_PARENT and
 * ID_DDMMD_PUT_DATA. Their type matches ID_DEVICE_DRIVER_MEMORY_MAP_DATA.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_DRIVER_MEMORY_MAP_DATA
    {
        [DataMember] public long ID_DEVICE_DRIVER_MEMORY_MAP_DATA;
        [DataMember] public Nullable<long> ID_DDMMD_PARENT;
        [DataMember] public int ID_DEVICE_DRIVER_MEMORY_MAP;
        [DataMember] public Nullable<int> ID_OMB;
        [DataMember] public string NAME;
        /// <summary>
        /// ID_DATA_TYPE and INDEX_NBR are nullable here, whereas DB_DEVICE_DRIVER_DATA requires
        /// both.
        /// </summary>
        [DataMember] public Nullable<long> ID_DATA_TYPE;
        [DataMember] public Nullable<int> INDEX_NBR;
        /// <summary>
        /// Three plain bools that read false until set, unlike the nullable fields around them.
        /// </summary>
        [DataMember] public bool IS_READ;
        [DataMember] public bool IS_WRITE;
        [DataMember] public bool IS_PUT_DATA_OMB;
        [DataMember] public Nullable<long> ID_DDMMD_PUT_DATA;
        [DataMember] public Nullable<long> ID_DESCR;
        [DataMember] public Nullable<int> ID_SERVER;

        public DB_DEVICE_DRIVER_MEMORY_MAP_DATA(DB_DEVICE_DRIVER_MEMORY_MAP_DATA clone)
        {
            ID_DEVICE_DRIVER_MEMORY_MAP_DATA = clone.ID_DEVICE_DRIVER_MEMORY_MAP_DATA;
            ID_DDMMD_PARENT = clone.ID_DDMMD_PARENT;
            ID_DEVICE_DRIVER_MEMORY_MAP = clone.ID_DEVICE_DRIVER_MEMORY_MAP;
            ID_OMB = clone.ID_OMB;
            NAME = clone.NAME;
            ID_DATA_TYPE = clone.ID_DATA_TYPE;
            INDEX_NBR = clone.INDEX_NBR;
            IS_READ = clone.IS_READ;
            IS_WRITE = clone.IS_WRITE;
            IS_PUT_DATA_OMB = clone.IS_PUT_DATA_OMB;
            ID_DDMMD_PUT_DATA = clone.ID_DDMMD_PUT_DATA;
            ID_DESCR = clone.ID_DESCR;
            ID_SERVER = clone.ID_SERVER;
        }

        public DB_DEVICE_DRIVER_MEMORY_MAP_DATA()
        {
        }
    }
}
