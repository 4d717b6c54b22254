/*
 * Records one status step of a work item: its status, optional start and end times, a description,
 * the module, an assembly name and the server. It has copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_WORK_HISTORY
    {
        [DataMember()]
        public Int64 ID_WORK_HISTORY;
        [DataMember()]
        public Int64 ID_WORK;
        [DataMember()]
        public int ID_WORK_STATUS;
        /// <summary>
        /// Both times are nullable, so a step may be recorded before it starts or ends.
        /// </summary>
        [DataMember()]
        public DateTime? START_TIME;
        [DataMember()]
        public DateTime? END_TIME;
        [DataMember()]
        public long? ID_DESCR;
        [DataMember()]
        public int? ID_MODULE;
        [DataMember()]
        public String ASSEMBLY;
        [DataMember()]
        public int? ID_SERVER;

        /// <summary>
        /// Copies all nine fields. A null argument throws NullReferenceException.
        /// </summary>
        public DB_WORK_HISTORY(DB_WORK_HISTORY clone)
        {
          ID_WORK_HISTORY = clone.ID_WORK_HISTORY;
          ID_WORK = clone.ID_WORK;
          ID_WORK_STATUS = clone.ID_WORK_STATUS;
          START_TIME = clone.START_TIME;
          END_TIME = clone.END_TIME;
          ID_DESCR = clone.ID_DESCR;
          ID_MODULE = clone.ID_MODULE;
          ASSEMBLY = clone.ASSEMBLY;
          ID_SERVER = clone.ID_SERVER;
        }

        public DB_WORK_HISTORY()
        {
        }
    }
}
