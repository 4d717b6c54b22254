using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Module row, holding a name id and an optional description key.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MODULE
 {
  /// <summary>
  /// Primary key of module.
  /// </summary>
  /// <value>
  /// Primary key of module
  /// </value>  
  [DataMember]
  public int ID_MODULE;
  /// <summary>
  /// Module type name ID.
  /// </summary>
  /// <value>
  /// Module type name ID
  /// </value>  
  [DataMember]
  public string NAME;
  /// <summary>
  /// Localized description of module.
  /// </summary>
  /// <value>
  /// Localized description of module
  /// </value>  
  [DataMember]
  public long? ID_DESCR;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MODULE(DB_MODULE clone)
  {
   // A plain copy of value types and an immutable string.
   ID_MODULE = clone.ID_MODULE;
   NAME = clone.NAME;
   ID_DESCR = clone.ID_DESCR;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MODULE()
  {
  }
 } // DB_MODULE CLASS
} // LORROTEC.Suite.Data.DB namespace
