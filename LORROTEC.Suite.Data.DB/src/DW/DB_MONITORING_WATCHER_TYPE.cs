using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	/// <summary>
	/// A watcher type row with a name and a plugin string. The copy constructor is a field-by-field
	/// copy.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_MONITORING_WATCHER_TYPE
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_MONITORING_WATCHER_TYPE;

		[DataMember()]
		public string NAME;

		[DataMember()]
		public string PLUGIN;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_MONITORING_WATCHER_TYPE(DB_MONITORING_WATCHER_TYPE clone)
		{
			// Copy all members
			this.ID_MONITORING_WATCHER_TYPE = clone.ID_MONITORING_WATCHER_TYPE;
			this.NAME = clone.NAME;
			this.PLUGIN = clone.PLUGIN;
		
		}

		/// <summary>
		/// Serializers need this parameterless constructor.
		/// </summary>
		public DB_MONITORING_WATCHER_TYPE()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
