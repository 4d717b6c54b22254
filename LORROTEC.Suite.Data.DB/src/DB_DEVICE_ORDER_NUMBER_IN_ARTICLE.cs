/*
 * Links a device order number to an article by pairing their two IDs, in a class marked both
 * [Serializable] and as a data contract.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_ORDER_NUMBER_IN_ARTICLE
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_ORDER_NUMBER;
        /// <summary>
        /// 
        /// 	      Artikel
        /// </summary>
        [DataMemberAttribute()]
        public long ID_ARTICLE;
        
		/// <summary>
		/// Both fields are value types, so the copy is fully independent of the source; a null
		/// clone throws NullReferenceException.
		/// </summary>
		public DB_DEVICE_ORDER_NUMBER_IN_ARTICLE(DB_DEVICE_ORDER_NUMBER_IN_ARTICLE clone)
		{
			ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
			ID_ARTICLE = clone.ID_ARTICLE;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_ORDER_NUMBER_IN_ARTICLE()
		{}
	}
}
