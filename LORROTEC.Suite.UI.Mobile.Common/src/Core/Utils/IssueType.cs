using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// Kinds of issue the app files on the server (OpIssue.IdIssueType); members carry no explicit
    /// numbers, as the code states none.
    /// </summary>
    public enum IssueType
    {
        /// <summary>
        /// An exception caught in the app (SaveOnServer.SaveOpIssue).
        /// </summary>
        MobileApp,
        /// <summary>
        /// A queued element the server kept refusing (EVAService).
        /// </summary>
        Rejected_EVA_Element,
    }

    /// <summary>
    /// Status an issue is filed with (OpIssue.IdIssueStatus).
    /// </summary>
    public enum IssueStatus
    {
        /// <summary>
        /// Open: a newly filed issue, the NEW status of the issue status list.
        /// </summary>
        Aperta = (int)OpIssueStatus.Enum.NEW,
    }
}
