using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Watcher instance in the monitoring module, holding its type and an activity flag.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_WATCHER
 {
  /// <summary>
  /// Primary key of watcher in a monitoring module.
  /// </summary>
  /// <value>
  /// Primary key of watcher in a monitoring module
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER;
  /// <summary>
  /// Foreign key of ID_MONITORING_WATCHER_TYPE in the table monitoring_warcher_type.
  /// </summary>
  /// <value>
  /// Foreign key of ID_MONITORING_WATCHER_TYPE in the table monitoring_warcher_type
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER_TYPE;
  /// <summary>
  /// Indication of watcher activity.
  /// </summary>
  /// <value>
  /// Indication of watcher activity
  /// </value>  
  [DataMember]
  public bool IS_ACTIVE;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MONITORING_WATCHER(DB_MONITORING_WATCHER clone)
  {
   // Only value types are present, so the copy is independent.
   ID_MONITORING_WATCHER = clone.ID_MONITORING_WATCHER;
   ID_MONITORING_WATCHER_TYPE = clone.ID_MONITORING_WATCHER_TYPE;
   // IS_ACTIVE defaults to false on a new instance. The copy keeps the source state.
   IS_ACTIVE = clone.IS_ACTIVE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_WATCHER()
  {
  }
 } // DB_MONITORING_WATCHER CLASS
} // LORROTEC.Suite.Data.DB namespace
