using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Typed value attached to a module. INDEX_NBR separates several values of one data type.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MODULE_DATA
 {
  /// <summary>
  /// Primary key of module data.
  /// </summary>
  /// <value>
  /// Primary key of module data
  /// </value>  
  [DataMember]
  public long ID_MODULE_DATA;
  /// <summary>
  /// Foreign key of module.
  /// </summary>
  /// <value>
  /// Foreign key of module
  /// </value>  
  [DataMember]
  public int ID_MODULE;
  /// <summary>
  /// Foreign key of data type.
  /// </summary>
  /// <value>
  /// Foreign key of data type
  /// </value>  
  [DataMember]
  public long ID_DATA_TYPE;
  /// <summary>
  /// Value in any data type.
  /// </summary>
  /// <value>
  /// Value in any data type
  /// </value>  
  [DataMember]
  public object VALUE;
  /// <summary>
  /// In case there is more data of the same data type associated with module.
  /// </summary>
  /// <value>
  /// In case there is more data of the same data type associated with module
  /// </value>  
  [DataMember]
  public int INDEX_NBR;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MODULE_DATA(DB_MODULE_DATA clone)
  {
   // The member order here differs from other data rows, with VALUE before INDEX_NBR. Order does
   // not matter for field assignment.
   ID_MODULE_DATA = clone.ID_MODULE_DATA;
   ID_MODULE = clone.ID_MODULE;
   ID_DATA_TYPE = clone.ID_DATA_TYPE;
   // VALUE is shared by reference for reference types. Its runtime type must be serializable by
   // the data contract serializer.
   VALUE = clone.VALUE;
   INDEX_NBR = clone.INDEX_NBR;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MODULE_DATA()
  {
  }
 } // DB_MODULE_DATA CLASS
} // LORROTEC.Suite.Data.DB namespace
