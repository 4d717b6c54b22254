/*
 * Records one period in which a device, given by SERIAL_NBR, was in a state of type
 * ID_DEVICE_STATE_TYPE, with start, optional end and notes. It is built as a serializable record
 * with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_STATE_HISTORY
    {
        [DataMemberAttribute()]
        public long ID_DEVICE_STATE;
        [DataMemberAttribute()]
        public long SERIAL_NBR;
        [DataMemberAttribute()]
        public int ID_DEVICE_STATE_TYPE;
        [DataMemberAttribute()]
        public System.DateTime START_TIME;
        /// <summary>
        /// Null leaves the period open; START_TIME has no null state and falls back to
        /// DateTime.MinValue.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> END_TIME;
        [DataMemberAttribute()]
        public string NOTES;
        
		/// <summary>
		/// Copies all six fields; NOTES is a shared immutable string, and the rest are value
		/// copies.
		/// </summary>
		public DB_DEVICE_STATE_HISTORY(DB_DEVICE_STATE_HISTORY clone)
		{
			ID_DEVICE_STATE = clone.ID_DEVICE_STATE;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_DEVICE_STATE_TYPE = clone.ID_DEVICE_STATE_TYPE;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
			NOTES = clone.NOTES;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_STATE_HISTORY()
		{}
	}
}
