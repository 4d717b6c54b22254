using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// One node of the location tree. It links a location to its parent node and carries the full path
 /// of ancestor ids as text.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_LOCATION_HIERARCHY
 {
  /// <summary>
  /// Unique identification of location hierarchy.
  /// </summary>
  /// <value>
  /// Unique identification of location hierarchy
  /// </value>  
  [DataMember]
  public long ID_LOCATION_HIERARCHY;
  /// <summary>
  /// Foreign key to ID_LOCATION_HIERARCYH.
  /// </summary>
  /// <value>
  /// Foreign key to ID_LOCATION_HIERARCYH
  /// </value>  
  [DataMember]
  public long? ID_LOCATION_HIERARCHY_PARENT;
  /// <summary>
  /// Foreign key to ID_LOCATION.
  /// </summary>
  /// <value>
  /// Foreign key to ID_LOCATION
  /// </value>  
  [DataMember]
  public long ID_LOCATION;
  /// <summary>
  /// List of all parrent locations (including itself) separated with / (101/102/103) and ending with / (101/102/103/).
  /// </summary>
  /// <value>
  /// List of all parrent locations (including itself) separated with / (101/102/103) and ending with / (101/102/103/)
  /// </value>  
  [DataMember]
  public string HIERARCHY;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_LOCATION_HIERARCHY(DB_LOCATION_HIERARCHY clone)
  {
   // A null parent id survives the copy, so a root node stays a root.
   ID_LOCATION_HIERARCHY = clone.ID_LOCATION_HIERARCHY;
   ID_LOCATION_HIERARCHY_PARENT = clone.ID_LOCATION_HIERARCHY_PARENT;
   ID_LOCATION = clone.ID_LOCATION;
   // The string reference is shared, which is harmless because strings are immutable. For location
   // 103 under 102 under 101 the path reads "101/102/103/". The trailing slash means a prefix test
   // for "101/" cannot also match a path that starts "1010/".
   HIERARCHY = clone.HIERARCHY;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_LOCATION_HIERARCHY()
  {
  }
 } // DB_LOCATION_HIERARCHY CLASS
} // LORROTEC.Suite.Data.DB namespace
