using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Meter type row. It belongs to exactly one meter type class through a non-nullable key.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_METER_TYPE
 {
  /// <summary>
  /// Primary key of a meter type.
  /// </summary>
  /// <value>
  /// Primary key of a meter type
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE;
  /// <summary>
  /// Meter type name id.
  /// </summary>
  /// <value>
  /// Meter type name id
  /// </value>  
  [DataMember]
  public string NAME;
  /// <summary>
  /// Foreign key description.
  /// </summary>
  /// <value>
  /// Foreign key description
  /// </value>  
  [DataMember]
  public long? ID_DESCR;
  /// <summary>
  /// Meter type class.
  /// </summary>
  /// <value>
  /// Meter type class
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE_CLASS;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_METER_TYPE(DB_METER_TYPE clone)
  {
   // All members are value types or strings, so the copy is independent of the source.
   ID_METER_TYPE = clone.ID_METER_TYPE;
   NAME = clone.NAME;
   ID_DESCR = clone.ID_DESCR;
   // The class key is not nullable. A default-constructed instance holds 0 until it is set.
   ID_METER_TYPE_CLASS = clone.ID_METER_TYPE_CLASS;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_METER_TYPE()
  {
  }
 } // DB_METER_TYPE CLASS
} // LORROTEC.Suite.Data.DB namespace
