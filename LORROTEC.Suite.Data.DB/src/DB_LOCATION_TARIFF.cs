using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Tariff applied to a location from START_TIME until END_TIME, or until further notice when
 /// END_TIME is null.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_LOCATION_TARIFF
 {
  /// <summary>
  /// Primary key of history.
  /// </summary>
  /// <value>
  /// Primary key of history
  /// </value>  
  [DataMember]
  public int ID_LOCATION_TARIFF;
  /// <summary>
  /// Foreign key to ID_LOCATION of Location
  /// </summary>
  /// <value>
  /// Foreign key to ID_LOCATION of Location
  /// </value>  
  [DataMember]
  public long ID_LOCATION;
  /// <summary>
  /// Foreign key to ID_TARIFF of tariff table
  /// </summary>
  /// <value>
  /// Foreign key to ID_TARIFF of tariff table
  /// </value>  
  [DataMember]
  public int ID_TARIFF;
  /// <summary>
  /// Tariff is on location from time
  /// </summary>
  /// <value>
  /// Tariff is on location from time
  /// </value>  
  [DataMember]
  public DateTime START_TIME;
  /// <summary>
  /// Tariff is on location until
  /// </summary>
  /// <value>
  /// Tariff is on location until
  /// </value>  
  [DataMember]
  public DateTime? END_TIME;
  /// <summary>
  /// Additional notes
  /// </summary>
  /// <value>
  /// Additional notes
  /// </value>  
  [DataMember]
  public string NOTES;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_LOCATION_TARIFF(DB_LOCATION_TARIFF clone)
  {
   // The tariff relation key and ID_TARIFF are ints, while ID_LOCATION is a long. A copy preserves
   // all three unchanged.
   ID_LOCATION_TARIFF = clone.ID_LOCATION_TARIFF;
   ID_LOCATION = clone.ID_LOCATION;
   ID_TARIFF = clone.ID_TARIFF;
   START_TIME = clone.START_TIME;
   // The null end is kept. Overlapping periods for one location are not checked here.
   END_TIME = clone.END_TIME;
   NOTES = clone.NOTES;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_LOCATION_TARIFF()
  {
  }
 } // DB_LOCATION_TARIFF CLASS
} // LORROTEC.Suite.Data.DB namespace
