/*
 * Describes one kind of device state by ID, name and description, as a serializable record with a
 * copy constructor and an empty constructor.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_STATE_TYPE
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_STATE_TYPE;
        [DataMemberAttribute()]
        public string NAME;
        /// <summary>
        /// Nullable&lt;long&gt;, so a missing reference is null rather than 0. It is stored and
        /// copied separately from the DESCRIPTION text.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<long> ID_DESCR;
        [DataMemberAttribute()]
        public string DESCRIPTION;
        
		public DB_DEVICE_STATE_TYPE(DB_DEVICE_STATE_TYPE clone)
		{
			ID_DEVICE_STATE_TYPE = clone.ID_DEVICE_STATE_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
			DESCRIPTION = clone.DESCRIPTION;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_STATE_TYPE()
		{}
	}
}
