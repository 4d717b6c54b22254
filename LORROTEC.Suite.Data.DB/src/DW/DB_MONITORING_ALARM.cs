using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	/// <summary>
	/// A serializable row with an alarm key and its alarm type key. The copy constructor copies
	/// both fields, and a null clone throws on the first read.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_MONITORING_ALARM
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_MONITORING_ALARM;

		[DataMember()]
		public int ID_MONITORING_ALARM_TYPE;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_MONITORING_ALARM(DB_MONITORING_ALARM clone)
		{
			// Copy all members
			this.ID_MONITORING_ALARM = clone.ID_MONITORING_ALARM;
			this.ID_MONITORING_ALARM_TYPE = clone.ID_MONITORING_ALARM_TYPE;
		
		}

		/// <summary>
		/// The DataContract and binary serializers need a parameterless constructor, so this one
		/// must stay.
		/// </summary>
		public DB_MONITORING_ALARM()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
