/*
 * A serializable record of an id, a NAME and three quarter strings, with a copy constructor and an
 * empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_ORDER_NUMBER
    {
        [DataMember] public int ID_DEVICE_ORDER_NUMBER;
        [DataMember] public string NAME;
        /// <summary>
        /// Three string fields copied as references; strings are immutable, so the source and the
        /// copy cannot affect each other through them.
        /// </summary>
        [DataMember] public string FIRST_QUARTER;
        [DataMember] public string SECOND_QUARTER;
        [DataMember] public string THIRD_QUARTER;

        public DB_DEVICE_ORDER_NUMBER(DB_DEVICE_ORDER_NUMBER clone)
        {
            ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
            NAME = clone.NAME;
            FIRST_QUARTER = clone.FIRST_QUARTER;
            SECOND_QUARTER = clone.SECOND_QUARTER;
            THIRD_QUARTER = clone.THIRD_QUARTER;
        }

        public DB_DEVICE_ORDER_NUMBER()
        {
        }
    }
}
