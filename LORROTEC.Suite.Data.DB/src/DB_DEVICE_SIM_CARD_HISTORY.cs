/*
 * Records one period in which a SIM card ID is linked to a device serial number, with a start
 * time, an optional end time and notes. Fields are public and serializable, and there is a copy
 * constructor and an empty constructor.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_SIM_CARD_HISTORY
    {
        [DataMemberAttribute()]
        public long ID_DEVICE_SIM_CARD_HISTORY;
        [DataMemberAttribute()]
        public long SERIAL_NBR;
        [DataMemberAttribute()]
        public System.Nullable<int> ID_SIM_CARD;
        [DataMemberAttribute()]
        public System.DateTime START_TIME;
        /// <summary>
        /// Nullable, so an open period can be stored without an end. START_TIME is not nullable and
        /// is DateTime.MinValue if it is never set.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> END_TIME;
        [DataMemberAttribute()]
        public string NOTES;
        
		/// <summary>
		/// All fields are value types or immutable strings, so the copy cannot be changed through
		/// the source; a null clone throws.
		/// </summary>
		public DB_DEVICE_SIM_CARD_HISTORY(DB_DEVICE_SIM_CARD_HISTORY clone)
		{
			ID_DEVICE_SIM_CARD_HISTORY = clone.ID_DEVICE_SIM_CARD_HISTORY;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_SIM_CARD = clone.ID_SIM_CARD;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
			NOTES = clone.NOTES;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_SIM_CARD_HISTORY()
		{}
	}
}
