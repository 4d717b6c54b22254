/*
 * A serializable record of ten [DataMember] fields. It pairs a SERIAL_NBR with an ID_DISTRIBUTOR
 * over a START_TIME and an optional END_TIME, with a copy constructor and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_DISTRIBUTOR_HISTORY
    {
        [DataMember] public long ID_DEVICE_DISTRIBUTOR_HISTORY;
        [DataMember] public long SERIAL_NBR;
        [DataMember] public int ID_DISTRIBUTOR;
        [DataMember] public Nullable<int> ID_DISTRIBUTOR_OWNER;
        [DataMember] public DateTime START_TIME;
        /// <summary>
        /// Null here is distinct from any time value, while START_TIME always holds one.
        /// </summary>
        [DataMember] public Nullable<DateTime> END_TIME;
        [DataMember] public string NOTES;
        [DataMember] public int ID_OPERATOR;
        [DataMember] public Nullable<int> ID_SERVICE_REFERENCE_TYPE;
        /// <summary>
        /// Typed as object, with ID_SERVICE_REFERENCE_TYPE beside it. The copy constructor shares
        /// this instance rather than cloning it, and DataContractSerializer accepts only runtime
        /// types known to it.
        /// </summary>
        [DataMember] public object REFERENCE_VALUE;

        public DB_DEVICE_DISTRIBUTOR_HISTORY(DB_DEVICE_DISTRIBUTOR_HISTORY clone)
        {
            ID_DEVICE_DISTRIBUTOR_HISTORY = clone.ID_DEVICE_DISTRIBUTOR_HISTORY;
            SERIAL_NBR = clone.SERIAL_NBR;
            ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
            ID_DISTRIBUTOR_OWNER = clone.ID_DISTRIBUTOR_OWNER;
            START_TIME = clone.START_TIME;
            END_TIME = clone.END_TIME;
            NOTES = clone.NOTES;
            ID_OPERATOR = clone.ID_OPERATOR;
            ID_SERVICE_REFERENCE_TYPE = clone.ID_SERVICE_REFERENCE_TYPE;
            REFERENCE_VALUE = clone.REFERENCE_VALUE;
        }

        public DB_DEVICE_DISTRIBUTOR_HISTORY()
        {
        }
    }
}
