using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Lookup row for location types, holding a name and an optional description key.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_LOCATION_TYPE
 {
  /// <summary>
  /// Primary key of location type.
  /// </summary>
  /// <value>
  /// Primary key of location type
  /// </value>  
  [DataMember]
  public int ID_LOCATION_TYPE;
  /// <summary>
  /// Name of location type.
  /// </summary>
  /// <value>
  /// Name of location type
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
  public DB_LOCATION_TYPE(DB_LOCATION_TYPE clone)
  {
   // All members are value types or strings, so this plain copy is complete.
   ID_LOCATION_TYPE = clone.ID_LOCATION_TYPE;
   NAME = clone.NAME;
   ID_DESCR = clone.ID_DESCR;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_LOCATION_TYPE()
  {
  }
 } // DB_LOCATION_TYPE CLASS
} // LORROTEC.Suite.Data.DB namespace
