/*
 * Puts a device type into a device type group by pairing the two IDs, with an optional server ID.
 * It is built as a serializable record with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TYPE_IN_GROUP
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_GROUP;
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE;
        /// <summary>
        /// 
        /// 	      ID for server where owner of this data is created
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_SERVER;
        
		/// <summary>
		/// Copies both int IDs and the nullable server ID by value; a null clone throws
		/// NullReferenceException at the first assignment.
		/// </summary>
		public DB_DEVICE_TYPE_IN_GROUP(DB_DEVICE_TYPE_IN_GROUP clone)
		{
			ID_DEVICE_TYPE_GROUP = clone.ID_DEVICE_TYPE_GROUP;
			ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
			ID_SERVER = clone.ID_SERVER;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TYPE_IN_GROUP()
		{}
	}
}
