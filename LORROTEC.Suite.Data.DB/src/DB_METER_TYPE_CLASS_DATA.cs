using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Typed value attached to a meter type class. Several values of one data type are told apart by
 /// INDEX_NBR.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_METER_TYPE_CLASS_DATA
 {
  /// <summary>
  /// Primary key of a meter type class data.
  /// </summary>
  /// <value>
  /// Primary key of a meter type class data
  /// </value>  
  [DataMember]
  public long ID_METER_TYPE_CLASS_DATA;
  /// <summary>
  /// Foreign key of a meter type class.
  /// </summary>
  /// <value>
  /// Foreign key of a meter type class
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE_CLASS;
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
  public DB_METER_TYPE_CLASS_DATA(DB_METER_TYPE_CLASS_DATA clone)
  {
   // The same data type with INDEX_NBR 0 and 1 gives two separate rows, and both keys must be
   // copied to keep them distinct.
   ID_METER_TYPE_CLASS_DATA = clone.ID_METER_TYPE_CLASS_DATA;
   ID_METER_TYPE_CLASS = clone.ID_METER_TYPE_CLASS;
   ID_DATA_TYPE = clone.ID_DATA_TYPE;
   INDEX_NBR = clone.INDEX_NBR;
   // A reference-type value is shared rather than duplicated. Its runtime type must be known to
   // the serializer.
   VALUE = clone.VALUE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_METER_TYPE_CLASS_DATA()
  {
  }
 } // DB_METER_TYPE_CLASS_DATA CLASS
} // LORROTEC.Suite.Data.DB namespace
