/*
 * A serializable record of five [DataMember] fields, an object VALUE with its ids and an
 * INDEX_NBR, plus a copy constructor and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEPOSITORY_ELEMENT_DATA
    {
        [DataMember] public long ID_DEPOSITORY_ELEMENT_DATA;
        [DataMember] public int ID_DEPOSITORY_ELEMENT;
        [DataMember] public long ID_DATA_TYPE;
        [DataMember] public int INDEX_NBR;
        /// <summary>
        /// Typed as object, so the copy shares this instance with the source, and
        /// DataContractSerializer can only handle runtime types it knows about.
        /// </summary>
        [DataMember] public object VALUE;

        public DB_DEPOSITORY_ELEMENT_DATA(DB_DEPOSITORY_ELEMENT_DATA clone)
        {
            ID_DEPOSITORY_ELEMENT_DATA = clone.ID_DEPOSITORY_ELEMENT_DATA;
            ID_DEPOSITORY_ELEMENT = clone.ID_DEPOSITORY_ELEMENT;
            ID_DATA_TYPE = clone.ID_DATA_TYPE;
            INDEX_NBR = clone.INDEX_NBR;
            VALUE = clone.VALUE;
        }

        public DB_DEPOSITORY_ELEMENT_DATA()
        {
        }
    }
}
