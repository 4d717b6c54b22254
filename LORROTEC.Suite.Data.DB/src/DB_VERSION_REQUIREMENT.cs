/*
 * Pairs ID_VERSION with ID_VERSION_REQUIRED, plus operator and row ids, with copy and empty
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VERSION_REQUIREMENT
    {
        [DataMember()]
        public Int64 ID_VERSION;
        [DataMember()]
        public Int64 ID_VERSION_REQUIRED;
        [DataMember()]
        public int ID_OPERATOR;
        /// <summary>
        /// Declared last, but data-contract members without an Order are written alphabetically, so
        /// declaration order does not affect the output.
        /// </summary>
        [DataMember()]
        public Int64 ID_VERSION_REQUIREMENT;

        public DB_VERSION_REQUIREMENT(DB_VERSION_REQUIREMENT clone)
        {
          this.ID_VERSION = clone.ID_VERSION;
          this.ID_VERSION_REQUIRED = clone.ID_VERSION_REQUIRED;
          this.ID_OPERATOR = clone.ID_OPERATOR;
          this.ID_VERSION_REQUIREMENT = clone.ID_VERSION_REQUIREMENT;
        }

        public DB_VERSION_REQUIREMENT()
        {
        }
    }
}
