/*
 * Holds one indexed value of a work data set, tagged with a data type id and an optional server
 * id.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_WORK_DATA
    {
        [DataMember()]
        public Int64 ID_WORK_DATA;
        [DataMember()]
        public Int64 ID_DATA_TYPE;
        [DataMember()]
        public int INDEX_NBR;
        [DataMember()]
        public object VALUE;
        [DataMember()]
        public int? ID_SERVER;

        public DB_WORK_DATA(DB_WORK_DATA clone)
        {
          ID_WORK_DATA = clone.ID_WORK_DATA;
          ID_DATA_TYPE = clone.ID_DATA_TYPE;
          INDEX_NBR = clone.INDEX_NBR;
          // Shares the VALUE reference, so a mutable value is seen by both objects.
          VALUE = clone.VALUE;
          ID_SERVER = clone.ID_SERVER;
        }

        public DB_WORK_DATA()
        {
        }
    }
}
