/*
 * A serializable record of six [DataMember] fields, with a string DEVICE_HIERARCHY_SERIAL_NBR,
 * optional distributor and location ids, and creation and finish dates. It has a copy constructor
 * and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_HIERARCHY_GROUP
    {
        [DataMember] public long ID_DEVICE_HIERARCHY_GROUP;
        /// <summary>
        /// A string, unlike the long SERIAL_NBR fields elsewhere, so no numeric range applies and
        /// null is possible.
        /// </summary>
        [DataMember] public string DEVICE_HIERARCHY_SERIAL_NBR;
        [DataMember] public Nullable<int> ID_DISTRIBUTOR;
        [DataMember] public Nullable<long> ID_DEPOSITORY_LOCATION;
        [DataMember] public DateTime CREATION_DATE;
        /// <summary>
        /// A null FINISH_DATE is distinct from any date, while CREATION_DATE always holds one.
        /// </summary>
        [DataMember] public Nullable<DateTime> FINISH_DATE;

        public DB_DEVICE_HIERARCHY_GROUP(DB_DEVICE_HIERARCHY_GROUP clone)
        {
            ID_DEVICE_HIERARCHY_GROUP = clone.ID_DEVICE_HIERARCHY_GROUP;
            DEVICE_HIERARCHY_SERIAL_NBR = clone.DEVICE_HIERARCHY_SERIAL_NBR;
            ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
            ID_DEPOSITORY_LOCATION = clone.ID_DEPOSITORY_LOCATION;
            CREATION_DATE = clone.CREATION_DATE;
            FINISH_DATE = clone.FINISH_DATE;
        }

        public DB_DEVICE_HIERARCHY_GROUP()
        {
        }
    }
}
