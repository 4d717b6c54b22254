/*
 * Holds one billing record as public fields, all marked for data-contract serialization, with a
 * copy constructor and an empty one. Callers either copy an existing instance or fill the fields
 * directly, and nothing here checks their values.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_BILLING_CONSUMER
    {
        [DataMember()]
        public int ID_CONSUMER;
        [DataMember()]
        public int ID_ACTOR;
        [DataMember()]
        public int ID_DISTRIBUTOR;
        [DataMember()]
        public Int64 SERIAL_NBR;
        [DataMember()]
        public String DEVICE_PHONE_NBR;
        [DataMember()]
        public int ID_DEVICE_TYPE;
        [DataMember()]
        public int ID_TARIFF;
        [DataMember()]
        public int ID_CONSUMER_TYPE;

        [DataMember()]
        public Int64 ID_LOCATION;
        [DataMember()]
        public Int64 PARENT_SERIAL_NBR;

        /// <summary>
        /// Copies every field one by one, sharing the phone number string. That is harmless because
        /// strings are immutable. A null argument throws NullReferenceException.
        /// </summary>
        public DB_BILLING_CONSUMER(DB_BILLING_CONSUMER clone)
        {
          this.ID_CONSUMER = clone.ID_CONSUMER;
          this.ID_ACTOR = clone.ID_ACTOR;
          this.ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
          this.ID_LOCATION = clone.ID_LOCATION;
          this.SERIAL_NBR = clone.SERIAL_NBR;
          this.DEVICE_PHONE_NBR = clone.DEVICE_PHONE_NBR;
          this.ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
          this.ID_TARIFF = clone.ID_TARIFF;
          this.ID_CONSUMER_TYPE = clone.ID_CONSUMER_TYPE;
          this.PARENT_SERIAL_NBR = clone.PARENT_SERIAL_NBR;
        }

        public DB_BILLING_CONSUMER()
        {
        }
    }
}
