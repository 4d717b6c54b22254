using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Maps an id of one reference type from a source to a destination, and records when the mapping
 /// last changed.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MAPPING
 {

  /// <summary>
  /// Primary key of relation
  /// </summary>
  /// <value>
  /// Primary key of relation
  /// </value>  
  [DataMember]
  public long ID_MAPPING;
  /// <summary>
  /// Foreign key of MAPPING_REFERENCE_TYPE
  /// </summary>
  /// <value>
  /// Foreign key of MAPPING_REFERENCE_TYPE
  /// </value>  
  [DataMember]
  public int ID_REFERENCE_TYPE;
  /// <summary>
  /// Foreign key of source LORROTEC server
  /// </summary>
  /// <value>
  /// Foreign key of source LORROTEC server
  /// </value>  
  [DataMember]
  public long ID_SOURCE;
  /// <summary>
  /// Foreign key of destination LORROTEC server
  /// </summary>
  /// <value>
  /// Foreign key of destination LORROTEC server
  /// </value>  
  [DataMember]
  public long ID_DESTINATION;
  /// <summary>
  /// Server this mapping belongs to. It is an int, unlike the long source and destination ids.
  /// </summary>
  [DataMember]
  public int ID_LORROTEC_SERVER;
  /// <summary>
  /// Last change of any mapping record changed either by creation or by update.
  /// </summary>
  /// <value>
  /// Last change of any mapping record changed either by creation or by update
  /// </value>  
  [DataMember]
  public DateTime TIMESTAMP;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MAPPING(DB_MAPPING clone)
  {
   // ID_SOURCE and ID_DESTINATION must both be copied to keep the pairing. Swapping them would
   // reverse the mapping direction.
   ID_MAPPING = clone.ID_MAPPING;
   ID_REFERENCE_TYPE = clone.ID_REFERENCE_TYPE;
   ID_SOURCE = clone.ID_SOURCE;
   ID_DESTINATION = clone.ID_DESTINATION;
   ID_LORROTEC_SERVER = clone.ID_LORROTEC_SERVER;
   // TIMESTAMP is copied, not refreshed, so a copy does not count as a new change.
   TIMESTAMP = clone.TIMESTAMP;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MAPPING()
  {
  }
 } // DB_MAPPING CLASS
} // LORROTEC.Suite.Data.DB namespace
