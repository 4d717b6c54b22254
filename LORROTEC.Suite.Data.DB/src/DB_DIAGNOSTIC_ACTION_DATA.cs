/*
 * Stores one value for a diagnostic action, with its own row ID and addressed by action ID, data
 * type ID and index, plus copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DIAGNOSTIC_ACTION_DATA
    {
        [DataMemberAttribute()]
        public long ID_DIAGNOSTIC_ACTION_DATA;
        [DataMemberAttribute()]
        public int ID_DIAGNOSTIC_ACTION;
        [DataMemberAttribute()]
        public long ID_DATA_TYPE;
        [DataMemberAttribute()]
        public int INDEX_NBR;
        /// <summary>
        /// Declared as object, so stored value types are boxed and need a cast when they are read
        /// back.
        /// </summary>
        [DataMemberAttribute()]
        public object VALUE;
        
		/// <summary>
		/// VALUE is shared by reference between source and copy; the IDs and index are copied by
		/// value.
		/// </summary>
		public DB_DIAGNOSTIC_ACTION_DATA(DB_DIAGNOSTIC_ACTION_DATA clone)
		{
			ID_DIAGNOSTIC_ACTION_DATA = clone.ID_DIAGNOSTIC_ACTION_DATA;
			ID_DIAGNOSTIC_ACTION = clone.ID_DIAGNOSTIC_ACTION;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DIAGNOSTIC_ACTION_DATA()
		{}
	}
}
