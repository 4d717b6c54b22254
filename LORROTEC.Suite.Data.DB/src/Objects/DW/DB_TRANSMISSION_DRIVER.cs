using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.Objects.DW 
{

	/// <summary>
	/// Transmission driver as the data warehouse lists it: the driver type name is copied in and
	/// ID_TRANSMISSION_DRIVER_DAQ points to the driver row of the DAQ database.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TRANSMISSION_DRIVER
	{
		[DataMember]
		public int ID_TRANSMISSION_DRIVER;
		[DataMember]
		public int ID_TRANSMISSION_DRIVER_TYPE;
		[DataMember]
		public string TRANSMISSION_DRIVER_TYPE_NAME;
		[DataMember]
		public string NAME;
		[DataMember]
		public string RESPONSE_ADDRESS;
		[DataMember]
		public string PLUGIN;
		[DataMember]
		public bool? IS_ACTIVE;
		[DataMember]
		public int? ID_TRANSMISSION_DRIVER_DAQ;

		public DB_TRANSMISSION_DRIVER(DB_TRANSMISSION_DRIVER clone)
		{
			ID_TRANSMISSION_DRIVER = clone.ID_TRANSMISSION_DRIVER;
			ID_TRANSMISSION_DRIVER_TYPE = clone.ID_TRANSMISSION_DRIVER_TYPE;
			TRANSMISSION_DRIVER_TYPE_NAME = clone.TRANSMISSION_DRIVER_TYPE_NAME;
			NAME = clone.NAME;
			RESPONSE_ADDRESS = clone.RESPONSE_ADDRESS;
			PLUGIN = clone.PLUGIN;
			IS_ACTIVE = clone.IS_ACTIVE;
			ID_TRANSMISSION_DRIVER_DAQ = clone.ID_TRANSMISSION_DRIVER_DAQ;
		}
		public DB_TRANSMISSION_DRIVER() {}
	}//DB_TRANSMISSION_DRIVER

}
