/*
 * Holds one device template record: the device type and firmware version it targets, its name, its
 * creator and creation date, and an optional confirmer and confirmation date. Fields are public
 * and serialized as a data contract. The copy constructor duplicates every field, and the empty
 * constructor leaves them at their defaults, with null for the nullable IDs and dates.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TEMPLATE
    {
        [DataMemberAttribute()]
        public int ID_TEMPLATE;
        [DataMemberAttribute()]
        public System.Nullable<int> ID_TEMPLATE_PATTERN;
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE;
        [DataMemberAttribute()]
        public string FIRMWARE_VERSION;
        [DataMemberAttribute()]
        public string NAME;
        [DataMemberAttribute()]
        public int CREATED_BY;
        [DataMemberAttribute()]
        public System.DateTime CREATION_DATE;
        /// <summary>
        /// CONFIRMED_BY and CONFIRM_DATE are separate nullable fields; nothing in this class keeps
        /// them in step, so either can be null without the other.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> CONFIRMED_BY;
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> CONFIRM_DATE;
        /// <summary>
        /// 
        /// 	      ID for server where owner of this data is created
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_SERVER;
        
		/// <summary>
		/// Copies all ten fields; FIRMWARE_VERSION and NAME share immutable string references, and
		/// the rest are value copies. A null clone throws NullReferenceException.
		/// </summary>
		public DB_DEVICE_TEMPLATE(DB_DEVICE_TEMPLATE clone)
		{
			ID_TEMPLATE = clone.ID_TEMPLATE;
			ID_TEMPLATE_PATTERN = clone.ID_TEMPLATE_PATTERN;
			ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
			FIRMWARE_VERSION = clone.FIRMWARE_VERSION;
			NAME = clone.NAME;
			CREATED_BY = clone.CREATED_BY;
			CREATION_DATE = clone.CREATION_DATE;
			CONFIRMED_BY = clone.CONFIRMED_BY;
			CONFIRM_DATE = clone.CONFIRM_DATE;
			ID_SERVER = clone.ID_SERVER;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TEMPLATE()
		{}
	}
}
