/*
 * Stores one configuration profile row in public fields for DataContract and binary serialization.
 * The copy constructor copies each of the seven fields, and the explicit empty constructor keeps
 * new DB_CONFIGURATION_PROFILE() available.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One configuration profile record. Wrapped by OpConfigurationProfile.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONFIGURATION_PROFILE
	{
		[DataMember]
		public Int64 ID_CONFIGURATION_PROFILE;
		[DataMember]
		public int ID_CONFIGURATION_PROFILE_TYPE;
		[DataMember]
		public int ID_DISTRIBUTOR;
		[DataMember]
		public string NAME;
		/// <summary>
		/// The only nullable field here, so it alone can be left empty.
		/// </summary>
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public int ID_OPERATOR_CREATED;
		[DataMember]
		public DateTime CREATED_TIME;

		public DB_CONFIGURATION_PROFILE(DB_CONFIGURATION_PROFILE clone)
		{
			ID_CONFIGURATION_PROFILE = clone.ID_CONFIGURATION_PROFILE;
			ID_CONFIGURATION_PROFILE_TYPE = clone.ID_CONFIGURATION_PROFILE_TYPE;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
			ID_OPERATOR_CREATED = clone.ID_OPERATOR_CREATED;
			CREATED_TIME = clone.CREATED_TIME;
		}
		public DB_CONFIGURATION_PROFILE() {}
	}//DB_CONFIGURATION_PROFILE

}
