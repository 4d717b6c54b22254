/*
 * Describes a work type: its name, plugin name, class id, optional description and work data ids,
 * and an active flag. It has copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_WORK_TYPE
    {
        [DataMember()]
        public Int64 ID_WORK_TYPE;
        [DataMember()]
        public string NAME;
        [DataMember()]
        public string PLUGIN_NAME;
        [DataMember()]
        public long? ID_DESCR;
        [DataMember()]
        public int ID_WORK_TYPE_CLASS;
        [DataMember()]
        public long? ID_WORK_DATA;
        /// <summary>
        /// A plain bool, so an instance from the empty constructor, or from a deserializer whose
        /// input lacks this member, starts inactive.
        /// </summary>
        [DataMember()]
        public bool IS_ACTIVE;

        public DB_WORK_TYPE(DB_WORK_TYPE clone)
        {
          ID_WORK_TYPE = clone.ID_WORK_TYPE;
          NAME = clone.NAME;
          PLUGIN_NAME = clone.PLUGIN_NAME;
          ID_DESCR = clone.ID_DESCR;
          ID_WORK_TYPE_CLASS = clone.ID_WORK_TYPE_CLASS;
          ID_WORK_DATA = clone.ID_WORK_DATA;
          IS_ACTIVE = clone.IS_ACTIVE;
        }

        public DB_WORK_TYPE()
        {
        }
    }
}
