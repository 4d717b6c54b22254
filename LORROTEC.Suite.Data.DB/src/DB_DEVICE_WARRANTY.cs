namespace LORROTEC.Suite.Data.DB
{
    using System;
    using System.Runtime.Serialization;
    using LORROTEC.Suite.Common;
    
    
    /// <summary>
    /// One warranty row for a device component, identified by serial number and component ID.
    /// </summary>
    [Serializable()]
    [DataContractAttribute()]
    public class DB_DEVICE_WARRANTY
    {
        [DataMemberAttribute()]
        public int ID_DEVICE_WARRANTY;
        /// <summary>
        /// 
        /// 	      ID for the shipping list the device is included in
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_SHIPPING_LIST;
        /// <summary>
        /// 
        /// 	      Displays the serial number to the device.
        /// </summary>
        [DataMemberAttribute()]
        public long SERIAL_NBR;
        /// <summary>
        /// 
        /// 	      Identification to the device's subcomponent.
        /// </summary>
        [DataMemberAttribute()]
        public int ID_COMPONENT;
        /// <summary>
        /// 
        /// 	      Client-specific contract identification
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> ID_CONTRACT;
        /// <summary>
        /// WARRANTY_LENGTH is kept apart from START_DATE and END_DATE; no code here derives one
        /// from the others.
        /// </summary>
        [DataMemberAttribute()]
        public int WARRANTY_LENGTH;
        /// <summary>
        /// 
        /// 	      Date of shipping
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> SHIPPING_DATE;
        /// <summary>
        /// 
        /// 	      Installation date
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> INSTALLATION_DATE;
        /// <summary>
        /// 
        /// 	      Start date of the device's warranty.
        /// </summary>
        [DataMemberAttribute()]
        public System.DateTime START_DATE;
        /// <summary>
        /// 
        /// 	      End date for the device's warranty.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> END_DATE;
        
		/// <summary>
		/// Copies every field; nullable dates and IDs keep null where they had it.
		/// </summary>
		public DB_DEVICE_WARRANTY(DB_DEVICE_WARRANTY clone)
		{
			ID_DEVICE_WARRANTY = clone.ID_DEVICE_WARRANTY;
			ID_SHIPPING_LIST = clone.ID_SHIPPING_LIST;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_COMPONENT = clone.ID_COMPONENT;
			ID_CONTRACT = clone.ID_CONTRACT;
			WARRANTY_LENGTH = clone.WARRANTY_LENGTH;
			SHIPPING_DATE = clone.SHIPPING_DATE;
			INSTALLATION_DATE = clone.INSTALLATION_DATE;
			START_DATE = clone.START_DATE;
			END_DATE = clone.END_DATE;
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public DB_DEVICE_WARRANTY()
		{}
	}
}
