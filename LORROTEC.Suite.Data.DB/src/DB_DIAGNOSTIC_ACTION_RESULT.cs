/*
 * Defines one possible result of a diagnostic action. It holds the result's name, a damage level,
 * whether text input is allowed, optional description and service reference type IDs, and a
 * validity range from START_DATE to an optional END_DATE. Fields are public and serialized as a
 * data contract, with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DIAGNOSTIC_ACTION_RESULT
    {
        [DataMemberAttribute()]
        public int ID_DIAGNOSTIC_ACTION_RESULT;
        [DataMemberAttribute()]
        public int ID_DIAGNOSTIC_ACTION;
        [DataMemberAttribute()]
        public string NAME;
        /// <summary>
        /// 
        /// 	      0 = false, 1 = true
        /// </summary>
        [DataMemberAttribute()]
        public bool ALLOW_INPUT_TEXT;
        /// <summary>
        /// A plain int with no range check in this class, so any value, including negatives, can be
        /// stored.
        /// </summary>
        [DataMemberAttribute()]
        public int DAMAGE_LEVEL;
        [DataMemberAttribute()]
        public System.Nullable<long> ID_DESCR;
        /// <summary>
        /// 
        /// 	      A set of texts that can be used when choosing diagnostic action results.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_SERVICE_REFERENCE_TYPE;
        /// <summary>
        /// START_DATE has no null state and defaults to DateTime.MinValue, while END_DATE may stay
        /// null to leave the range open.
        /// </summary>
        [DataMemberAttribute()]
        public System.DateTime START_DATE;
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> END_DATE;
        
		/// <summary>
		/// Copies all nine fields; NAME is the only reference, an immutable string, and a null
		/// clone throws.
		/// </summary>
		public DB_DIAGNOSTIC_ACTION_RESULT(DB_DIAGNOSTIC_ACTION_RESULT clone)
		{
			ID_DIAGNOSTIC_ACTION_RESULT = clone.ID_DIAGNOSTIC_ACTION_RESULT;
			ID_DIAGNOSTIC_ACTION = clone.ID_DIAGNOSTIC_ACTION;
			NAME = clone.NAME;
			ALLOW_INPUT_TEXT = clone.ALLOW_INPUT_TEXT;
			DAMAGE_LEVEL = clone.DAMAGE_LEVEL;
			ID_DESCR = clone.ID_DESCR;
			ID_SERVICE_REFERENCE_TYPE = clone.ID_SERVICE_REFERENCE_TYPE;
			START_DATE = clone.START_DATE;
			END_DATE = clone.END_DATE;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DIAGNOSTIC_ACTION_RESULT()
		{}
	}
}
