/*
 * Records one entry for a version: its state, a start time, an optional end time, an operator and
 * notes. It has copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VERSION_HISTORY
    {
        [DataMember()]
        public Int64 ID_VERSION_HISTORY;
        [DataMember()]
        public Int64 ID_VERSION;
        [DataMember()]
        public int? ID_VERSION_STATE;
        [DataMember()]
        public DateTime START_TIME;
        /// <summary>
        /// END_TIME is nullable while START_TIME is not, so an entry may lack an end. An unset
        /// START_TIME stays DateTime.MinValue.
        /// </summary>
        [DataMember()]
        public DateTime? END_TIME;
        [DataMember()]
        public int ID_OPERATOR;
        [DataMember()]
        public String NOTES;

        /// <summary>
        /// A null argument throws NullReferenceException before any field is set.
        /// </summary>
        public DB_VERSION_HISTORY(DB_VERSION_HISTORY clone)
        {
          this.ID_VERSION_HISTORY = clone.ID_VERSION_HISTORY;
          this.ID_VERSION = clone.ID_VERSION;
          this.ID_VERSION_STATE = clone.ID_VERSION_STATE;
          this.START_TIME = clone.START_TIME;
          this.END_TIME = clone.END_TIME;
          this.ID_OPERATOR = clone.ID_OPERATOR;
          this.NOTES = clone.NOTES;
        }

        public DB_VERSION_HISTORY()
        {
        }
    }
}
