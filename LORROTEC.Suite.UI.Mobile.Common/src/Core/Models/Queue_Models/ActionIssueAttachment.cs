/*
 * Holds an issue, the file attached to it and the action it belongs to, as one serializable item.
 */
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models
{
    [Serializable]
    public class ActionIssueAttachment
    {
        public OpAction Action { get; set; }
        public OpIssue Issue { get; set; }
        public OpFile File { get; set; }

        public ActionIssueAttachment() { }

        /// <summary>
        /// The arguments come in issue, file, action order, unlike the property order, and are
        /// stored as given, nulls included.
        /// </summary>
        public ActionIssueAttachment(OpIssue issue, OpFile file, OpAction action)
        {
            this.Issue = issue;
            this.File = file;
            this.Action = action;
        }
    }
}
