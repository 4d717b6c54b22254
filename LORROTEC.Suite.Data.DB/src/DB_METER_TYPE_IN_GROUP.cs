using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Membership of a meter type in a group. The pair of ids is the key, so a type appears once per
 /// group.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_METER_TYPE_IN_GROUP
 {
  /// <summary>
  /// Primary key and foreign key to ID_METER_TYPE_GROUP of meter_type_group.
  /// </summary>
  /// <value>
  /// Primary key and foreign key to ID_METER_TYPE_GROUP of meter_type_group
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE_GROUP;
  /// <summary>
  /// Primary key and foreign key to ID_METER_TYPE of meter_type.
  /// </summary>
  /// <value>
  /// Primary key and foreign key to ID_METER_TYPE of meter_type
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_METER_TYPE_IN_GROUP(DB_METER_TYPE_IN_GROUP clone)
  {
   // Copying both ids keeps the same membership. Either id alone does not identify the row.
   ID_METER_TYPE_GROUP = clone.ID_METER_TYPE_GROUP;
   ID_METER_TYPE = clone.ID_METER_TYPE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_METER_TYPE_IN_GROUP()
  {
  }
 } // DB_METER_TYPE_IN_GROUP CLASS
} // LORROTEC.Suite.Data.DB namespace
