namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums
{
    /// <summary>
    /// Where a message comes from; members carry no explicit numbers, so their order fixes their
    /// numeric values.
    /// </summary>
    public enum MessageSource
    {
        /// <summary>
        /// Main Application
        /// </summary>
        MainApplication,

        /// <summary>
        /// Android platform source
        /// </summary>
        AndroidApplication,
        /// <summary>
        /// Ios platform source
        /// </summary>
        iOSApplication,
        /// <summary>
        /// Common source
        /// </summary>
        Core,
        /// <summary>
        /// Login Page
        /// </summary>
        LoginPage,
        /// <summary>
        /// Register Page
        /// </summary>
        RegisterPage,
        /// <summary>
        /// ChangePassword Page
        /// </summary>
        ChangePasswordPage,
        /// <summary>
        /// Dasboard Page
        /// </summary>
        Dashboard,
        /// <summary>
        /// Location Selector Page
        /// </summary>
        LocationSelector,
        /// <summary>
        /// Location List Page
        /// </summary>
        LocationList,
        /// <summary>
        /// Take Photo
        /// </summary>
        TakePhoto,
        /// <summary>
        /// Kept next to TaskAbort at the end as a separate member, so the two are distinct sources.
        /// </summary>
        TaskAbortPage,
        /// <summary>
        /// Scan Barcode
        /// </summary>
        ScanBarcode,
        /// <summary>
        /// Helper
        /// </summary>
        HelperImage,
        DeviceIoTSignal,
        SummaryIoTInstallation,
        /// <summary>
        /// A summary for failures
        /// </summary>
        SummaryInstallationStatus,
        /// <summary>
        /// It is a page which temporarily handle the communicating with server during an installation
        /// </summary>
        CommunicateToServer,
        /// <summary>
        /// Represents the List Query page
        /// </summary>
        ListPage,
        /// <summary>
        /// Represents the configuration page
        /// </summary>
        ConfigureNextMeter,
        /// <summary>
        /// Mobile Plugin Core library
        /// </summary>
        MobilePlugin,
        /// <summary>
        /// Represents option to chages/add/assign requirements from column menu
        /// </summary>
        EditOptionMenu,
        /// <summary>
        /// Represent a page with the required input in case of a "level device is present at the customer location"
        /// </summary>
        RemoveAlevelPage,
        /// <summary>
        /// EVAService
        /// </summary>
        EVAService,
        /// <summary>
        /// EVAServiceLocalCommand
        /// </summary>
        EVAServiceLocalCommand,
        /// <summary>
        /// RequestNewPassword Page
        /// </summary>
        ResetPassword,
        /// <summary>
        /// TaskAbort Page
        /// </summary>
        TaskAbort,

        /// <summary>
        /// Further sources sent and handled by the pages, plugins, the app and its service
        /// (alphabetical); appended so the numeric values of the members above stay as they were.
        /// </summary>
        BackMainDashboardInvoke,
        ChangePage,
        ConfigureNextMeterDialog,
        CurrentPluginExecuteStep,
        DetectionIoT,
        GO_TO_START_STEP,
        InstallationPageCall,
        InstallationPresenter,
        LocationDetails,
        LocationMotionScreen,
        MainApp,
        MenuView,
        NavigationManager,
        NetworkRestored,
        Notification,
        OnExitApp,
        OnLoginPage,
        OnLoginSucced,
        OnLogoutUpload,
        OnPasswordReset,
        OnSiteSelected,
        ROUTE_TO_RESET_PASSWORD_VIEW,
        ReadMeterInstallationRequest,
        ReturnToMain,
        ShowInformationPage,
        ShowPreviousPopup,
        StartActivity,
        StartService,
        StepChanged,
        TaskCreationEdition,
        WakeService,
        Wizard,
    }
}
