/*
 * Holds a SIM card id, device serial number, phone, distributor, location, order number and tariff
 * fields for data-contract serialization, with an empty and a copy constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_SIM_CARD
    {
        /// <summary>
        /// These null defaults match the nullable types' defaults, so a deserializer that skips
        /// constructors yields the same state.
        /// </summary>
        [DataMember()]
        public int? ID_SIM_CARD = null;
        [DataMember()]
        public Int64 DEVICE_SERIAL_NBR;
        [DataMember()]
        public int ID_DISTRIBUTOR;
        [DataMember()]
        public string PHONE;

        [DataMember()]
        public Int64? ID_LOCATION;
        [DataMember()]
        public int ID_DEVICE_ORDER_NUMBER;
        [DataMember()]
        public int? ID_TARIFF;
        [DataMember()]
        public string TARIFF_NAME = null;
        [DataMember()]
        public float? TARIFF_TAX = null;

        public DB_DEVICE_SIM_CARD()
        {
        }

        /// <summary>
        /// Copies all nine fields. A null argument throws NullReferenceException.
        /// </summary>
        public DB_DEVICE_SIM_CARD(DB_DEVICE_SIM_CARD clone)
        {
            ID_SIM_CARD = clone.ID_SIM_CARD;
            DEVICE_SERIAL_NBR = clone.DEVICE_SERIAL_NBR;
            ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
            PHONE = clone.PHONE;
            ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
            ID_TARIFF = clone.ID_TARIFF;
            TARIFF_NAME = clone.TARIFF_NAME;
            TARIFF_TAX = clone.TARIFF_TAX;
            ID_LOCATION = clone.ID_LOCATION;
        }
    }
}
