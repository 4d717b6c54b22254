using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Lookup row for location state types. NAME is an identifier, and DESCRIPTION holds text for
 /// display.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_LOCATION_STATE_TYPE
 {
  /// <summary>
  /// Primary key of location state type.
  /// </summary>
  /// <value>
  /// Primary key of location state type
  /// </value>  
  [DataMember]
  public int ID_LOCATION_STATE_TYPE;
  /// <summary>
  /// Location state name id.
  /// </summary>
  /// <value>
  /// Location state name id
  /// </value>  
  [DataMember]
  public string NAME;
  /// <summary>
  /// Foreign key of descr.
  /// </summary>
  /// <value>
  /// Foreign key of descr
  /// </value>  
  [DataMember]
  public long? ID_DESCR;
  /// <summary>
  /// Localized description of the location state.
  /// </summary>
  /// <value>
  /// Localized description of the location state
  /// </value>  
  [DataMember]
  public string DESCRIPTION;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_LOCATION_STATE_TYPE(DB_LOCATION_STATE_TYPE clone)
  {
   // The key is an int here, while history rows refer to it through the same int type. Widening it
   // in one place alone would break that match.
   ID_LOCATION_STATE_TYPE = clone.ID_LOCATION_STATE_TYPE;
   NAME = clone.NAME;
   // ID_DESCR may be null. DESCRIPTION is copied independently and is not derived from it here.
   ID_DESCR = clone.ID_DESCR;
   DESCRIPTION = clone.DESCRIPTION;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_LOCATION_STATE_TYPE()
  {
  }
 } // DB_LOCATION_STATE_TYPE CLASS
} // LORROTEC.Suite.Data.DB namespace
