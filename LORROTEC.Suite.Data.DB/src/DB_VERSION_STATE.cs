/*
 * Pairs a version state id with a name and an optional description id. The copy constructor copies
 * all three.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VERSION_STATE
    {
        [DataMember()]
        public int ID_VERSION_STATE;
        [DataMember()]
        public String NAME;
        /// <summary>
        /// Nullable, so a state may have no description id.
        /// </summary>
        [DataMember()]
        public long? ID_DESCR;

        public DB_VERSION_STATE(DB_VERSION_STATE clone)
        {
          this.ID_VERSION_STATE = clone.ID_VERSION_STATE;
          this.NAME = clone.NAME;
          this.ID_DESCR = clone.ID_DESCR;
        }

        public DB_VERSION_STATE()
        {
        }
    }
}
