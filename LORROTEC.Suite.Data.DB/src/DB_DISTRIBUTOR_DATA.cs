/*
 * Stores one value for a distributor, with its own row ID and addressed by distributor, data type
 * and index, plus copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DISTRIBUTOR_DATA
    {
        [DataMemberAttribute()]
        public long ID_DISTRIBUTOR_DATA;
        [DataMemberAttribute()]
        public int ID_DISTRIBUTOR;
        [DataMemberAttribute()]
        public long ID_DATA_TYPE;
        [DataMemberAttribute()]
        public int INDEX_NBR;
        /// <summary>
        /// An object field, so value types are boxed here and must be cast back by readers.
        /// </summary>
        [DataMemberAttribute()]
        public object VALUE;
        
		/// <summary>
		/// The copy shares the VALUE object with the source; the other four fields are independent
		/// copies.
		/// </summary>
		public DB_DISTRIBUTOR_DATA(DB_DISTRIBUTOR_DATA clone)
		{
			ID_DISTRIBUTOR_DATA = clone.ID_DISTRIBUTOR_DATA;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DISTRIBUTOR_DATA()
		{}
	}
}
