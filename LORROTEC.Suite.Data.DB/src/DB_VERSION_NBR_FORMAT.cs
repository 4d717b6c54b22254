/*
 * Describes a named version number format that holds a regular expression string and a data type
 * class id, with copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VERSION_NBR_FORMAT
    {
        [DataMember()]
        public int ID_VERSION_NBR_FORMAT;
        [DataMember()]
        public string NAME;
        [DataMember()]
        public long? ID_DESCR;
        [DataMember()]
        public int ID_DATA_TYPE_CLASS;
        /// <summary>
        /// Stored as plain text; nothing here compiles or checks the pattern.
        /// </summary>
        [DataMember()]
        public string REGULAR_EXPRESSION;

        public DB_VERSION_NBR_FORMAT(DB_VERSION_NBR_FORMAT clone)
        {
          ID_VERSION_NBR_FORMAT = clone.ID_VERSION_NBR_FORMAT;
          NAME = clone.NAME;
          ID_DESCR = clone.ID_DESCR;
          ID_DATA_TYPE_CLASS = clone.ID_DATA_TYPE_CLASS;
          REGULAR_EXPRESSION = clone.REGULAR_EXPRESSION;
        }

        public DB_VERSION_NBR_FORMAT()
        {
        }
    }
}
