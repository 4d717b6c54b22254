/*
 * Defines one device type: its name, its class ID, an optional description ID, a two-way
 * transmission flag and optional driver, protocol and default order-number links. It is a
 * serializable record with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TYPE
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE;
        [DataMemberAttribute()]
        public string NAME;
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_CLASS;
        [DataMemberAttribute()]
        public System.Nullable<long> ID_DESCR;
        /// <summary>
        /// A plain bool, so an instance built with the empty constructor reports false until the
        /// flag is set.
        /// </summary>
        [DataMemberAttribute()]
        public bool TWO_WAY_TRANS_AVAILABLE;
        [DataMemberAttribute()]
        public System.Nullable<int> ID_DEVICE_DRIVER;
        [DataMemberAttribute()]
        public System.Nullable<int> ID_PROTOCOL;
        /// <summary>
        /// Nullable, so a device type with no default order number holds null rather than 0.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> DEFAULT_ID_DEVICE_ODER_NUMBER;
        
		/// <summary>
		/// Copies all eight fields; only NAME is a reference, and it is an immutable string, so the
		/// copy is independent of the source.
		/// </summary>
		public DB_DEVICE_TYPE(DB_DEVICE_TYPE clone)
		{
			ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
			NAME = clone.NAME;
			ID_DEVICE_TYPE_CLASS = clone.ID_DEVICE_TYPE_CLASS;
			ID_DESCR = clone.ID_DESCR;
			TWO_WAY_TRANS_AVAILABLE = clone.TWO_WAY_TRANS_AVAILABLE;
			ID_DEVICE_DRIVER = clone.ID_DEVICE_DRIVER;
			ID_PROTOCOL = clone.ID_PROTOCOL;
			DEFAULT_ID_DEVICE_ODER_NUMBER = clone.DEFAULT_ID_DEVICE_ODER_NUMBER;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TYPE()
		{}
	}
}
