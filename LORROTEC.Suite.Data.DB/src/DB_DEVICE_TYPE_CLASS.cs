/*
 * Names one device type class by ID, with an optional description ID, as a serializable record
 * with copy and empty constructors.
 */
namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_TYPE_CLASS
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_TYPE_CLASS;
        [DataMemberAttribute()]
        public string NAME;
        [DataMemberAttribute()]
        public System.Nullable<long> ID_DESCR;
        
		/// <summary>
		/// Copies the ID, the name reference and the nullable ID_DESCR; a null clone throws
		/// NullReferenceException.
		/// </summary>
		public DB_DEVICE_TYPE_CLASS(DB_DEVICE_TYPE_CLASS clone)
		{
			ID_DEVICE_TYPE_CLASS = clone.ID_DEVICE_TYPE_CLASS;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_TYPE_CLASS()
		{}
	}
}
