/*
 * Holds a view id, name and reference type id for data-contract serialization, with copy and empty
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VIEW
    {
        [DataMember()]
        public int ID_VIEW;
        [DataMember()]
        public string NAME;
        [DataMember()]
        public int ID_REFERENCE_TYPE;

        /// <summary>
        /// Copies the three fields. A null argument throws.
        /// </summary>
        public DB_VIEW(DB_VIEW clone)
        {
          ID_VIEW = clone.ID_VIEW;
          NAME = clone.NAME;
          ID_REFERENCE_TYPE = clone.ID_REFERENCE_TYPE;
        }

        public DB_VIEW()
        {
        }
    }
}
