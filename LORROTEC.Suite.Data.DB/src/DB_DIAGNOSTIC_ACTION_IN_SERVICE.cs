/*
 * Links a diagnostic action to a service, with an index number, as a serializable record with copy
 * and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DIAGNOSTIC_ACTION_IN_SERVICE
    {
        [DataMemberAttribute()]
        public int ID_SERVICE;
        [DataMemberAttribute()]
        public int ID_DIAGNOSTIC_ACTION;
        /// <summary>
        /// Unset, this int is 0 like the two IDs.
        /// </summary>
        [DataMemberAttribute()]
        public int INDEX_NBR;
        
		/// <summary>
		/// All three fields are ints, so the copy is fully independent; a null clone throws
		/// NullReferenceException.
		/// </summary>
		public DB_DIAGNOSTIC_ACTION_IN_SERVICE(DB_DIAGNOSTIC_ACTION_IN_SERVICE clone)
		{
			ID_SERVICE = clone.ID_SERVICE;
			ID_DIAGNOSTIC_ACTION = clone.ID_DIAGNOSTIC_ACTION;
			INDEX_NBR = clone.INDEX_NBR;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DIAGNOSTIC_ACTION_IN_SERVICE()
		{}
	}
}
