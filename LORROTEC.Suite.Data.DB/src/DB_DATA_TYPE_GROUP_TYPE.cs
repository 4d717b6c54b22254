/*
 * A serializable record of three [DataMember] fields, with a field-by-field copy constructor and
 * an empty constructor for callers that fill the fields afterwards.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DATA_TYPE_GROUP_TYPE
    {
        [DataMember] public int ID_DATA_TYPE_GROUP_TYPE;
        [DataMember] public string NAME;
        [DataMember] public Nullable<long> ID_DESCR;

        /// <summary>
        /// Throws NullReferenceException when clone is null; a null ID_DESCR is copied as null.
        /// </summary>
        public DB_DATA_TYPE_GROUP_TYPE(DB_DATA_TYPE_GROUP_TYPE clone)
        {
            ID_DATA_TYPE_GROUP_TYPE = clone.ID_DATA_TYPE_GROUP_TYPE;
            NAME = clone.NAME;
            ID_DESCR = clone.ID_DESCR;
        }

        public DB_DATA_TYPE_GROUP_TYPE()
        {
        }
    }
}
