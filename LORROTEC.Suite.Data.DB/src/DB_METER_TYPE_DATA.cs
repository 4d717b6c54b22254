using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Typed value attached to a meter type. INDEX_NBR separates repeated values of one data type.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_METER_TYPE_DATA
 {
  /// <summary>
  /// Primary key of a meter type data.
  /// </summary>
  /// <value>
  /// Primary key of a meter type data
  /// </value>  
  [DataMember]
  public long ID_METER_TYPE_DATA;
  /// <summary>
  /// Foreign key of a meter type.
  /// </summary>
  /// <value>
  /// Foreign key of a meter type
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE;
  /// <summary>
  /// Foreign key of data type.
  /// </summary>
  /// <value>
  /// Foreign key of data type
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
  public int INDEX_NBR;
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
  public DB_METER_TYPE_DATA(DB_METER_TYPE_DATA clone)
  {
   // The row id is copied as well. A copy meant for insertion needs a new id.
   ID_METER_TYPE_DATA = clone.ID_METER_TYPE_DATA;
   ID_METER_TYPE = clone.ID_METER_TYPE;
   ID_DATA_TYPE = clone.ID_DATA_TYPE;
   INDEX_NBR = clone.INDEX_NBR;
   // VALUE is shared by reference when it is a reference type, and mutating it affects the source
   // too.
   VALUE = clone.VALUE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_METER_TYPE_DATA()
  {
  }
 } // DB_METER_TYPE_DATA CLASS
} // LORROTEC.Suite.Data.DB namespace
