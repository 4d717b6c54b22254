/*
 * Holds one indexed value for a view column, tagged with a data type id, with copy and empty
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VIEW_COLUMN_DATA
    {
        [DataMember()]
        public Int64 ID_VIEW_COLUMN_DATA;
        [DataMember()]
        public int ID_VIEW_COLUMN;
        [DataMember()]
        public Int64 ID_DATA_TYPE;
        [DataMember()]
        public int INDEX_NBR;
        /// <summary>
        /// Can hold any type; nothing here ties it to ID_DATA_TYPE.
        /// </summary>
        [DataMember()]
        public object VALUE;

        public DB_VIEW_COLUMN_DATA(DB_VIEW_COLUMN_DATA clone)
        {
          this.ID_VIEW_COLUMN_DATA = clone.ID_VIEW_COLUMN_DATA;
          this.ID_VIEW_COLUMN = clone.ID_VIEW_COLUMN;
          this.ID_DATA_TYPE = clone.ID_DATA_TYPE;
          this.INDEX_NBR = clone.INDEX_NBR;
          // Copies only the reference, so a mutable VALUE is shared between the original and the
          // copy.
          this.VALUE = clone.VALUE;
        }

        public DB_VIEW_COLUMN_DATA()
        {
        }
    }
}
