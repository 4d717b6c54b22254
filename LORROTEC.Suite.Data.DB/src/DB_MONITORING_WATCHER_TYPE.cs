using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Watcher type, naming the processing, its plugin, and optionally one server it is limited to.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MONITORING_WATCHER_TYPE
 {
  /// <summary>
  /// Primary key of watcher in monitoring module.
  /// </summary>
  /// <value>
  /// Primary key of watcher in monitoring module
  /// </value>  
  [DataMember]
  public int ID_MONITORING_WATCHER_TYPE;
  /// <summary>
  /// Name of watcher processing possible values of NAME_ID.
  /// </summary>
  /// <value>
  /// Name of watcher processing possible values of NAME_ID
  /// </value>  
  [DataMember]
  public string NAME;
  /// <summary>
  /// Name of watcher plugin implementing possible values of NAME_ID.
  /// </summary>
  /// <value>
  /// Name of watcher plugin implementing possible values of NAME_ID
  /// </value>  
  [DataMember]
  public string PLUGIN;
  /// <summary>
  /// Server ID for which the watcher is intended or NULL value for all applicable.
  /// </summary>
  /// <value>
  /// Server ID for which the watcher is intended or NULL value for all applicable
  /// </value>  
  [DataMember]
  public int? ID_LORROTEC_SERVER;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MONITORING_WATCHER_TYPE(DB_MONITORING_WATCHER_TYPE clone)
  {
   // NAME and PLUGIN are immutable strings, so the plain copy is enough.
   ID_MONITORING_WATCHER_TYPE = clone.ID_MONITORING_WATCHER_TYPE;
   NAME = clone.NAME;
   PLUGIN = clone.PLUGIN;
   // A null server id means the watcher type applies to all applicable servers. Copying it keeps
   // that distinction, where 0 would not.
   ID_LORROTEC_SERVER = clone.ID_LORROTEC_SERVER;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MONITORING_WATCHER_TYPE()
  {
  }
 } // DB_MONITORING_WATCHER_TYPE CLASS
} // LORROTEC.Suite.Data.DB namespace
