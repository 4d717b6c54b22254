namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public static partial class Constants
    {
    /// <summary>
    /// Extra steps a flow can branch into; Empty (0) is the default value of the enum and means no
    /// extra step.
    /// </summary>
    public enum JalsarelAdditionalStep
    {
        Empty = 0,
        AddTank = 1,
        EditTank = 2,
        RemoveAlevel = 3,
        EditMenu = 4,
        ConfirmReplaceDevice = 5,
        TaskAbort = 6,
        InstallationFailed = 7,
        CommunicateToServer = 8,
        CheckInstalledDial = 9,

        /// <summary>
        /// Further steps the plugin pages branch into (alphabetical); they follow CheckInstalledDial
        /// (9) in declared order, from 10 on.
        /// </summary>
        ALEVEL,
        AddMeterPage,
        ConfirmMeterDataPage,
        CreateAddMeterPage,
        DialControl,
        EditMeterPage,
        MeterDataViewWithConfirmation,
        NoComment,
        RemoveAlevelPage,
        SendDataToServer,
        ShowMenu,
        SummaryInstallation,
    }
    }
}
