/*
 * A serializable record of seven [DataMember] fields, with a copy constructor that copies each one
 * and an empty constructor for building records field by field.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DELIVERY
    {
        [DataMember] public int ID_DELIVERY;
        [DataMember] public string NAME;
        [DataMember] public string DESCRIPTION;
        [DataMember] public string UPLOADED_FILE;
        /// <summary>
        /// A non-nullable DateTime, so a record built with the empty constructor carries
        /// DateTime.MinValue here until it is set.
        /// </summary>
        [DataMember] public DateTime CREATION_DATE;
        [DataMember] public int ID_SHIPPING_LIST;
        /// <summary>
        /// A plain int that reads 0 in a blank record, because it cannot be null.
        /// </summary>
        [DataMember] public int ID_OPERATOR;

        public DB_DELIVERY(DB_DELIVERY clone)
        {
            ID_DELIVERY = clone.ID_DELIVERY;
            NAME = clone.NAME;
            DESCRIPTION = clone.DESCRIPTION;
            UPLOADED_FILE = clone.UPLOADED_FILE;
            CREATION_DATE = clone.CREATION_DATE;
            ID_SHIPPING_LIST = clone.ID_SHIPPING_LIST;
            ID_OPERATOR = clone.ID_OPERATOR;
        }

        public DB_DELIVERY()
        {
        }
    }
}
