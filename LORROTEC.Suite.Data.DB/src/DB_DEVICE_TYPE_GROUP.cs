/*
 * Names a device type group by ID, with free-text description, as a serializable record with copy
 * and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TYPE_GROUP
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_GROUP;
        [DataMemberAttribute()]
        public string NAME;
        [DataMemberAttribute()]
        public string DESCRIPTION;
        
		/// <summary>
		/// Copies the ID and both string references; the strings are immutable, so neither instance
		/// can change the other.
		/// </summary>
		public DB_DEVICE_TYPE_GROUP(DB_DEVICE_TYPE_GROUP clone)
		{
			ID_DEVICE_TYPE_GROUP = clone.ID_DEVICE_TYPE_GROUP;
			NAME = clone.NAME;
			DESCRIPTION = clone.DESCRIPTION;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TYPE_GROUP()
		{}
	}
}
