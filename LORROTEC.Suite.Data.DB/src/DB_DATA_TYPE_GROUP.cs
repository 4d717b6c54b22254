/*
 * A serializable record of six public fields, each marked [DataMember] so DataContractSerializer
 * reads and writes it. A copy constructor duplicates a record field by field, and an empty
 * constructor builds a blank one.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DATA_TYPE_GROUP
    {
        [DataMember] public int ID_DATA_TYPE_GROUP;
        [DataMember] public int ID_DATA_TYPE_GROUP_TYPE;
        [DataMember] public Nullable<int> ID_REFERENCE_TYPE;
        /// <summary>
        /// Typed as object, so the copy constructor shares the referenced instance instead of
        /// duplicating it.
        /// </summary>
        [DataMember] public object REFERENCE_VALUE;
        [DataMember] public string NAME;
        [DataMember] public Nullable<int> ID_PARENT_GROUP;

        public DB_DATA_TYPE_GROUP(DB_DATA_TYPE_GROUP clone)
        {
            ID_DATA_TYPE_GROUP = clone.ID_DATA_TYPE_GROUP;
            ID_DATA_TYPE_GROUP_TYPE = clone.ID_DATA_TYPE_GROUP_TYPE;
            ID_REFERENCE_TYPE = clone.ID_REFERENCE_TYPE;
            REFERENCE_VALUE = clone.REFERENCE_VALUE;
            NAME = clone.NAME;
            ID_PARENT_GROUP = clone.ID_PARENT_GROUP;
        }

        public DB_DATA_TYPE_GROUP()
        {
        }
    }
}
