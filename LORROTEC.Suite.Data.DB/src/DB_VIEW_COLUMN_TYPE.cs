/*
 * Pairs a column type id with a name and an optional description id, with copy and empty
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VIEW_COLUMN_TYPE
    {
        [DataMember()]
        public int ID_VIEW_COLUMN_TYPE;
        [DataMember()]
        public String NAME;
        [DataMember()]
        public long? ID_DESCR;

        /// <summary>
        /// A null argument throws NullReferenceException before any field is set.
        /// </summary>
        public DB_VIEW_COLUMN_TYPE(DB_VIEW_COLUMN_TYPE clone)
        {
          this.ID_VIEW_COLUMN_TYPE = clone.ID_VIEW_COLUMN_TYPE;
          this.NAME = clone.NAME;
          this.ID_DESCR = clone.ID_DESCR;
        }

        public DB_VIEW_COLUMN_TYPE()
        {
        }
    }
}
