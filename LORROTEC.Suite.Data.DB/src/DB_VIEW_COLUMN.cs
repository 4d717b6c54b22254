/*
 * Describes one column of a view: its data type, name, table, key flags, default value, size, and
 * source and type ids. A copy constructor copies every field and shares the default value object.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_VIEW_COLUMN
    {
        [DataMember()]
        public int ID_VIEW_COLUMN;
        [DataMember()]
        public int ID_VIEW;
        [DataMember()]
        public Int64 ID_DATA_TYPE;
        [DataMember()]
        public string NAME;
        [DataMember()]
        public string TABLE;
        [DataMember()]
        public bool PRIMARY_KEY;
        /// <summary>
        /// Typed as object, so DataContractSerializer can write it only when its runtime type is
        /// known to the serializer, as primitive types are.
        /// </summary>
        [DataMember()]
        public object DEFAULT_VALUE;
        [DataMember()]
        public Int64? SIZE;
        [DataMember()]
        public int ID_VIEW_COLUMN_SOURCE;
        [DataMember()]
        public int ID_VIEW_COLUMN_TYPE;
        [DataMember()]
        public bool KEY;
        /// <summary>
        /// Nullable, so this reference can be absent, while ID_VIEW always holds a number.
        /// </summary>
        [DataMember()]
        public int? ID_KEY_VIEW_COLUMN;

        public DB_VIEW_COLUMN(DB_VIEW_COLUMN clone)
        {
          ID_VIEW_COLUMN = clone.ID_VIEW_COLUMN;
          ID_VIEW = clone.ID_VIEW;
          ID_DATA_TYPE = clone.ID_DATA_TYPE;
          NAME = clone.NAME;
          TABLE = clone.TABLE;
          PRIMARY_KEY = clone.PRIMARY_KEY;
          DEFAULT_VALUE = clone.DEFAULT_VALUE;
          SIZE = clone.SIZE;
          ID_VIEW_COLUMN_SOURCE = clone.ID_VIEW_COLUMN_SOURCE;
          ID_VIEW_COLUMN_TYPE = clone.ID_VIEW_COLUMN_TYPE;
          KEY = clone.KEY;
          ID_KEY_VIEW_COLUMN = clone.ID_KEY_VIEW_COLUMN;
        }

        public DB_VIEW_COLUMN()
        {
        }
    }
}
