/*
 * A serializable record of an id, a language id, two strings and an optional ID_SERVER, with a
 * copy constructor and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DESCR
    {
        /// <summary>
        /// A long, matching the value type of the Nullable&lt;long&gt; ID_DESCR fields on other
        /// records in this namespace.
        /// </summary>
        [DataMember] public long ID_DESCR;
        [DataMember] public int ID_LANGUAGE;
        [DataMember] public string DESCRIPTION;
        [DataMember] public string EXTENDED_DESCRIPTION;
        [DataMember] public Nullable<int> ID_SERVER;

        public DB_DESCR(DB_DESCR clone)
        {
            ID_DESCR = clone.ID_DESCR;
            ID_LANGUAGE = clone.ID_LANGUAGE;
            DESCRIPTION = clone.DESCRIPTION;
            EXTENDED_DESCRIPTION = clone.EXTENDED_DESCRIPTION;
            ID_SERVER = clone.ID_SERVER;
        }

        public DB_DESCR()
        {
        }
    }
}
