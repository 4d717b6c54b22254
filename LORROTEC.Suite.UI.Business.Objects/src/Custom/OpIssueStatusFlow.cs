/*
 * Pairs one issue status with a list of other issue statuses. The constructor starts the list
 * empty, so callers can add to it without a null check.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[DataContract]
	public class OpIssueStatusFlow
	{
		[DataMember]
		public OpIssueStatus IssueStatus { get; set; }
		[DataMember]
		public List<OpIssueStatus> ChangeStatus { get; set; }

		public OpIssueStatusFlow()
		{
			this.ChangeStatus = new List<OpIssueStatus>();
		}
	}
}
