using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Alarm type, naming what it detects and the plugin that implements it.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_ALARM_TYPE
 {
  /// <summary>
  /// Primary key of alarm in monitoring module.
  /// </summary>
  /// <value>
  /// Primary key of alarm in monitoring module
  /// </value>  
  [DataMember]
  public int ID_MONITORING_ALARM_TYPE;
  /// <summary>
  /// Name of an alarm it is deteceting possible values of NAME_ID.
  /// </summary>
  /// <value>
  /// Name of an alarm it is deteceting possible values of NAME_ID
  /// </value>  
  [DataMember]
  public string NAME;
  /// <summary>
  /// Name of an alarm plugin it is implementing possible values of NAME_ID.
  /// </summary>
  /// <value>
  /// Name of an alarm plugin it is implementing possible values of NAME_ID
  /// </value>  
  [DataMember]
  public string PLUGIN;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MONITORING_ALARM_TYPE(DB_MONITORING_ALARM_TYPE clone)
  {
   // NAME and PLUGIN are immutable strings, so sharing references is enough.
   ID_MONITORING_ALARM_TYPE = clone.ID_MONITORING_ALARM_TYPE;
   NAME = clone.NAME;
   PLUGIN = clone.PLUGIN;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_ALARM_TYPE()
  {
  }
 } // DB_MONITORING_ALARM_TYPE CLASS
} // LORROTEC.Suite.Data.DB namespace
