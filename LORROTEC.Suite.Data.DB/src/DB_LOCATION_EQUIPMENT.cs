using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Record of one piece of equipment installed at a location for a time span. DataContract drives
 /// service transfer, and Serializable allows binary and remoting transfer of the same public
 /// fields.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_LOCATION_EQUIPMENT
 {

  /// <summary>
  /// Primary key of the relation.
  /// </summary>
  /// <value>
  /// Primary key of the relation
  /// </value>  
  [DataMember]
  public long ID_LOCATION_EQUIPMENT;
  /// <summary>
  /// Foreign key to location
  /// </summary>
  /// <value>
  /// Foreign key to location
  /// </value>  
  [DataMember]
  public long? ID_LOCATION;
  /// <summary>
  /// Foreign key to meter
  /// </summary>
  /// <value>
  /// Foreign key to meter
  /// </value>  
  [DataMember]
  public long? ID_METER;
  /// <summary>
  /// Serial number of equipment.
  /// </summary>
  /// <value>
  /// Serial number of equipment
  /// </value>  
  [DataMember]
  public long? SERIAL_NBR;
  /// <summary>
  /// When is the equipment installed.
  /// </summary>
  /// <value>
  /// When is the equipment installed
  /// </value>  
  [DataMember]
  public DateTime START_TIME;
  /// <summary>
  /// When is the equipment uninstalled.
  /// </summary>
  /// <value>
  /// When is the equipment uninstalled
  /// </value>  
  [DataMember]
  public DateTime? END_TIME;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_LOCATION_EQUIPMENT(DB_LOCATION_EQUIPMENT clone)
  {
   // Member-by-member copy. Every field is a value type or a nullable value type, so the copy
   // shares no state with the source. A null clone argument throws before any field is set.
   ID_LOCATION_EQUIPMENT = clone.ID_LOCATION_EQUIPMENT;
   ID_LOCATION = clone.ID_LOCATION;
   ID_METER = clone.ID_METER;
   SERIAL_NBR = clone.SERIAL_NBR;
   START_TIME = clone.START_TIME;
   // A null END_TIME marks equipment that is still installed. Copying it unchanged keeps an open
   // span open.
   END_TIME = clone.END_TIME;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_LOCATION_EQUIPMENT()
  {
  }
 } // DB_LOCATION_EQUIPMENT CLASS
} // LORROTEC.Suite.Data.DB namespace
