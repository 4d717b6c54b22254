/*
 * Names one kind of device type profile step by ID, as a serializable record with copy and empty
 * constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TYPE_PROFILE_STEP_KIND
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_PROFILE_STEP_KIND;
        [DataMemberAttribute()]
        public string NAME;
        
		/// <summary>
		/// Copies the ID by value and shares the immutable NAME string; a null clone throws.
		/// </summary>
		public DB_DEVICE_TYPE_PROFILE_STEP_KIND(DB_DEVICE_TYPE_PROFILE_STEP_KIND clone)
		{
			ID_DEVICE_TYPE_PROFILE_STEP_KIND = clone.ID_DEVICE_TYPE_PROFILE_STEP_KIND;
			NAME = clone.NAME;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TYPE_PROFILE_STEP_KIND()
		{}
	}
}
