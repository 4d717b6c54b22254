using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Alarm instance in the monitoring module. It holds only its id and its alarm type.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_ALARM
 {
  /// <summary>
  /// Primary key of alarm in a monitoring module.
  /// </summary>
  /// <value>
  /// Primary key of alarm in a monitoring module
  /// </value>  
  [DataMember]
  public int ID_MONITORING_ALARM;
  /// <summary>
  /// Foreign key of ID_MONITORING_ALARM_TYPE in monitoring_alarm_type table.
  /// </summary>
  /// <value>
  /// Foreign key of ID_MONITORING_ALARM_TYPE in monitoring_alarm_type table
  /// </value>  
  [DataMember]
  public int ID_MONITORING_ALARM_TYPE;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MONITORING_ALARM(DB_MONITORING_ALARM clone)
  {
   // Both members are ints, so the copy is complete and independent.
   ID_MONITORING_ALARM = clone.ID_MONITORING_ALARM;
   ID_MONITORING_ALARM_TYPE = clone.ID_MONITORING_ALARM_TYPE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_ALARM()
  {
  }
 } // DB_MONITORING_ALARM CLASS
} // LORROTEC.Suite.Data.DB namespace
