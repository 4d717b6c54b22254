/*
 * Links a distributor to an actor, with an optional supplier ID and an optional product code ID,
 * as a serializable record with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DISTRIBUTOR_SUPPLIER
    {
        [DataMemberAttribute()]
        public int ID_DISTRIBUTOR_SUPPLIER;
        [DataMemberAttribute()]
        public int ID_DISTRIBUTOR;
        /// <summary>
        /// ID_SUPPLIER and ID_PRODUCT_CODE are nullable and independent, so either may be null
        /// while ID_DISTRIBUTOR and ID_ACTOR always hold a value.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_SUPPLIER;
        [DataMemberAttribute()]
        public System.Nullable<int> ID_PRODUCT_CODE;
        [DataMemberAttribute()]
        public int ID_ACTOR;
        
		/// <summary>
		/// All five fields are value types, so the copy is fully independent of the source.
		/// </summary>
		public DB_DISTRIBUTOR_SUPPLIER(DB_DISTRIBUTOR_SUPPLIER clone)
		{
			ID_DISTRIBUTOR_SUPPLIER = clone.ID_DISTRIBUTOR_SUPPLIER;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			ID_SUPPLIER = clone.ID_SUPPLIER;
			ID_PRODUCT_CODE = clone.ID_PRODUCT_CODE;
			ID_ACTOR = clone.ID_ACTOR;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DISTRIBUTOR_SUPPLIER()
		{}
	}
}
