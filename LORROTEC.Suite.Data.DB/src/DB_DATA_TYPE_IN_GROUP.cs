/*
 * A serializable record that pairs an int ID_DATA_TYPE_GROUP with a long ID_DATA_TYPE and two
 * optional values, with a copy constructor and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DATA_TYPE_IN_GROUP
    {
        [DataMember] public int ID_DATA_TYPE_GROUP;
        [DataMember] public long ID_DATA_TYPE;
        /// <summary>
        /// Nullable, so null here means no value was set, which is distinct from 0.
        /// </summary>
        [DataMember] public Nullable<int> ORDER_NBR;
        [DataMember] public Nullable<long> ID_DESCR;

        public DB_DATA_TYPE_IN_GROUP(DB_DATA_TYPE_IN_GROUP clone)
        {
            ID_DATA_TYPE_GROUP = clone.ID_DATA_TYPE_GROUP;
            ID_DATA_TYPE = clone.ID_DATA_TYPE;
            ORDER_NBR = clone.ORDER_NBR;
            ID_DESCR = clone.ID_DESCR;
        }

        public DB_DATA_TYPE_IN_GROUP()
        {
        }
    }
}
