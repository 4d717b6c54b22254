/*
 * Holds one work item: its type, its status, optional data, parent, module, operator and server
 * ids, and a creation date. It has copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_WORK
    {
        [DataMember()]
        public Int64 ID_WORK;
        [DataMember()]
        public Int64 ID_WORK_TYPE;
        [DataMember()]
        public int ID_WORK_STATUS;
        [DataMember()]
        public long? ID_WORK_DATA;
        /// <summary>
        /// Nullable, so a work item can have no parent. Its 64-bit type matches ID_WORK, so it can
        /// hold any such value.
        /// </summary>
        [DataMember()]
        public long? ID_WORK_PARENT;
        [DataMember()]
        public int? ID_MODULE;
        [DataMember()]
        public int? ID_OPERATOR;
        /// <summary>
        /// Not nullable; if never set, it stays DateTime.MinValue.
        /// </summary>
        [DataMember()]
        public DateTime CREATION_DATE;
        [DataMember()]
        public int? ID_SERVER;

        public DB_WORK(DB_WORK clone)
        {
          ID_WORK = clone.ID_WORK;
          ID_WORK_TYPE = clone.ID_WORK_TYPE;
          ID_WORK_STATUS = clone.ID_WORK_STATUS;
          ID_WORK_DATA = clone.ID_WORK_DATA;
          ID_WORK_PARENT = clone.ID_WORK_PARENT;
          ID_MODULE = clone.ID_MODULE;
          ID_OPERATOR = clone.ID_OPERATOR;
          CREATION_DATE = clone.CREATION_DATE;
          ID_SERVER = clone.ID_SERVER;
        }

        public DB_WORK()
        {
        }
    }
}
