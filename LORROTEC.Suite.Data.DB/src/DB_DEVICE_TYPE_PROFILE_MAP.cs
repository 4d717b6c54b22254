/*
 * Records one device type profile map for a device type, with the creating operator and creation
 * time, plus an optional modifying operator and modification time. Fields are public and
 * data-contract serialized, with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TYPE_PROFILE_MAP
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_PROFILE_MAP;
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE;
        [DataMemberAttribute()]
        public int ID_OPERATOR_CREATED;
        [DataMemberAttribute()]
        public System.DateTime CREATED_TIME;
        /// <summary>
        /// The modification operator and time are nullable, so a map that was never modified can
        /// leave both null. The creation operator and time are value types and always hold some
        /// value.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_OPERATOR_MODIFIED;
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> MODIFIED_TIME;
        
		/// <summary>
		/// Copies all six fields by value.
		/// </summary>
		public DB_DEVICE_TYPE_PROFILE_MAP(DB_DEVICE_TYPE_PROFILE_MAP clone)
		{
			ID_DEVICE_TYPE_PROFILE_MAP = clone.ID_DEVICE_TYPE_PROFILE_MAP;
			ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
			ID_OPERATOR_CREATED = clone.ID_OPERATOR_CREATED;
			CREATED_TIME = clone.CREATED_TIME;
			ID_OPERATOR_MODIFIED = clone.ID_OPERATOR_MODIFIED;
			MODIFIED_TIME = clone.MODIFIED_TIME;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TYPE_PROFILE_MAP()
		{}
	}
}
