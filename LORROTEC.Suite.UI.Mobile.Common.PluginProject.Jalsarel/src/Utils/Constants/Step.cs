namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Utils.Constants
{
    /// <summary>
    ///     Workflow for handling Jalsarel installation step. Basically, it contains
    /// all available button / step for which Jalsarel process could need.
    /// </summary>
    public enum Step
    {
        /// <summary>
        /// Values are explicit and run 0 to 16 in workflow order. Keep existing numbers when adding
        /// steps, because any stored or compared integer would otherwise point to another step.
        /// </summary>
        LocationSelector = 0,
        TankList = 1,
        PlacePhoto = 2,
        TankPhoto = 3,
        TankPhotoSecond = 4,
        EnterOriginalDial = 5,
        ScanAlevel = 6,
        AlevelMountingHint = 7,
        AlevelPhoto = 8,
        HelperImageRemoveMagnet = 9,
        HelperImageSwipeMagnet = 10,
        DetectionIoT = 11,
        SummaryInstallation = 12,
        CommunicateToServer = 13,
        SummaryInstallationStatus = 14,
        ConfigureNextTank = 15, // Start to detection for the next tank
        ReturnToMenu = 16, // Return to menu

        /// <summary>
        /// 999 lies outside the 0–16 sequence, so stepping through values by +1 never reaches it.
        /// </summary>
        CheckInstalledDial = 999
    }
}
