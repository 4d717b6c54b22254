/*
 * Places a distributor in a hierarchy, with an optional parent entry ID and a HIERARCHY string, as
 * a serializable record with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DISTRIBUTOR_HIERARCHY
    {
        [DataMemberAttribute()]
        public int ID_DISTRIBUTOR_HIERARCHY;
        /// <summary>
        /// Nullable, so an entry with no parent holds null here rather than 0.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_DISTRIBUTOR_HIERARCHY_PARENT;
        [DataMemberAttribute()]
        public int ID_DISTRIBUTOR;
        [DataMemberAttribute()]
        public string HIERARCHY;
        
		/// <summary>
		/// Copies the IDs by value and shares the immutable HIERARCHY string; a null clone throws
		/// NullReferenceException.
		/// </summary>
		public DB_DISTRIBUTOR_HIERARCHY(DB_DISTRIBUTOR_HIERARCHY clone)
		{
			ID_DISTRIBUTOR_HIERARCHY = clone.ID_DISTRIBUTOR_HIERARCHY;
			ID_DISTRIBUTOR_HIERARCHY_PARENT = clone.ID_DISTRIBUTOR_HIERARCHY_PARENT;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			HIERARCHY = clone.HIERARCHY;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DISTRIBUTOR_HIERARCHY()
		{}
	}
}
