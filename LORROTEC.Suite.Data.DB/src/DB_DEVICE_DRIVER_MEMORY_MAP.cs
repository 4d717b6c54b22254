/*
 * A serializable record of five [DataMember] fields, including FILE_NAME and FILE_VERSION strings,
 * with a copy constructor and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_DRIVER_MEMORY_MAP
    {
        [DataMember] public int ID_DEVICE_DRIVER_MEMORY_MAP;
        [DataMember] public int ID_DEVICE_DRIVER;
        [DataMember] public string FILE_NAME;
        /// <summary>
        /// Held as a string, so versions compare as text unless callers parse them; ordinally "10"
        /// sorts before "9".
        /// </summary>
        [DataMember] public string FILE_VERSION;
        [DataMember] public Nullable<int> ID_SERVER;

        public DB_DEVICE_DRIVER_MEMORY_MAP(DB_DEVICE_DRIVER_MEMORY_MAP clone)
        {
            ID_DEVICE_DRIVER_MEMORY_MAP = clone.ID_DEVICE_DRIVER_MEMORY_MAP;
            ID_DEVICE_DRIVER = clone.ID_DEVICE_DRIVER;
            FILE_NAME = clone.FILE_NAME;
            FILE_VERSION = clone.FILE_VERSION;
            ID_SERVER = clone.ID_SERVER;
        }

        public DB_DEVICE_DRIVER_MEMORY_MAP()
        {
        }
    }
}
