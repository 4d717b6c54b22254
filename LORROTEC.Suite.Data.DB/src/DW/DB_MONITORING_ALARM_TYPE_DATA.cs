/*
 * Holds one value attached to a monitoring alarm type, tagged by ID_DATA_TYPE and INDEX, with a
 * data-contract shape and a shallow copy constructor.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	[Serializable()]
	[DataContract()]
	public class DB_MONITORING_ALARM_TYPE_DATA
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public long ID_MONITORING_ALARM_TYPE_DATA;

		[DataMember()]
		public int ID_MONITORING_ALARM_TYPE;

		[DataMember()]
		public long ID_DATA_TYPE;

		[DataMember()]
		public int INDEX;

		[DataMember()]
		public object VALUE;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_MONITORING_ALARM_TYPE_DATA(DB_MONITORING_ALARM_TYPE_DATA clone)
		{
			// Copy all members
			this.ID_MONITORING_ALARM_TYPE_DATA = clone.ID_MONITORING_ALARM_TYPE_DATA;
			this.ID_MONITORING_ALARM_TYPE = clone.ID_MONITORING_ALARM_TYPE;
			this.ID_DATA_TYPE = clone.ID_DATA_TYPE;
			this.INDEX = clone.INDEX;
			// VALUE is copied by reference, so both instances share the same object.
			this.VALUE = clone.VALUE;
		
		}

		public DB_MONITORING_ALARM_TYPE_DATA()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
