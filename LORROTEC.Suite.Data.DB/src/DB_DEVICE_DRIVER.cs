/*
 * A serializable record of five [DataMember] fields, including a PLUGIN_NAME and an AUTO_UPDATE
 * flag, with a copy constructor and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_DRIVER
    {
        [DataMember] public int ID_DEVICE_DRIVER;
        [DataMember] public string NAME;
        [DataMember] public Nullable<long> ID_DESCR;
        [DataMember] public string PLUGIN_NAME;
        /// <summary>
        /// A plain bool, so an unset record reads false.
        /// </summary>
        [DataMember] public bool AUTO_UPDATE;

        public DB_DEVICE_DRIVER(DB_DEVICE_DRIVER clone)
        {
            ID_DEVICE_DRIVER = clone.ID_DEVICE_DRIVER;
            NAME = clone.NAME;
            ID_DESCR = clone.ID_DESCR;
            PLUGIN_NAME = clone.PLUGIN_NAME;
            AUTO_UPDATE = clone.AUTO_UPDATE;
        }

        /// <summary>
        /// Needed because declaring the copy constructor suppresses the implicit parameterless one.
        /// </summary>
        public DB_DEVICE_DRIVER()
        {
        }
    }
}
