/*
 * Holds one distributor's name, city, address and optional description ID, as a serializable
 * record with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DISTRIBUTOR
    {
        [DataMemberAttribute()]
        public int ID_DISTRIBUTOR;
        [DataMemberAttribute()]
        public string NAME;
        [DataMemberAttribute()]
        public string CITY;
        [DataMemberAttribute()]
        public string ADDRESS;
        [DataMemberAttribute()]
        public System.Nullable<long> ID_DESCR;
        
		/// <summary>
		/// Copies the int ID and nullable ID_DESCR by value and shares the three immutable strings.
		/// </summary>
		public DB_DISTRIBUTOR(DB_DISTRIBUTOR clone)
		{
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			NAME = clone.NAME;
			CITY = clone.CITY;
			ADDRESS = clone.ADDRESS;
			ID_DESCR = clone.ID_DESCR;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DISTRIBUTOR()
		{}
	}
}
