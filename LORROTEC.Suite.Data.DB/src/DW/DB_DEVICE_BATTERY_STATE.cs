/*
 * Records the battery state of one device identified by SERIAL_NBR. It holds a current reading and
 * a last-month reading, each made of a state, a percent and a time. SERIAL_NBR is the only
 * non-nullable field, so any reading part can be missing independently of the others.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	[Serializable()]
	[DataContract()]
	public class DB_DEVICE_BATTERY_STATE
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public Int64 SERIAL_NBR;

		/// <summary>
		/// IS_ACTIVE is bool?, which gives three states: true, false and null when unknown.
		/// </summary>
		[DataMember()]
		public bool? IS_ACTIVE;

		[DataMember()]
		public DateTime? ACTIVATION_TIME;

		[DataMember()]
		public int? CURRENT_BATTERY_STATE;

		/// <summary>
		/// Nothing here limits the percent fields to a range such as 0 to 100. Any int or null is
		/// accepted.
		/// </summary>
		[DataMember()]
		public int? CURRENT_BATTERY_STATE_PERCENT;

		[DataMember()]
		public DateTime? CURRENT_BATTERY_STATE_TIME;

		[DataMember()]
		public int? LAST_MONTH_BATTERY_STATE;

		[DataMember()]
		public int? LAST_MONTH_BATTERY_STATE_PERCENT;

		[DataMember()]
		public DateTime? LAST_MONTH_BATTERY_STATE_TIME;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_DEVICE_BATTERY_STATE(DB_DEVICE_BATTERY_STATE clone)
		{
			// Copy all members
			this.SERIAL_NBR = clone.SERIAL_NBR;
			// All fields are value types or nullables, so the copy shares no state with the
			// source.
			this.IS_ACTIVE = clone.IS_ACTIVE;
			this.ACTIVATION_TIME = clone.ACTIVATION_TIME;
			this.CURRENT_BATTERY_STATE = clone.CURRENT_BATTERY_STATE;
			this.CURRENT_BATTERY_STATE_PERCENT = clone.CURRENT_BATTERY_STATE_PERCENT;
			this.CURRENT_BATTERY_STATE_TIME = clone.CURRENT_BATTERY_STATE_TIME;
			this.LAST_MONTH_BATTERY_STATE = clone.LAST_MONTH_BATTERY_STATE;
			this.LAST_MONTH_BATTERY_STATE_PERCENT = clone.LAST_MONTH_BATTERY_STATE_PERCENT;
			this.LAST_MONTH_BATTERY_STATE_TIME = clone.LAST_MONTH_BATTERY_STATE_TIME;
		
		}

		public DB_DEVICE_BATTERY_STATE()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
