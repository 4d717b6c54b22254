using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Typed value for an alarm type. This class uses INDEX, not INDEX_NBR, and that name is the data
 /// contract member name on the wire.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_ALARM_TYPE_DATA
 {
  /// <summary>
  /// Primary key of data for alarm.
  /// </summary>
  /// <value>
  /// Primary key of data for alarm
  /// </value>  
  [DataMember]
  public long ID_MONITORING_ALARM_TYPE_DATA;
  /// <summary>
  /// Foreign key to ID_MONITORING_ALARM_TYPE in table monitoring_alarm.
  /// </summary>
  /// <value>
  /// Foreign key to ID_MONITORING_ALARM_TYPE in table monitoring_alarm
  /// </value>  
  [DataMember]
  public int ID_MONITORING_ALARM_TYPE;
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
  public DB_MONITORING_ALARM_TYPE_DATA(DB_MONITORING_ALARM_TYPE_DATA clone)
  {
   // The row id is copied too, so a copy meant for insertion needs a new key.
   ID_MONITORING_ALARM_TYPE_DATA = clone.ID_MONITORING_ALARM_TYPE_DATA;
   ID_MONITORING_ALARM_TYPE = clone.ID_MONITORING_ALARM_TYPE;
   ID_DATA_TYPE = clone.ID_DATA_TYPE;
   // INDEX distinguishes repeated values of the same data type, for example 0 and 1.
   INDEX = clone.INDEX;
   // A reference-type VALUE is shared with the source. An unknown runtime type makes DataContract
   // serialization fail.
   VALUE = clone.VALUE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_ALARM_TYPE_DATA()
  {
  }
 } // DB_MONITORING_ALARM_TYPE_DATA CLASS
} // LORROTEC.Suite.Data.DB namespace
