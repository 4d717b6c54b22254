using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Typed value for a watcher alarm. INDEX separates repeated values of one data type.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_WATCHER_ALARM_DATA
 {
  /// <summary>
  /// Primary key of data for watcher alarm.
  /// </summary>
  /// <value>
  /// Primary key of data for watcher alarm
  /// </value>  
  [DataMember]
  public long ID_MONITORING_WATCHER_ALARM_DATA;
  /// <summary>
  /// Foreign key to ID_MONITORING_WATCHER_ALARM in table monitoring_watcher_alarm.
  /// </summary>
  /// <value>
  /// Foreign key to ID_MONITORING_WATCHER_ALARM in table monitoring_watcher_alarm
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER_ALARM;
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
  public DB_MONITORING_WATCHER_ALARM_DATA(DB_MONITORING_WATCHER_ALARM_DATA clone)
  {
   // The primary key is a long while the watcher alarm key is an int. Keep widths matched to the
   // referenced row.
   ID_MONITORING_WATCHER_ALARM_DATA = clone.ID_MONITORING_WATCHER_ALARM_DATA;
   ID_MONITORING_WATCHER_ALARM = clone.ID_MONITORING_WATCHER_ALARM;
   ID_DATA_TYPE = clone.ID_DATA_TYPE;
   // INDEX pairs with ID_DATA_TYPE. Two values of one type need different INDEX values, for
   // example 0 and 1.
   INDEX = clone.INDEX;
   // VALUE is shared by reference. Its runtime type must be known to the serializer.
   VALUE = clone.VALUE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_WATCHER_ALARM_DATA()
  {
  }
 } // DB_MONITORING_WATCHER_ALARM_DATA CLASS
} // LORROTEC.Suite.Data.DB namespace
