/*
 * Holds one numbered argument value for a work history entry, with copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_WORK_HISTORY_DATA
    {
        [DataMember()]
        public Int64 ID_WORK_HISTORY_DATA;
        [DataMember()]
        public Int64 ID_WORK_HISTORY;
        /// <summary>
        /// A plain int; nothing here checks it for duplicates or order.
        /// </summary>
        [DataMember()]
        public int ARG_NBR;
        /// <summary>
        /// May be any object, and the copy constructor shares this reference rather than
        /// duplicating it.
        /// </summary>
        [DataMember()]
        public object VALUE;

        public DB_WORK_HISTORY_DATA(DB_WORK_HISTORY_DATA clone)
        {
          ID_WORK_HISTORY_DATA = clone.ID_WORK_HISTORY_DATA;
          ID_WORK_HISTORY = clone.ID_WORK_HISTORY;
          ARG_NBR = clone.ARG_NBR;
          VALUE = clone.VALUE;
        }

        public DB_WORK_HISTORY_DATA()
        {
        }
    }
}
