using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// A message posted by an operator. It can optionally reply to a parent message and link to other
 /// objects through HIERARCHY.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MESSAGE
 {
  /// <summary>
  /// Unique identifier
  /// </summary>
  /// <value>
  /// Unique identifier
  /// </value>  
  [DataMember]
  public long ID_MESSAGE;
  /// <summary>
  /// Type of a message which defines type of a message content
  /// </summary>
  /// <value>
  /// Type of a message which defines type of a message content
  /// </value>  
  [DataMember]
  public int ID_MESSAGE_TYPE;
  /// <summary>
  /// Reference to a parent message
  /// </summary>
  /// <value>
  /// Reference to a parent message
  /// </value>  
  [DataMember]
  public long? ID_MESSAGE_PARENT;
  /// <summary>
  /// Reference to an operator who posted the message
  /// </summary>
  /// <value>
  /// Reference to an operator who posted the message
  /// </value>  
  [DataMember]
  public int ID_OPERATOR;
  /// <summary>
  /// Content from a user
  /// </summary>
  /// <value>
  /// Content from a user
  /// </value>  
  [DataMember]
  public string MESSAGE_CONTENT;
  /// <summary>
  /// Indicates whether a user provided an external attachment with the message
  /// </summary>
  /// <value>
  /// Indicates whether a user provided an external attachment with the message
  /// </value>  
  [DataMember]
  public bool HAS_ATTACHMENT;
  /// <summary>
  /// Points
  /// </summary>
  /// <value>
  /// Points
  /// </value>  
  [DataMember]
  public int? POINTS;
  /// <summary>
  /// List of link to sometihnig (location, meter, etc.) 
  /// </summary>
  /// <value>
  /// List of link to sometihnig (location, meter, etc.)
  /// </value>  
  [DataMember]
  public string HIERARCHY;
  /// <summary>
  /// Timestamp of insert
  /// </summary>
  /// <value>
  /// Timestamp of insert
  /// </value>  
  [DataMember]
  public DateTime INSERT_DATE;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MESSAGE(DB_MESSAGE clone)
  {
   // The message id is copied too. Inserting a copy as a new row therefore needs a fresh id first.
   ID_MESSAGE = clone.ID_MESSAGE;
   ID_MESSAGE_TYPE = clone.ID_MESSAGE_TYPE;
   // A null parent marks a top-level message. The copy keeps the same thread position.
   ID_MESSAGE_PARENT = clone.ID_MESSAGE_PARENT;
   ID_OPERATOR = clone.ID_OPERATOR;
   MESSAGE_CONTENT = clone.MESSAGE_CONTENT;
   HAS_ATTACHMENT = clone.HAS_ATTACHMENT;
   // POINTS may be null, which differs from zero points. The nullable type keeps that distinction
   // through the copy.
   POINTS = clone.POINTS;
   HIERARCHY = clone.HIERARCHY;
   // INSERT_DATE is copied, not reset, so a copy keeps its original insert time.
   INSERT_DATE = clone.INSERT_DATE;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MESSAGE()
  {
  }
 } // DB_MESSAGE CLASS
} // LORROTEC.Suite.Data.DB namespace
