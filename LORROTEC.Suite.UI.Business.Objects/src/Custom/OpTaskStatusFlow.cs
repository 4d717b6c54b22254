using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	/// <summary>
	/// Operativno objekat za workflow
	/// </summary>
	[DataContract]
	public class OpTaskStatusFlow
	{
        /// <summary>
        /// ID statusa za koji se traže sledeći statusi
        /// </summary>
        [DataMember]
        public OpTaskStatus TaskStatus { get; set; }

		/// <summary>
		/// Lista statusa na koje se prelazi
		/// </summary>
		[DataMember]
		public List<OpTaskStatus> ChangeStatus { get; set; }

		/// <summary>
		/// Default konstruktor klase
		/// </summary>
		public OpTaskStatusFlow()
		{
			// Starts with an empty list, so a status with no allowed transitions reads as empty
			// rather than null.
			ChangeStatus = new List<OpTaskStatus>();
		}
	}
}
