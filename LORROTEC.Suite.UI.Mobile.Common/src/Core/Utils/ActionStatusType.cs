namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// Status an action is saved with (OpAction.IdActionStatus); members carry no explicit numbers,
    /// as the code states none.
    /// </summary>
    public enum ActionStatusType
    {
        /// <summary>
        /// The action's history entry now carries an attached file (SaveOnServer.SaveActionIssueAttachment).
        /// </summary>
        ActionHistoryWithAttachment,
    }
}
