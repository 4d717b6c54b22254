/*
 * Links a numeric serial number to a set id and a string serial number, with a field-by-field copy
 * constructor and an empty one.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_SET
    {
        [DataMember()]
        public Int64 SERIAL_NBR;
        [DataMember()]
        public int ID_SET;
        [DataMember()]
        public String SET_SERIAL_NBR;

        /// <summary>
        /// A null argument throws NullReferenceException.
        /// </summary>
        public DB_DEVICE_SET(DB_DEVICE_SET clone)
        {
            this.SERIAL_NBR = clone.SERIAL_NBR;
            this.ID_SET = clone.ID_SET;
            this.SET_SERIAL_NBR = clone.SET_SERIAL_NBR;
        }

        public DB_DEVICE_SET()
        {
        }
    }
}
