using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Binds an alarm to a watcher, with its own activity flag separate from the watcher's flag.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_WATCHER_ALARM
 {
  /// <summary>
  /// Primary key of watcher alarm in a monitoring module.
  /// </summary>
  /// <value>
  /// Primary key of watcher alarm in a monitoring module
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER_ALARM;
  /// <summary>
  /// Foreign key of ID_MONITORING_WATCHER in the table monitoring_watcher.
  /// </summary>
  /// <value>
  /// Foreign key of ID_MONITORING_WATCHER in the table monitoring_watcher
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER;
  /// <summary>
  /// Foreign key of ID_MONITORING_ALARM in the table monitoring_alarm.
  /// </summary>
  /// <value>
  /// Foreign key of ID_MONITORING_ALARM in the table monitoring_alarm
  /// </value>  
  [DataMember]
  public int ID_MONITORING_ALARM;
  /// <summary>
  /// Indication of watcher alarm activity.
  /// </summary>
  /// <value>
  /// Indication of watcher alarm activity
  /// </value>  
  [DataMember]
  public bool IS_ACTIVE;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MONITORING_WATCHER_ALARM(DB_MONITORING_WATCHER_ALARM clone)
  {
   // All members are value types. The watcher and alarm ids together tell what the row binds.
   ID_MONITORING_WATCHER_ALARM = clone.ID_MONITORING_WATCHER_ALARM;
   ID_MONITORING_WATCHER = clone.ID_MONITORING_WATCHER;
   ID_MONITORING_ALARM = clone.ID_MONITORING_ALARM;
   // This flag is independent of DB_MONITORING_WATCHER.IS_ACTIVE, so both exist per row.
   IS_ACTIVE = clone.IS_ACTIVE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_WATCHER_ALARM()
  {
  }
 } // DB_MONITORING_WATCHER_ALARM CLASS
} // LORROTEC.Suite.Data.DB namespace
