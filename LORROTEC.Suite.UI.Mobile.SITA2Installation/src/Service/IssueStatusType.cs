using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Service
{
    /// <summary>
    /// Status EVAService files the issue of a rejected queue element with (OpIssue.IdIssueStatus).
    /// </summary>
    public enum IssueStatusType
    {
        /// <summary>
        /// A newly filed issue: the NEW status of the issue status list.
        /// </summary>
        New = (int)OpIssueStatus.Enum.NEW,
    }
}
