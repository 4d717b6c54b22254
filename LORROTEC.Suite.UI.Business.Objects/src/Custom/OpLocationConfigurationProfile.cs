/*
 * Holds a location's configuration profile alongside the applied profile, its date and operator,
 * and the location id. It is a plain data contract: every member is settable and no value is
 * checked.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[DataContract]
	public class OpLocationConfigurationProfile
	{
		[DataMember]
		public OpConfigurationProfile ConfigurationProfile { get; set; }
		[DataMember]
		public OpConfigurationProfile AppliedConfigurationProfile { get; set; }
		[DataMember]
		public DateTime? AppliedDate { get; set; }
		[DataMember]
		public OpOperator AppliedOperator { get; set; }
        [DataMember]
        public long IdLocation { get; set; }

        public OpLocationConfigurationProfile() { }
	} 
}
