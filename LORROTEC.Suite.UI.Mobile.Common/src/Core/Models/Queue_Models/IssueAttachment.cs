using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models
{
    /// <summary>
    /// Queued record that ties a file to an issue, without an action.
    /// </summary>
    [Serializable]
    public class IssueAttachment
    {
        public OpIssue Issue { get; set; }
        public OpFile File { get; set; }
        /// <summary>
        /// The action whose id names the uploaded file (SaveOnServer.SaveIssueAttachment); null when
        /// the issue stands alone.
        /// </summary>
        public OpAction Action { get; set; }

        public IssueAttachment() { }

        public IssueAttachment(OpIssue issue, OpFile file)
        {
            this.Issue = issue;
            this.File = file;
        }
    }
}
