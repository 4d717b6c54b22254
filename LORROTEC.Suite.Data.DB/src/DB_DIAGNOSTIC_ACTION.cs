/*
 * Defines one diagnostic action by name, with a start date, an optional end date and optional
 * links to a device order number, a distributor and a description ID. It is a serializable record
 * with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DIAGNOSTIC_ACTION
    {
        [DataMemberAttribute()]
        public int ID_DIAGNOSTIC_ACTION;
        /// <summary>
        /// Both this and ID_DISTRIBUTOR are nullable, so an action can be tied to neither, one or
        /// both.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_DEVICE_ORDER_NUMBER;
        [DataMemberAttribute()]
        public System.Nullable<int> ID_DISTRIBUTOR;
        [DataMemberAttribute()]
        public string NAME;
        [DataMemberAttribute()]
        public System.DateTime START_DATE;
        /// <summary>
        /// Null leaves the date range open-ended; START_DATE is required and is DateTime.MinValue
        /// if never set.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> END_DATE;
        [DataMemberAttribute()]
        public System.Nullable<long> ID_DESCR;
        
		/// <summary>
		/// Copies all seven fields; only NAME is a reference, an immutable string.
		/// </summary>
		public DB_DIAGNOSTIC_ACTION(DB_DIAGNOSTIC_ACTION clone)
		{
			ID_DIAGNOSTIC_ACTION = clone.ID_DIAGNOSTIC_ACTION;
			ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			NAME = clone.NAME;
			START_DATE = clone.START_DATE;
			END_DATE = clone.END_DATE;
			ID_DESCR = clone.ID_DESCR;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DIAGNOSTIC_ACTION()
		{}
	}
}
