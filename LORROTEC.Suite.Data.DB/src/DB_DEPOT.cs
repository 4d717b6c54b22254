/*
 * A serializable record of an id, a NAME and an optional ID_DESCR, with a copy constructor and an
 * empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEPOT
    {
        [DataMember] public int ID_DEPOT;
        [DataMember] public string NAME;
        [DataMember] public Nullable<long> ID_DESCR;

        public DB_DEPOT(DB_DEPOT clone)
        {
            ID_DEPOT = clone.ID_DEPOT;
            NAME = clone.NAME;
            ID_DESCR = clone.ID_DESCR;
        }

        public DB_DEPOT()
        {
        }
    }
}
