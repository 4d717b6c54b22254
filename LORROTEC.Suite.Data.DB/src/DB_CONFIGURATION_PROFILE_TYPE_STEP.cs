/*
 * Pairs a configuration profile type id with a device type profile step id as a two-field
 * serializable row. Neither field is nullable, so a row built with the empty constructor holds
 * zero in both.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One configuration profile type step record. Wrapped by OpConfigurationProfileTypeStep.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONFIGURATION_PROFILE_TYPE_STEP
	{
		[DataMember]
		public int ID_CONFIGURATION_PROFILE_TYPE;
		[DataMember]
		public int ID_DEVICE_TYPE_PROFILE_STEP;

		public DB_CONFIGURATION_PROFILE_TYPE_STEP(DB_CONFIGURATION_PROFILE_TYPE_STEP clone)
		{
			ID_CONFIGURATION_PROFILE_TYPE = clone.ID_CONFIGURATION_PROFILE_TYPE;
			ID_DEVICE_TYPE_PROFILE_STEP = clone.ID_DEVICE_TYPE_PROFILE_STEP;
		}
		public DB_CONFIGURATION_PROFILE_TYPE_STEP() {}
	}//DB_CONFIGURATION_PROFILE_TYPE_STEP

}
