/*
 * Pairs a transmission type id, a 64-bit number here, with a name and an optional description id.
 * It has copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_WMBUS_TRANSMISSION_TYPE
    {
        [DataMember()]
        public Int64 ID_WMBUS_TRANSMISSION_TYPE;
        [DataMember()]
        public String NAME;
        [DataMember()]
        public long? ID_DESCR;

        /// <summary>
        /// Copies the three fields. A null argument throws.
        /// </summary>
        public DB_WMBUS_TRANSMISSION_TYPE(DB_WMBUS_TRANSMISSION_TYPE clone)
        {
          this.ID_WMBUS_TRANSMISSION_TYPE = clone.ID_WMBUS_TRANSMISSION_TYPE;
          this.NAME = clone.NAME;
          this.ID_DESCR = clone.ID_DESCR;
        }

        public DB_WMBUS_TRANSMISSION_TYPE()
        {
        }
    }
}
