using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Link between a location and a seal. The pair of ids forms the key, so one pair should appear
 /// only once.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_LOCATION_SEAL
 {
  /// <summary>
  /// Primary key of the relation and foreign key of ID_LOCATION of table location.
  /// </summary>
  /// <value>
  /// Primary key of the relation and foreign key of ID_LOCATION of table location
  /// </value>  
  [DataMember]
  public long ID_LOCATION;
  /// <summary>
  /// Primary key of the relation and foreign key of ID_SEAL of table seal.
  /// </summary>
  /// <value>
  /// Primary key of the relation and foreign key of ID_SEAL of table seal
  /// </value>  
  [DataMember]
  public long ID_SEAL;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_LOCATION_SEAL(DB_LOCATION_SEAL clone)
  {
   // Both key parts must be copied together. A copy with only one of them would name a different
   // relation.
   ID_LOCATION = clone.ID_LOCATION;
   ID_SEAL = clone.ID_SEAL;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_LOCATION_SEAL()
  {
  }
 } // DB_LOCATION_SEAL CLASS
} // LORROTEC.Suite.Data.DB namespace
