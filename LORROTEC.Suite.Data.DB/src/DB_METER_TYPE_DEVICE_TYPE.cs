using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Link between a meter type and a device type. The pair of ids is the key.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_METER_TYPE_DEVICE_TYPE
 {
  /// <summary>
  /// Primary key of a meter type and foreign key of ID_METER_TYPE.
  /// </summary>
  /// <value>
  /// Primary key of a meter type and foreign key of ID_METER_TYPE
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE;
  /// <summary>
  /// Primary key of device type.
  /// </summary>
  /// <value>
  /// Primary key of device type
  /// </value>  
  [DataMember]
  public int ID_DEVICE_TYPE;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_METER_TYPE_DEVICE_TYPE(DB_METER_TYPE_DEVICE_TYPE clone)
  {
   // Both key parts are copied. Together they identify the relation.
   ID_METER_TYPE = clone.ID_METER_TYPE;
   ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_METER_TYPE_DEVICE_TYPE()
  {
  }
 } // DB_METER_TYPE_DEVICE_TYPE CLASS
} // LORROTEC.Suite.Data.DB namespace
