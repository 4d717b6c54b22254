/*
 * Carries one device pattern record, keyed by ID_PATTERN and tied to a SERIAL_NBR and a template
 * ID, as plain serializable fields. The copy constructor duplicates an existing record. The
 * parameterless constructor assigns nothing, so CREATION_DATE stays at DateTime.MinValue until it
 * is set.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_PATTERN
    {
        [DataMemberAttribute()]
        public long ID_PATTERN;
        [DataMemberAttribute()]
        public long SERIAL_NBR;
        /// <summary>
        /// Nullable&lt;int&gt;, so "no distributor" is stored as null and stays distinct from an ID
        /// of 0.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_DISTRIBUTOR;
        [DataMemberAttribute()]
        public string NAME;
        [DataMemberAttribute()]
        public System.DateTime CREATION_DATE;
        [DataMemberAttribute()]
        public int CREATED_BY;
        [DataMemberAttribute()]
        public int ID_TEMPLATE;
        /// <summary>
        /// 
        /// 	      ID for server where owner of this data is created
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_SERVER;
        
		/// <summary>
		/// Every field except NAME is a value or Nullable copy; NAME is an immutable string, so
		/// reassigning it on one instance never changes the other.
		/// </summary>
		public DB_DEVICE_PATTERN(DB_DEVICE_PATTERN clone)
		{
			ID_PATTERN = clone.ID_PATTERN;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			NAME = clone.NAME;
			CREATION_DATE = clone.CREATION_DATE;
			CREATED_BY = clone.CREATED_BY;
			ID_TEMPLATE = clone.ID_TEMPLATE;
			ID_SERVER = clone.ID_SERVER;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_PATTERN()
		{}
	}
}
