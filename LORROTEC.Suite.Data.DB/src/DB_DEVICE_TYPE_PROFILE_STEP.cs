/*
 * Names one device type profile step by ID, as a serializable record with copy and empty
 * constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TYPE_PROFILE_STEP
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_PROFILE_STEP;
        [DataMemberAttribute()]
        public string NAME;
        
		/// <summary>
		/// Copies the int ID and shares the immutable NAME string.
		/// </summary>
		public DB_DEVICE_TYPE_PROFILE_STEP(DB_DEVICE_TYPE_PROFILE_STEP clone)
		{
			ID_DEVICE_TYPE_PROFILE_STEP = clone.ID_DEVICE_TYPE_PROFILE_STEP;
			NAME = clone.NAME;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TYPE_PROFILE_STEP()
		{}
	}
}
