/*
 * Stores one value for a device pattern, addressed by pattern ID, data type ID and index, with a
 * copy constructor and an empty constructor.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_PATTERN_DATA
    {
        [DataMemberAttribute()]
        public long ID_PATTERN;
        [DataMemberAttribute()]
        public long ID_DATA_TYPE;
        [DataMemberAttribute()]
        public int INDEX_NBR;
        /// <summary>
        /// Typed as object, so it can hold any value; value types are boxed, and readers must cast
        /// the value back to its real type.
        /// </summary>
        [DataMemberAttribute()]
        public object VALUE;
        /// <summary>
        /// 
        /// 	      ID for server where owner of this data is created
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_SERVER;
        
		/// <summary>
		/// VALUE is copied as a reference, so both instances share the same object; the other four
		/// fields are independent copies.
		/// </summary>
		public DB_DEVICE_PATTERN_DATA(DB_DEVICE_PATTERN_DATA clone)
		{
			ID_PATTERN = clone.ID_PATTERN;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
			ID_SERVER = clone.ID_SERVER;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_PATTERN_DATA()
		{}
	}
}
