/*
 * Pairs a work status id with a name and an optional description id, with copy and empty
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_WORK_STATUS
    {
        [DataMember()]
        public int ID_WORK_STATUS;
        [DataMember()]
        public String NAME;
        /// <summary>
        /// Nullable, so a status may have no description id.
        /// </summary>
        [DataMember()]
        public long? ID_DESCR;

        public DB_WORK_STATUS(DB_WORK_STATUS clone)
        {
          this.ID_WORK_STATUS = clone.ID_WORK_STATUS;
          this.NAME = clone.NAME;
          this.ID_DESCR = clone.ID_DESCR;
        }

        public DB_WORK_STATUS()
        {
        }
    }
}
