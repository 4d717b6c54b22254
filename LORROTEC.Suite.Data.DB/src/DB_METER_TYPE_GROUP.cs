using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Named group of meter types, holding a name id and localized description text.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_METER_TYPE_GROUP
 {
  /// <summary>
  /// Primary key of a meter type group.
  /// </summary>
  /// <value>
  /// Primary key of a meter type group
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE_GROUP;
  /// <summary>
  /// Meter type name id.
  /// </summary>
  /// <value>
  /// Meter type name id
  /// </value>  
  [DataMember]
  public string NAME;
  /// <summary>
  /// Localized description of meter type.
  /// </summary>
  /// <value>
  /// Localized description of meter type
  /// </value>  
  [DataMember]
  public string DESCRIPTION;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_METER_TYPE_GROUP(DB_METER_TYPE_GROUP clone)
  {
   // A plain copy of an int and two immutable strings.
   ID_METER_TYPE_GROUP = clone.ID_METER_TYPE_GROUP;
   NAME = clone.NAME;
   DESCRIPTION = clone.DESCRIPTION;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_METER_TYPE_GROUP()
  {
  }
 } // DB_METER_TYPE_GROUP CLASS
} // LORROTEC.Suite.Data.DB namespace
