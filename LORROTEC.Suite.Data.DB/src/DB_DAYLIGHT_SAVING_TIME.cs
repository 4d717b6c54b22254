/*
 * A serializable record holding an id and a START_TIME/END_TIME pair, with a copy constructor and
 * an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DAYLIGHT_SAVING_TIME
    {
        [DataMember] public int ID_DAYLIGHT_SAVING;
        [DataMember] public DateTime START_TIME;
        [DataMember] public DateTime END_TIME;

        public DB_DAYLIGHT_SAVING_TIME(DB_DAYLIGHT_SAVING_TIME clone)
        {
            ID_DAYLIGHT_SAVING = clone.ID_DAYLIGHT_SAVING;
            START_TIME = clone.START_TIME;
            END_TIME = clone.END_TIME;
        }

        /// <summary>
        /// Fields keep their defaults here, so both times start as DateTime.MinValue until they are
        /// assigned.
        /// </summary>
        public DB_DAYLIGHT_SAVING_TIME()
        {
        }
    }
}
