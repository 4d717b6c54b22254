/*
 * A serializable record of fifteen [DataMember] fields, with a copy constructor that copies each
 * one and an empty constructor. SERIAL_NBR and ID_LOCATION are nullable here, while
 * ID_DEVICE_TYPE, ID_DEVICE_ORDER_NUMBER, ID_DISTRIBUTOR and ID_DEVICE_STATE_TYPE are not. A
 * record may therefore lack a serial number but always carries those four ints, which are 0 when
 * unset.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_DETAILS
    {
        [DataMember] public long ID_DEVICE_DETAILS;
        [DataMember] public Nullable<long> SERIAL_NBR;
        [DataMember] public Nullable<long> ID_LOCATION;
        [DataMember] public string FACTORY_NBR;
        /// <summary>
        /// Both dates are nullable, so null marks an absent date rather than DateTime.MinValue.
        /// </summary>
        [DataMember] public Nullable<DateTime> SHIPPING_DATE;
        [DataMember] public Nullable<DateTime> WARRANTY_DATE;
        [DataMember] public string PHONE;
        [DataMember] public int ID_DEVICE_TYPE;
        [DataMember] public int ID_DEVICE_ORDER_NUMBER;
        [DataMember] public int ID_DISTRIBUTOR;
        [DataMember] public int ID_DEVICE_STATE_TYPE;
        [DataMember] public string PRODUCTION_DEVICE_ORDER_NUMBER;
        [DataMember] public string DEVICE_BATCH_NUMBER;
        /// <summary>
        /// Nullable, unlike ID_DISTRIBUTOR, so the record can carry a distributor with no
        /// ID_DISTRIBUTOR_OWNER.
        /// </summary>
        [DataMember] public Nullable<int> ID_DISTRIBUTOR_OWNER;
        [DataMember] public string MANUFACTURING_BATCH;

        /// <summary>
        /// Throws NullReferenceException on a null clone.
        /// </summary>
        public DB_DEVICE_DETAILS(DB_DEVICE_DETAILS clone)
        {
            ID_DEVICE_DETAILS = clone.ID_DEVICE_DETAILS;
            SERIAL_NBR = clone.SERIAL_NBR;
            ID_LOCATION = clone.ID_LOCATION;
            FACTORY_NBR = clone.FACTORY_NBR;
            SHIPPING_DATE = clone.SHIPPING_DATE;
            WARRANTY_DATE = clone.WARRANTY_DATE;
            PHONE = clone.PHONE;
            ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
            ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
            ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
            ID_DEVICE_STATE_TYPE = clone.ID_DEVICE_STATE_TYPE;
            PRODUCTION_DEVICE_ORDER_NUMBER = clone.PRODUCTION_DEVICE_ORDER_NUMBER;
            DEVICE_BATCH_NUMBER = clone.DEVICE_BATCH_NUMBER;
            ID_DISTRIBUTOR_OWNER = clone.ID_DISTRIBUTOR_OWNER;
            MANUFACTURING_BATCH = clone.MANUFACTURING_BATCH;
        }

        public DB_DEVICE_DETAILS()
        {
        }
    }
}
