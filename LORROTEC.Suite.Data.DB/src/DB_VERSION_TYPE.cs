/*
 * Pairs a version type id with a name and an optional description id. The copy constructor copies
 * all three fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VERSION_TYPE
    {
        [DataMember()]
        public int ID_VERSION_TYPE;
        [DataMember()]
        public String NAME;
        [DataMember()]
        public long? ID_DESCR;

        /// <summary>
        /// A null argument throws NullReferenceException before any field is set.
        /// </summary>
        public DB_VERSION_TYPE(DB_VERSION_TYPE clone)
        {
          this.ID_VERSION_TYPE = clone.ID_VERSION_TYPE;
          this.NAME = clone.NAME;
          this.ID_DESCR = clone.ID_DESCR;
        }

        public DB_VERSION_TYPE()
        {
        }
    }
}
