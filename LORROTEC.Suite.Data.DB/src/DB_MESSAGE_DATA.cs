using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// One typed value attached to a message. INDEX_NBR tells apart several values of the same data
 /// type, for example 0, 1 and 2 for three entries.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MESSAGE_DATA
 {
  /// <summary>
  /// Unique identifier
  /// </summary>
  /// <value>
  /// Unique identifier
  /// </value>  
  [DataMember]
  public long ID_MESSAGE_DATA;
  /// <summary>
  /// Foreign key of ID_MESSAGE of table MESSAGE.
  /// </summary>
  /// <value>
  /// Foreign key of ID_MESSAGE of table MESSAGE
  /// </value>  
  [DataMember]
  public long ID_MESSAGE;
  /// <summary>
  /// If there is more data of the same type. Block processing is supported.
  /// </summary>
  /// <value>
  /// If there is more data of the same type Block processing is supported
  /// </value>  
  [DataMember]
  public int INDEX_NBR;
  /// <summary>
  /// Foreign key of ID_DATA_TYPE of table DATA_TYPE.
  /// </summary>
  /// <value>
  /// Foreign key of ID_DATA_TYPE of table DATA_TYPE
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
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MESSAGE_DATA(DB_MESSAGE_DATA clone)
  {
   // VALUE is an object. A reference-type value is shared with the source rather than duplicated.
   ID_MESSAGE_DATA = clone.ID_MESSAGE_DATA;
   ID_MESSAGE = clone.ID_MESSAGE;
   INDEX_NBR = clone.INDEX_NBR;
   ID_DATA_TYPE = clone.ID_DATA_TYPE;
   // For DataContract transfer, the runtime type stored in VALUE must be known to the serializer
   // or serialization fails.
   VALUE = clone.VALUE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MESSAGE_DATA()
  {
  }
 } // DB_MESSAGE_DATA CLASS
} // LORROTEC.Suite.Data.DB namespace
