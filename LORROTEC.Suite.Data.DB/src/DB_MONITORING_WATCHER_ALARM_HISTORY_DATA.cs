using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Typed value for a watcher alarm history entry. INDEX separates repeated values of one data
 /// type.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_WATCHER_ALARM_HISTORY_DATA
 {
  /// <summary>
  /// Primary key of data of watcher alarm history.
  /// </summary>
  /// <value>
  /// Primary key of data of watcher alarm history
  /// </value>  
  [DataMember]
  public long ID_MONITORING_WATCHER_ALARM_HISTORY_DATA;
  /// <summary>
  /// Foreign key to ID_MONITORING_WATCHER_ALARM_HISTORY in table monitoring_watcher_alarm_history.
  /// </summary>
  /// <value>
  /// Foreign key to ID_MONITORING_WATCHER_ALARM_HISTORY in table monitoring_watcher_alarm_history
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER_ALARM_HISTORY;
  /// <summary>
  /// Foreign key to ID_DATA_TYPE in table data_type.
  /// </summary>
  /// <value>
  /// Foreign key to ID_DATA_TYPE in table data_type
  /// </value>  
  [DataMember]
  public long ID_DATA_TYPE;
  /// <summary>
  /// If there is more data of same type. Block processing is supported.
  /// </summary>
  /// <value>
  /// If there is more data of same type Block processing is supported
  /// </value>  
  [DataMember]
  public int INDEX;
  /// <summary>
  /// Value in any data type.
  /// </summary>
  /// <value>
  /// Value in any data type
  /// </value>  
  [DataMember]
  public object VALUE;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MONITORING_WATCHER_ALARM_HISTORY_DATA(DB_MONITORING_WATCHER_ALARM_HISTORY_DATA clone)
  {
   // The long primary key refers to an int history key. Both are copied unchanged.
   ID_MONITORING_WATCHER_ALARM_HISTORY_DATA = clone.ID_MONITORING_WATCHER_ALARM_HISTORY_DATA;
   ID_MONITORING_WATCHER_ALARM_HISTORY = clone.ID_MONITORING_WATCHER_ALARM_HISTORY;
   ID_DATA_TYPE = clone.ID_DATA_TYPE;
   // INDEX together with ID_DATA_TYPE distinguishes values, so copying only one of them would
   // merge rows.
   INDEX = clone.INDEX;
   // A reference-type VALUE is shared, and changes to it appear in the source as well.
   VALUE = clone.VALUE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_WATCHER_ALARM_HISTORY_DATA()
  {
  }
 } // DB_MONITORING_WATCHER_ALARM_HISTORY_DATA CLASS
} // LORROTEC.Suite.Data.DB namespace
