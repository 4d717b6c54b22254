/*
 * Holds one indexed value for a view, tagged with a data type id. Its shape matches
 * DB_VIEW_COLUMN_DATA, but it is keyed on ID_VIEW.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VIEW_DATA
    {
        [DataMember()]
        public Int64 ID_VIEW_DATA;
        [DataMember()]
        public int ID_VIEW;
        [DataMember()]
        public Int64 ID_DATA_TYPE;
        [DataMember()]
        public int INDEX_NBR;
        [DataMember()]
        public object VALUE;

        public DB_VIEW_DATA(DB_VIEW_DATA clone)
        {
          ID_VIEW_DATA = clone.ID_VIEW_DATA;
          ID_VIEW = clone.ID_VIEW;
          ID_DATA_TYPE = clone.ID_DATA_TYPE;
          INDEX_NBR = clone.INDEX_NBR;
          // Shares the VALUE reference with the source rather than copying it.
          VALUE = clone.VALUE;
        }

        public DB_VIEW_DATA()
        {
        }
    }
}
