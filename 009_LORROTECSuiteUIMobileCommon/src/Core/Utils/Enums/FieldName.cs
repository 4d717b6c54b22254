namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums
{
    /// <summary>
    /// Keys for values passed between steps; members carry no explicit numbers, so inserting or
    /// reordering one shifts the numeric value of every member after it and breaks any value stored
    /// or compared as a number.
    /// </summary>
    public enum FieldName
    {
        UserSession,
        LocalResourceManager,
        ReturnStep,
        MoveNext,
        MoveBack,
        MoveAdditionalStep,
        AdditionalStep,
        GoToDashboard,
        DeviceSerialNumber,
        SessionNotValid,
        NavigationBarOptions,
        GoToUploadingList,
        BackFromUploadList,
        ShowSummaryDescriptionOnTop,
        SummaryIoTInformations,
        /// <summary>
        /// GenericDataTypeDefaultForm
        /// </summary>
        GenericDataTypeDefaultForm_DataTypeGroupNameToEdit,
        /// <summary>
        /// Members sharing a page prefix belong to that page and are kept together below their
        /// group comment.
        /// </summary>
        GenericDataTypeDefaultForm_DataTypeGroupNameRequired,
        GenericDataTypeDefaultForm_DataTypeGroupReferenceType,
        GenericDataTypeDefaultForm_DefaultDataType,
        GenericDataTypeDefaultForm_ReferenceType,
        GenericDataTypeDefaultForm_ReferenceValue,
        GenericDataTypeDefaultForm_Save,
        GenericDataTypeDefaultForm_DataEdited,
        LoadBackground,
        LoadLogo,
        LoadAddElementIcon,
        LoadRemoveElementIcon,
        ReferenceType,
        ReferenceValue,
        /// <summary>
        /// BarcodeScannerPage
        /// </summary>
        BarcodeScannerPage_ReferenceType,
        BarcodeScannerPage_AdditionalReferenceType,
        BarcodeScannerPage_Header,
        BarcodeScannerPage_Descr,
        /// <summary>
        /// SingleDataTypeDeafultForm
        /// </summary>
        SingleDataTypeDeafultForm_NavigationBar,
        SingleDataTypeDeafultForm_Header,
        SingleDataTypeDeafultForm_EntryPlaceholder,
        SingleDataTypeDeafultForm_Photo,
        SingleDataTypeDeafultForm_EntryValue,
        SingleDataTypeDeafultForm_DataType,
        SingleDataTypeDeafultForm_SaveData,
        SIngleDataTypeDefaultForm_DefaultValue,
        /// <summary>
        /// LoginPage
        /// </summary>
        DataTypeForMeter,
        LogOut,
        LoggedOperator,
        LoginErrorMsg,
        LoginStatus,
        LoginContactUsLink,
        ChangePasswordGuid,

        /// <summary>
        /// TakePhotoPage
        /// </summary>
        ActionType,
        GUID,
        ReferenceData,
        LoadPhotoTemplate,
        LoadCameraIcon,
        LoadCameraImage,
        PhotoContent,
        PhotoInMemory,
        PhotoContentHeader,
        PhotoContentDescription,
        PhotoFileName,
        PhotoFileDescription,
        /// <summary>
        /// PlugIn
        /// </summary>
        BarcodeIco,
        HelperImage,
        HelperImageHeightRequest,
        HelperImageWidthRequest,
        HelperImageVerticalOptions,
        HelperImageHorizontalOptions,
        HelperImageMargin,
        HelperImageDescr,
        HeaderText,
        SmallHeaderText,
        Device,
        Meter,
        Location,
        /// <summary>
        /// ActualTask
        /// </summary>
        Task,
        MeterToEdit,
        SerialNumber,
        MeterListToDisplay,
        TankCapacity,
        SelectedOpLocation,
        DetectedSignalIoT,
        SelectedItem,
        Latitude,
        Longitude,
        EmptyMeterList,
        SkipSelectLocation,
        SkipSelectMeter,
        ClearPhotoInMemoryDuringInstallation,
        MeterDataToEdit,
        ClearMeterDataToEdit,
        InstallationStatusIcon,
        InstallationEndWithSuccess,
        LeaveALEVELOnLocation,
        WrongGasLevelPercentageValue,
        TooMuchDiscrepancyBetweenDial,

        /// <summary>
        /// Keys for the step that communicates with the server during an installation.
        /// </summary>
        CommunicationToServerIcon,
        CommunicationToServerQueue,
        CommunicationToServerGoNextAction,

        /// <summary>
        /// The old dial reading, kept both as data and as a converted value.
        /// </summary>
        OldDialValue_OpData,
        OldDialValue_ConvertedValue,

        IsAutomaticChangeActivity,
        AvailableRemarksList,
        InstallationTimer,
        AssignInstallationTimer,
        /// <summary>
        /// LocationId
        /// </summary>
        LocationId,
        LocationList,
        LocationListCount,
        LocationListError,
        TankImage,
        TankDataChange,

        /// <summary>
        /// EVAService
        /// </summary>
        EVAService_CheckStatus,
        EVAService_ChecStatusResponse,
        EVAService_EndOfWork,
        EVAService_SavingElementResponse,
        EVAService_SavingElementResponseElement,
        EVAService_SavingElementResultResponse,
        EVAService_SavingElementIssueResponse,
        EVAService_SessionNotValidResponse,
        EVAService_InternetAccess,

    }
}
