namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    /// <summary>
    /// Ties a profile map to one step and one step kind; the three IDs together make the row.
    /// </summary>
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TYPE_PROFILE_MAP_CONFIG
    {
        /// <summary>
        /// 
        /// 	      References to ID in DMS.DEVICE_TYPE_PROFILE_MAP table
        /// </summary>
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_PROFILE_MAP;
        /// <summary>
        /// 
        /// 	      References to ID in DMS.DEVICE_TYPE_PROFILE_STEP table
        /// </summary>
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_PROFILE_STEP;
        /// <summary>
        /// 
        /// 	      References to ID in DMS.DEVICE_TYPE_PROFILE_STEP_KIND table
        /// </summary>
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_PROFILE_STEP_KIND;
        
		/// <summary>
		/// Copies all three references, so the copy points at the same map, step and step kind.
		/// </summary>
		public DB_DEVICE_TYPE_PROFILE_MAP_CONFIG(DB_DEVICE_TYPE_PROFILE_MAP_CONFIG clone)
		{
			ID_DEVICE_TYPE_PROFILE_MAP = clone.ID_DEVICE_TYPE_PROFILE_MAP;
			ID_DEVICE_TYPE_PROFILE_STEP = clone.ID_DEVICE_TYPE_PROFILE_STEP;
			ID_DEVICE_TYPE_PROFILE_STEP_KIND = clone.ID_DEVICE_TYPE_PROFILE_STEP_KIND;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TYPE_PROFILE_MAP_CONFIG()
		{}
	}
}
