/*
 * A serializable record of seven [DataMember] fields plus U_DATA_ARRAY. U_DATA_ARRAY has no
 * [DataMember], so DataContractSerializer leaves it out and it comes back null after a round trip.
 * The copy constructor copies the contract fields and then calls CloneUser for the remaining one.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE
    {
        [DataMember] public long SERIAL_NBR;
        [DataMember] public int ID_DEVICE_TYPE;
        [DataMember] public Nullable<long> SERIAL_NBR_PATTERN;
        [DataMember] public Nullable<long> ID_DESCR_PATTERN;
        [DataMember] public int ID_DEVICE_ORDER_NUMBER;
        [DataMember] public int ID_DISTRIBUTOR;
        [DataMember] public int ID_DEVICE_STATE_TYPE;
        public DB_DATA[] U_DATA_ARRAY;

        private void CloneUser(DB_DEVICE clone)
        {
            // Copies the array reference only, so both records share one array and a change to an
            // element through either shows in both.
            U_DATA_ARRAY = clone.U_DATA_ARRAY;
        }

        public DB_DEVICE(DB_DEVICE clone)
        {
            SERIAL_NBR = clone.SERIAL_NBR;
            ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
            SERIAL_NBR_PATTERN = clone.SERIAL_NBR_PATTERN;
            ID_DESCR_PATTERN = clone.ID_DESCR_PATTERN;
            ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
            ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
            ID_DEVICE_STATE_TYPE = clone.ID_DEVICE_STATE_TYPE;
            CloneUser(clone);
        }

        public DB_DEVICE()
        {
        }
    }
}
