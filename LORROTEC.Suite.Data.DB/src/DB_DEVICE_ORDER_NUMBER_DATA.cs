/*
 * Holds one value attached to a device order number as public fields, each marked for
 * data-contract serialization. The copy constructor duplicates an existing row field by field. The
 * empty constructor leaves every field at its default, so numeric IDs start at 0 and VALUE starts
 * as null.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_ORDER_NUMBER_DATA
    {
        [DataMemberAttribute()]
        public long ID_DEVICE_ORDER_NUMBER_DATA;
        [DataMemberAttribute()]
        public int ID_DEVICE_ORDER_NUMBER;
        [DataMemberAttribute()]
        public long ID_DATA_TYPE;
        /// <summary>
        /// 
        /// 	      0..n, where 0 means only 1 set of values exist
        /// </summary>
        [DataMemberAttribute()]
        public int INDEX_NBR;
        /// <summary>
        /// 
        /// 	      The value
        /// </summary>
        [DataMemberAttribute()]
        public object VALUE;
        
		/// <summary>
		/// A null clone throws NullReferenceException at the first assignment.
		/// </summary>
		public DB_DEVICE_ORDER_NUMBER_DATA(DB_DEVICE_ORDER_NUMBER_DATA clone)
		{
			ID_DEVICE_ORDER_NUMBER_DATA = clone.ID_DEVICE_ORDER_NUMBER_DATA;
			ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			// VALUE is an object reference, so the copy and the source point to the same object,
			// and a mutable value changed through one is seen through the other.
			VALUE = clone.VALUE;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_ORDER_NUMBER_DATA()
		{}
	}
}
