using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Meter record with its type, optional pattern keys and distributor. It also carries a user array
 /// that is not a data member.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_METER
 {
  /// <summary>
  /// Primary key of meter.
  /// </summary>
  /// <value>
  /// Primary key of meter
  /// </value>  
  [DataMember]
  public long ID_METER;
  /// <summary>
  /// Foreign key of meter_type.
  /// </summary>
  /// <value>
  /// Foreign key of meter_type
  /// </value>  
  [DataMember]
  public int ID_METER_TYPE;
  /// <summary>
  /// Foreign key of meter pattern.
  /// </summary>
  /// <value>
  /// Foreign key of meter pattern
  /// </value>  
  [DataMember]
  public long? ID_METER_PATTERN;
  /// <summary>
  /// Foreign key of description pattern.
  /// </summary>
  /// <value>
  /// Foreign key of description pattern
  /// </value>  
  [DataMember]
  public long? ID_DESCR_PATTERN;
  /// <summary>
  /// Foreign key of distributor.
  /// </summary>
  /// <value>
  /// Foreign key of distributor
  /// </value>  
  [DataMember]
  public int ID_DISTRIBUTOR;

  /// <summary>
  /// Structure holding objects associated by data
  /// </summary>
  /// <value>
  /// Structure holding objects associated by data
  /// </value>
  public DB_DATA[] U_DATA_ARRAY;

  /// <summary>
  /// Copies the members that lie outside the data contract. It is called last from the cloning
  /// constructor.
  /// </summary>
  private void CloneUser(DB_METER clone)
  {
   // Array assignment copies the reference only. The copy and the source then share the same
   // array, and edits to elements show in both.
   U_DATA_ARRAY = clone.U_DATA_ARRAY;
  }
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_METER(DB_METER clone)
  {
   // U_DATA_ARRAY has no DataMember, so DataContract serialization leaves it out. Only this
   // constructor carries it across.
   ID_METER = clone.ID_METER;
   ID_METER_TYPE = clone.ID_METER_TYPE;
   ID_METER_PATTERN = clone.ID_METER_PATTERN;
   ID_DESCR_PATTERN = clone.ID_DESCR_PATTERN;
   ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
   // Kept after the data members so that all contract fields are set before the extra members.
   CloneUser(clone);
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_METER()
  {
  }
 } // DB_METER CLASS
} // LORROTEC.Suite.Data.DB namespace
