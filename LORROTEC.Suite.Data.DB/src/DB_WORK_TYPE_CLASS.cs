/*
 * Pairs a work type class id with a name and an optional description id.
 */
using System;

namespace LORROTEC.Suite.Data.DB
{
    /// <summary>
    /// Marked only Serializable, with no DataContract, so DataContractSerializer takes every field
    /// under the Serializable rules.
    /// </summary>
    [Serializable]
    public class DB_WORK_TYPE_CLASS
    {
      public int ID_WORK_TYPE_CLASS;
      public String NAME;
      public long? ID_DESCR;
      
      public DB_WORK_TYPE_CLASS(DB_WORK_TYPE_CLASS clone)
      {
        this.ID_WORK_TYPE_CLASS = clone.ID_WORK_TYPE_CLASS;
        this.NAME = clone.NAME;
        this.ID_DESCR = clone.ID_DESCR;
      }

      public DB_WORK_TYPE_CLASS()
      {
      }
    }
}
