/*
 * Ties an order number, a component and a contract to a warranty time and a start-date calculation
 * method id. All are plain ints, with copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_WARRANTY_CONTRACT
    {
        [DataMember()]
        public int ID_DEVICE_ORDER_NUMBER;
        [DataMember()]
        public int ID_COMPONENT;
        [DataMember()]
        public int ID_CONTRACT;
        /// <summary>
        /// A plain int with no unit stated here; nothing checks its sign or range.
        /// </summary>
        [DataMember()]
        public int WARRANTY_TIME;
        [DataMember()]
        public int ID_WARRANTY_START_DATE_CALCULATION_METHOD;

        public DB_WARRANTY_CONTRACT(DB_WARRANTY_CONTRACT clone)
        {
          this.ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
          this.ID_COMPONENT = clone.ID_COMPONENT;
          this.ID_CONTRACT = clone.ID_CONTRACT;
          this.WARRANTY_TIME = clone.WARRANTY_TIME;
          this.ID_WARRANTY_START_DATE_CALCULATION_METHOD = clone.ID_WARRANTY_START_DATE_CALCULATION_METHOD;
        }

        public DB_WARRANTY_CONTRACT()
        {
        }
    }
}
