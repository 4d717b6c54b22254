using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Typed value for a watcher. INDEX separates repeated values of one data type.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_WATCHER_DATA
 {
  /// <summary>
  /// Primary key of watcher data.
  /// </summary>
  /// <value>
  /// Primary key of watcher data
  /// </value>  
  [DataMember]
  public long ID_MONITORING_WATCHER_DATA;
  /// <summary>
  /// Foreign key to ID_MONITORING_WATCHER in table monitoring_watcher.
  /// </summary>
  /// <value>
  /// Foreign key to ID_MONITORING_WATCHER in table monitoring_watcher
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER;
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
  public DB_MONITORING_WATCHER_DATA(DB_MONITORING_WATCHER_DATA clone)
  {
   // The id is copied too, so a copy meant for insertion needs a fresh key.
   ID_MONITORING_WATCHER_DATA = clone.ID_MONITORING_WATCHER_DATA;
   ID_MONITORING_WATCHER = clone.ID_MONITORING_WATCHER;
   ID_DATA_TYPE = clone.ID_DATA_TYPE;
   // INDEX is needed when one data type repeats, for example 0, 1 and 2 for three values.
   INDEX = clone.INDEX;
   // VALUE is shared by reference. Its runtime type must be serializable by the data contract
   // serializer.
   VALUE = clone.VALUE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_WATCHER_DATA()
  {
  }
 } // DB_MONITORING_WATCHER_DATA CLASS
} // LORROTEC.Suite.Data.DB namespace
