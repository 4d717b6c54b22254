/*
 * Holds one history row with a type code, an event date, short and long text, and an optional
 * warranty date. The copy constructor copies each field.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_SHIPPING_AND_SERVICE_HISTORY_User
    {
        [DataMember()]
        public int ROW_TYPE;
        [DataMember()]
        public DateTime EVENT_DATE;
        [DataMember()]
        public string DESCR;
        [DataMember()]
        public string LONG_DESCR;
        /// <summary>
        /// Nullable, so a row can carry no warranty date. EVENT_DATE is not nullable and stays
        /// DateTime.MinValue if never set.
        /// </summary>
        [DataMember()]
        public DateTime? WARRANTY_DATE;

        public DB_DEVICE_SHIPPING_AND_SERVICE_HISTORY_User(DB_DEVICE_SHIPPING_AND_SERVICE_HISTORY_User clone)
        {
            this.ROW_TYPE = clone.ROW_TYPE;
            this.EVENT_DATE = clone.EVENT_DATE;
            this.DESCR = clone.DESCR;
            this.LONG_DESCR = clone.LONG_DESCR;
            this.WARRANTY_DATE = clone.WARRANTY_DATE;
        }

        public DB_DEVICE_SHIPPING_AND_SERVICE_HISTORY_User()
        {
        }
    }
}
