using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// One period in which a location held a given state. The period is open while END_DATE is null.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_LOCATION_STATE_HISTORY
 {
  /// <summary>
  /// Primary key of location state.
  /// </summary>
  /// <value>
  /// Primary key of location state
  /// </value>  
  [DataMember]
  public long ID_LOCATION_STATE;
  /// <summary>
  /// Foreign key of location
  /// </summary>
  /// <value>
  /// Foreign key of location
  /// </value>  
  [DataMember]
  public long ID_LOCATION;
  /// <summary>
  /// Foreign key of location state type.
  /// </summary>
  /// <value>
  /// Foreign key of location state type
  /// </value>  
  [DataMember]
  public int ID_LOCATION_STATE_TYPE;
  /// <summary>
  /// Whether state is in KPI or not.
  /// </summary>
  /// <value>
  /// Whether state is in KPI or not
  /// </value>  
  [DataMember]
  public bool IN_KPI;
  /// <summary>
  /// When does state start.
  /// </summary>
  /// <value>
  /// When does state start
  /// </value>  
  [DataMember]
  public DateTime START_DATE;
  /// <summary>
  /// When does state end.
  /// </summary>
  /// <value>
  /// When does state end
  /// </value>  
  [DataMember]
  public DateTime? END_DATE;
  /// <summary>
  /// Additional notes.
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
  public DB_LOCATION_STATE_HISTORY(DB_LOCATION_STATE_HISTORY clone)
  {
   // Only NOTES is a reference type, and it is an immutable string. The copy is therefore fully
   // independent of the source.
   ID_LOCATION_STATE = clone.ID_LOCATION_STATE;
   ID_LOCATION = clone.ID_LOCATION;
   ID_LOCATION_STATE_TYPE = clone.ID_LOCATION_STATE_TYPE;
   // IN_KPI is copied per period, so two periods of the same state type may differ in whether they
   // count toward KPI.
   IN_KPI = clone.IN_KPI;
   START_DATE = clone.START_DATE;
   // A null END_DATE stays null, which keeps the state current in the copy.
   END_DATE = clone.END_DATE;
   NOTES = clone.NOTES;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_LOCATION_STATE_HISTORY()
  {
  }
 } // DB_LOCATION_STATE_HISTORY CLASS
} // LORROTEC.Suite.Data.DB namespace
