/*
 * Stores one value for a device type, with its own row ID and addressed by device type, data type
 * and index, plus copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TYPE_DATA
    {
        [DataMemberAttribute()]
        public long ID_DEVICE_TYPE_DATA;
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE;
        [DataMemberAttribute()]
        public long ID_DATA_TYPE;
        [DataMemberAttribute()]
        public int INDEX_NBR;
        /// <summary>
        /// An object field, so value types are boxed and callers must cast the value back when they
        /// read it.
        /// </summary>
        [DataMemberAttribute()]
        public object VALUE;
        
		/// <summary>
		/// The copy shares the VALUE object with the source; all other fields are copied by value.
		/// </summary>
		public DB_DEVICE_TYPE_DATA(DB_DEVICE_TYPE_DATA clone)
		{
			ID_DEVICE_TYPE_DATA = clone.ID_DEVICE_TYPE_DATA;
			ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TYPE_DATA()
		{}
	}
}
