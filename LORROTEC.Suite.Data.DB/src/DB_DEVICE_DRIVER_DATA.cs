/*
 * A serializable record of five [DataMember] fields, an object VALUE with its ids and an
 * INDEX_NBR, plus a copy constructor and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_DRIVER_DATA
    {
        [DataMember] public long ID_DEVICE_DRIVER_DATA;
        [DataMember] public int ID_DEVICE_DRIVER;
        [DataMember] public long ID_DATA_TYPE;
        [DataMember] public int INDEX_NBR;
        /// <summary>
        /// Object-typed like the VALUE fields of the other *_DATA records; the copy constructor
        /// shares the instance instead of cloning it.
        /// </summary>
        [DataMember] public object VALUE;

        public DB_DEVICE_DRIVER_DATA(DB_DEVICE_DRIVER_DATA clone)
        {
            ID_DEVICE_DRIVER_DATA = clone.ID_DEVICE_DRIVER_DATA;
            ID_DEVICE_DRIVER = clone.ID_DEVICE_DRIVER;
            ID_DATA_TYPE = clone.ID_DATA_TYPE;
            INDEX_NBR = clone.INDEX_NBR;
            VALUE = clone.VALUE;
        }

        public DB_DEVICE_DRIVER_DATA()
        {
        }
    }
}
