using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	/// <summary>
	/// A watcher row with a type key and an active flag. The copy constructor copies all three
	/// fields by value.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_MONITORING_WATCHER
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_MONITORING_WATCHER;

		[DataMember()]
		public int ID_MONITORING_WATCHER_TYPE;

		[DataMember()]
		public bool IS_ACTIVE;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_MONITORING_WATCHER(DB_MONITORING_WATCHER clone)
		{
			// Copy all members
			this.ID_MONITORING_WATCHER = clone.ID_MONITORING_WATCHER;
			this.ID_MONITORING_WATCHER_TYPE = clone.ID_MONITORING_WATCHER_TYPE;
			this.IS_ACTIVE = clone.IS_ACTIVE;
		
		}

		/// <summary>
		/// Serializers need this parameterless constructor.
		/// </summary>
		public DB_MONITORING_WATCHER()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
