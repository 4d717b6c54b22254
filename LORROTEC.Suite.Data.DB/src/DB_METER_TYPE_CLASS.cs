using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Lookup row for meter type classes, holding a name and an optional description key.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_METER_TYPE_CLASS
 {
  /// <summary>
  /// Primary key of a meter type class.
  /// </summary>
  /// <value>
  /// Primary key of a meter type class
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE_CLASS;
  /// <summary>
  /// Name of a meter type class.
  /// </summary>
  /// <value>
  /// Name of a meter type class
  /// </value>  
  [DataMember]
  public string NAME;
  /// <summary>
  /// Foreign key of descr.
  /// </summary>
  /// <value>
  /// Foreign key of descr
  /// </value>  
  [DataMember]
  public long? ID_DESCR;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_METER_TYPE_CLASS(DB_METER_TYPE_CLASS clone)
  {
   // A plain copy of value types and an immutable string.
   ID_METER_TYPE_CLASS = clone.ID_METER_TYPE_CLASS;
   NAME = clone.NAME;
   ID_DESCR = clone.ID_DESCR;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_METER_TYPE_CLASS()
  {
  }
 } // DB_METER_TYPE_CLASS CLASS
} // LORROTEC.Suite.Data.DB namespace
