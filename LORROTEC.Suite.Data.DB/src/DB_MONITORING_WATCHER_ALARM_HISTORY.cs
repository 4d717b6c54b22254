using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// History entry for a watcher alarm, holding a single timestamp.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_WATCHER_ALARM_HISTORY
 {
  /// <summary>
  /// Primary key of watcher alarm history in a monitoring module.
  /// </summary>
  /// <value>
  /// Primary key of watcher alarm history in a monitoring module
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER_ALARM_HISTORY;
  /// <summary>
  /// Foreign key of ID_MONITORING_WATCHER_ALARM in the table monitoring_watcher_alarm.
  /// </summary>
  /// <value>
  /// Foreign key of ID_MONITORING_WATCHER_ALARM in the table monitoring_watcher_alarm
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER_ALARM;
  /// <summary>
  /// Timestamp of next execution in history.
  /// </summary>
  /// <value>
  /// Timestamp of next execution in history
  /// </value>  
  [DataMember]
  public DateTime TIMESTAMP;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MONITORING_WATCHER_ALARM_HISTORY(DB_MONITORING_WATCHER_ALARM_HISTORY clone)
  {
   // All value types. TIMESTAMP is copied as is, so the copy keeps the same point in history.
   ID_MONITORING_WATCHER_ALARM_HISTORY = clone.ID_MONITORING_WATCHER_ALARM_HISTORY;
   ID_MONITORING_WATCHER_ALARM = clone.ID_MONITORING_WATCHER_ALARM;
   TIMESTAMP = clone.TIMESTAMP;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_WATCHER_ALARM_HISTORY()
  {
  }
 } // DB_MONITORING_WATCHER_ALARM_HISTORY CLASS
} // LORROTEC.Suite.Data.DB namespace
