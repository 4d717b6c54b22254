/*
 * Defines string keys as compile-time constants nested under Constants.StringKey, with no methods,
 * no runtime state and no order of calls to respect. A caller names a field, and the compiler puts
 * that field's literal text in its place; that text is what lookups match. Four nested classes,
 * TypeOf, QueueDescription, DetectionIoT and SummaryInstallation, restate subsets of the top-level
 * keys under narrower scopes, so one key can be reached by two names that must carry the same
 * text. In TypeOf alone, the field names drop the "TypeOf_" prefix while the values keep it, so
 * there a field's name and its value differ.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public static partial class Constants
    {
    /// <summary>
    /// Each constant's value is the exact text of its own identifier, so a key can be found by
    /// searching for either. Consumers compare or look up these strings, so the value, not the
    /// field name, is the contract. Renaming a field is harmless only if the string value stays the
    /// same. These are const fields, so C# copies their values into every assembly that uses them
    /// when it compiles. After a value changes, each consuming project must be rebuilt, or it keeps
    /// the old text.
    /// </summary>
    public class StringKey
    {
        /// <summary>
        /// A C# identifier cannot start with a digit, so the field name has a leading underscore.
        /// The string value keeps that same underscore so that name and key stay identical.
        /// </summary>
        public const string _0_InstallationReport = "_0_InstallationReport";
        /// <summary>
        /// Abort sits apart from the alphabetical run that starts at Aborted. The order in which
        /// const fields are declared has no effect on their values or on how they are matched, so
        /// moving this line changes nothing. Abort, Aborted and AbortInstallation are three
        /// separate keys. Under exact matching, "Abort" being a prefix of the other two does not
        /// link them.
        /// </summary>
        public const string Abort = "Abort";
        /// <summary>
        /// The values keep the identifier's spelling exactly. Spelling is part of the key, so
        /// changing a single letter here breaks the link to an existing entry.
        /// </summary>
        public const string TaskTimeout = "TaskTimeout";
        /// <summary>
        /// NoCameraAvaialble and NoCameraAvailable, declared further down, differ in the order of
        /// their letters, and NoCamera is a third key. A caller using this field reaches only the
        /// entry whose key is spelled exactly this way. Moving callers to the other constant
        /// changes which entry they read.
        /// </summary>
        public const string NoCameraAvaialble = "NoCameraAvaialble";

        /// <summary>
        /// Aborted describes a state, while Abort above names an action. They are distinct strings,
        /// and each needs its own entry.
        /// </summary>
        public const string Aborted = "Aborted";
        public const string AbortInstallation = "AbortInstallation";
        public const string About = "About";
        public const string AboutDescr = "AboutDescr";
        public const string ACOLeftBottleIsOpened = "ACOLeftBottleIsOpened";
        public const string ACOMagneticAlert = "ACOMagneticAlert";
        public const string ACORightBottleIsOpened = "ACORightBottleIsOpened";
        public const string ACOSelectNearestValue = "ACOSelectNearestValue";
        public const string ACOStatus = "ACOStatus";
        public const string ACOTestStep01 = "ACOTestStep01";
        public const string ACOTestStep02 = "ACOTestStep02";
        public const string ACOTestStep03 = "ACOTestStep03";
        public const string ACOTestStep04 = "ACOTestStep04";
        public const string ACOTestStep05 = "ACOTestStep05";
        /// <summary>
        /// These three keys share the ActivityIndicatorPageProgress prefix by naming only. Nothing
        /// in the code groups them, and each is matched on its full text. The Format, TitleText and
        /// WarningText endings are ordinary characters of each key, so dropping a suffix gives a
        /// string that matches none of them.
        /// </summary>
        public const string ActivityIndicatorPageProgressDetailsFormat = "ActivityIndicatorPageProgressDetailsFormat";
        public const string ActivityIndicatorPageProgressTitleText = "ActivityIndicatorPageProgressTitleText";
        public const string ActivityIndicatorPageProgressWarningText = "ActivityIndicatorPageProgressWarningText";
        public const string Add = "Add";
        public const string AddDevice = "AddDevice";
        public const string AddDeviceAndMeter = "AddDeviceAndMeter";
        public const string AddDevices = "AddDevices";
        public const string AddLocation = "AddLocation";
        public const string AddManually = "AddManually";
        public const string AddTank = "AddTank";
        public const string Alert = "Alert";
        /// <summary>
        /// QueueDescription.AlevelAssemblingOnLocation repeats this exact text. Both fields compile
        /// to the same literal, so a caller may use either. A change here has to be copied there,
        /// or the two names stop reaching the same entry.
        /// </summary>
        public const string AlevelAssemblingOnLocation = "AlevelAssemblingOnLocation";
        /// <summary>
        /// DetectionIoT.AlevelConfig carries this same text. Both must change together.
        /// </summary>
        public const string AlevelConfig = "AlevelConfig";
        public const string AlevelDetected = "AlevelDetected";
        public const string AlevelInstallation = "AlevelInstallation";
        public const string AlevelMountingHint = "AlevelMountingHint";
        /// <summary>
        /// The ALEVEL prefix here is upper case, unlike RemoveAlevel further down, which uses mixed
        /// case. These are two unrelated keys. Because matching is case-sensitive, a literal
        /// written as "AlevelRemove" or "AlevelREMOVE" finds neither of them. Callers that use the
        /// field instead of a literal avoid this, since a mistyped field name fails to compile.
        /// </summary>
        public const string ALEVELRemove = "ALEVELRemove";
        public const string AlevelSN = "AlevelSN";
        /// <summary>
        /// AnUnexpectedErrorOccured is its own key. It does not share a prefix with the
        /// UnexpectedErrorOccured… and UnexpectedErrorOccurred… keys further down. Those two also
        /// differ from each other by one letter, so all three are matched separately.
        /// </summary>
        public const string AnUnexpectedErrorOccured = "AnUnexpectedErrorOccured";
        public const string ApplicationName = "ApplicationName";

        public const string AreYouSureToMakePhoneCall = "AreYouSureToMakePhoneCall";
        public const string AreYouSureToSendEmailMessage = "AreYouSureToSendEmailMessage";
        public const string ArrangeVisitDate = "ArrangeVisitDate";
        public const string AssignDeviceToOperator = "AssignDeviceToOperator";
        public const string AtLeastOneOptionMustBeSelected = "AtLeastOneOptionMustBeSelected";
        public const string AutoCalibrateInProgress = "AutoCalibrateInProgress";
        public const string AutocalibrationOutOfRange = "AutocalibrationOutOfRange";

        public const string Back = "Back";

        public const string BarcodeDescr = "BarcodeDescr";
        public const string BarcodeDescrSN = "BarcodeDescrSN";
        public const string BarcodeHeader = "BarcodeHeader";
        public const string BasicInformation = "BasicInformation";
        /// <summary>
        /// Bluetooth_Abort, Bluetooth_SelectOther and Bluetooth_TryAgain include a prefix and an
        /// underscore, so none of them equals Abort or TryAgain. The underscore is an ordinary
        /// character of the key and cannot be dropped.
        /// </summary>
        public const string Bluetooth_Abort = "Bluetooth_Abort";
        public const string Bluetooth_SelectOther = "Bluetooth_SelectOther";
        public const string Bluetooth_TryAgain = "Bluetooth_TryAgain";
        /// <summary>
        /// The Bluetooth keys written without an underscore, such as BluetoothConnecting and
        /// BluetoothOff, form a second naming pattern beside the underscored ones above. A search
        /// for "Bluetooth_" finds only three of the keys in this run.
        /// </summary>
        public const string BluetoothConnecting = "BluetoothConnecting";
        public const string BluetoothConnectionDescription = "BluetoothConnectionDescription";
        public const string BluetoothConnectionText = "BluetoothConnectionText";
        public const string BluetoothConnectionTitle = "BluetoothConnectionTitle";
        public const string BluetoothDisconnected = "BluetoothDisconnected";
        public const string BluetoothOff = "BluetoothOff";
        public const string BluetoothOnline = "BluetoothOnline";
        public const string BluetoothScanning = "BluetoothScanning";
        public const string BluetoothServiceIsNotEnabled = "BluetoothServiceIsNotEnabled";
        public const string BluetoothStatus = "BluetoothStatus";
        /// <summary>
        /// This key begins with Bluettoth_, not Bluetooth_. It therefore does not turn up in a
        /// search for "Bluetooth" and does not sort with the keys above. Its value repeats that
        /// exact spelling, and only that spelling reaches its entry.
        /// </summary>
        public const string Bluettoth_Disabled = "Bluettoth_Disabled";
        public const string Both = "Both";
        /// <summary>
        /// These six keys share the Bullet prefix and spell whole instructions in PascalCase. Each
        /// is still one opaque token that is compared as a whole. The length of an identifier puts
        /// no practical limit on the key.
        /// </summary>
        public const string BulletBatteryInstalledAndFittedCorrectlyToTheTelemetryUnit = "BulletBatteryInstalledAndFittedCorrectlyToTheTelemetryUnit";
        public const string BulletCheckIfBluetoothServiceIsEnabledOnYourPhone = "BulletCheckIfBluetoothServiceIsEnabledOnYourPhone";
        public const string BulletCompleteAcoRegulatorAndTelemetryUnitInstalledWhereItIsToBeUsedAndToRecommendations = "BulletCompleteAcoRegulatorAndTelemetryUnitInstalledWhereItIsToBeUsedAndToRecommendations";
        public const string BulletEnsureAnyOpsoFittedIsResetPriorToContinuing = "BulletEnsureAnyOpsoFittedIsResetPriorToContinuing";
        public const string BulletPlaceMagnetSuppliedAdjacentToTheAerialConnectionUnitUntilBlueLedLightStartsToFlash = "BulletPlaceMagnetSuppliedAdjacentToTheAerialConnectionUnitUntilBlueLedLightStartsToFlash";
        public const string BulletTelemetryDeviceInstalledInsideTheAcoRegulator = "BulletTelemetryDeviceInstalledInsideTheAcoRegulator";

        public const string CalibrationValuePreview = "CalibrationValuePreview";

        public const string Cancel = "Cancel";

        /// <summary>
        /// This is one key whose name mentions Qmin and Qmax. It has no link to the separate Qmin
        /// and Qmax keys further down, so changing those leaves this one untouched.
        /// </summary>
        public const string CannotBeEmptyQminQmax = "CannotBeEmptyQminQmax";
        /// <summary>
        /// CapacityCantBeNull and SerialCantBeNull use "Cant", while MeterTypeCannotBeNull uses
        /// "Cannot". When a caller writes a literal instead of the field, it must copy the exact
        /// wording of the key it means.
        /// </summary>
        public const string CapacityCantBeNull = "CapacityCantBeNull";
        public const string ChangeCustomer = "ChangeCustomer";
        /// <summary>
        /// QueueDescription.ChangeGPSCoordinatesOfLocation holds this same text. The GPS capitals
        /// are part of both keys.
        /// </summary>
        public const string ChangeGPSCoordinatesOfLocation = "ChangeGPSCoordinatesOfLocation";
        public const string ChangeLocationColor = "ChangeLocationColor";
        public const string ChangeSet = "ChangeSet";
        public const string CheckAllOfBelowPoints = "CheckAllOfBelowPoints";
        public const string CheckBluetoothConnection = "CheckBluetoothConnection";
        public const string CheckCorrectnessAndCompatibilityDial = "CheckCorrectnessAndCompatibilityDial";
        public const string CheckingGPSCoordinates = "CheckingGPSCoordinates";
        public const string CheckInstalledDial = "CheckInstalledDial";
        public const string Choose = "Choose";
        public const string ChooseArrange = "ChooseArrange";
        public const string ChooseColor = "ChooseColor";
        public const string ChooseCustomer = "ChooseCustomer";
        public const string ChooseLanguage = "ChooseLanguage";
        public const string ChooseLocation = "ChooseLocation";
        public const string ChooseMeter = "ChooseMeter";
        public const string ChooseNote = "ChooseNote";
        public const string ChooseTank = "ChooseTank";
        public const string ChooseYourLanguage = "ChooseYourLanguage";
        /// <summary>
        /// CID, CID_DP and CidDp are three distinct strings, each with its own entry.
        /// </summary>
        public const string CID = "CID";
        public const string CID_DP = "CID_DP";
        public const string CidDp = "CidDp";
        public const string CommunicateToServer = "CommunicateToServer";
        public const string Company = "Company";
        public const string Completed = "Completed";
        public const string ComplianceAssurance = "ComplianceAssurance";
        public const string Configuration = "Configuration";
        public const string ConfigureNextTank = "ConfigureNextTank";
        public const string Confirm = "Confirm";
        public const string ConfirmAnyway = "ConfirmAnyway";
        public const string ConfirmationText = "ConfirmationText";
        public const string ConfirmationTextFirstLine = "ConfirmationTextFirstLine";
        public const string Confirmed = "Confirmed";
        public const string ConfirmKnobPosition = "ConfirmKnobPosition";
        public const string Connected = "Connected";
        public const string ConnectionEstablished = "ConnectionEstablished";
        public const string Contact = "Contact";
        public const string ContactUs = "ContactUs";
        public const string Continue = "Continue";
        public const string ContinueWithoutVeryfication = "ContinueWithoutVeryfication";
        public const string ContinueWithoutVeryficationAlert = "ContinueWithoutVeryficationAlert";
        public const string CoordinatesEstablished = "CoordinatesEstablished";
        public const string Corrector = "Corrector";
        /// <summary>
        /// CreateCidDp follows the CidDp casing, not CID_DP. It is a fourth key, separate from the
        /// CID trio above.
        /// </summary>
        public const string CreateCidDp = "CreateCidDp";
        public const string CreateReadoutTask = "CreateReadoutTask";
        public const string CreationDate = "CreationDate";
        public const string CylinderBankInUse = "CylinderBankInUse";
        public const string CylinderBankStatus = "CylinderBankStatus";
        
        public const string DashboardTitle = "DashboardTitle";
        public const string Debug = "Debug";
        public const string DefISO = "DefISO";
        public const string DefMID = "DefMID";
        public const string DemoVersion = "DemoVersion";
        public const string DepositoryNotAssigned = "DepositoryNotAssigned";
        public const string DetectedIoT = "DetectedIoT";
        public const string DetectedMockLocation = "DetectedMockLocation";
        public const string Device = "Device";
        /// <summary>
        /// DeviceAlreadyInstalled and DeviceIsAleradyInstalled are different strings that differ by
        /// an extra word and by letter order. A caller must pick one deliberately, because an entry
        /// under one key is never found through the other.
        /// </summary>
        public const string DeviceAlreadyInstalled = "DeviceAlreadyInstalled";
        /// <summary>
        /// DeviceDisassembly is repeated in QueueDescription, and the two must stay equal.
        /// </summary>
        public const string DeviceDisassembly = "DeviceDisassembly";
        public const string DeviceIsAleradyInstalled = "DeviceIsAleradyInstalled";
        public const string DeviceIsNotDetected = "DeviceIsNotDetected";
        public const string DeviceLeftOnTank = "DeviceLeftOnTank";
        public const string DeviceNotExists = "DeviceNotExists";
        /// <summary>
        /// QueueDescription.DeviceParameters repeats this value.
        /// </summary>
        public const string DeviceParameters = "DeviceParameters";
        public const string Devices = "Devices";
        /// <summary>
        /// DeviceSerialNbr, DeviceSerialNbrHeader, DeviceSerialNumber and DeviceSN are four
        /// separate keys, as are SerialNbr and SerialNumber further down. Each abbreviation is its
        /// own string, and none stands in for another.
        /// </summary>
        public const string DeviceSerialNbr = "DeviceSerialNbr";
        public const string DeviceSerialNbrHeader = "DeviceSerialNbrHeader";
        public const string DeviceSerialNumber = "DeviceSerialNumber";
        public const string DeviceSN = "DeviceSN";
        public const string DeviceStatus = "DeviceStatus";
        public const string DialPhoto = "DialPhoto";
        public const string Disconnected = "Disconnected";
        public const string DontLogMeOut = "DontLogMeOut";
        public const string DoYouWantToAbortTask = "DoYouWantToAbortTask";

        public const string EditAdress = "EditAdress";

        /// <summary>
        /// EditionAddingTankParameters is duplicated in QueueDescription. Changing it requires
        /// editing both fields.
        /// </summary>
        public const string EditionAddingTankParameters = "EditionAddingTankParameters";
        public const string EditOperatorAdministratorPersonalData = "EditOperatorAdministratorPersonalData";
        public const string EditOperatorGDRP = "EditOperatorGDRP";
        public const string EditOptions = "EditOptions";
        public const string EditTank = "EditTank";
        public const string EditUserDetails = "EditUserDetails";
        public const string Email = "Email";
        public const string EmailOrCid = "EmailOrCid";
        public const string EmptyContactString = "EmptyContactString";
        public const string EmptySerialNbr = "EmptySerialNbr";
        public const string EmptyValuePlaceholder = "EmptyValuePlaceholder";
        /// <summary>
        /// DetectionIoT.EndInstallationWithoutSucces repeats this spelling letter for letter.
        /// Altering it here without altering it there would split one key into two.
        /// </summary>
        public const string EndInstallationWithoutSucces = "EndInstallationWithoutSucces";
        public const string EndIoTWithoutTest = "EndIoTWithoutTest";
        public const string EndWithoutVerification = "EndWithoutVerification";
        public const string EnterCorrectLocationNumber = "EnterCorrectLocationNumber";
        public const string EnterCorrectSerialNumber = "EnterCorrectSerialNumber";
        public const string EnterEmail = "EnterEmail";
        public const string EnterPassword = "EnterPassword";
        public const string EnterValuePlaceholder = "EnterValuePlaceholder";
        public const string EnterValueText = "EnterValueText";
        public const string Error = "Error";
        /// <summary>
        /// ErrorReport appears again in QueueDescription. ErrorReportAttachment does not, so
        /// QueueDescription.ErrorReportAttachment would not compile.
        /// </summary>
        public const string ErrorReport = "ErrorReport";
        public const string ErrorReportAttachment = "ErrorReportAttachment";
        public const string EventLog = "EventLog";
        /// <summary>
        /// A digit may appear anywhere after the first character of a C# identifier. So Every2Hours
        /// and Every5Minutes need no leading underscore, unlike _0_InstallationReport, and their
        /// values keep the digits exactly.
        /// </summary>
        public const string Every2Hours = "Every2Hours";
        public const string Every5Minutes = "Every5Minutes";
        public const string EveryHour = "EveryHour";
        public const string ExpectedDecimalPointFormat = "ExpectedDecimalPointFormat";
        public const string Failed = "Failed";

        public const string FileLocation = "FileLocation";
        public const string FileLocationPath = "FileLocationPath";
        public const string FillTheField = "FillTheField";
        public const string FilterBy = "FilterBy";
        public const string FirstTakePhoto = "FirstTakePhoto";
        public const string FollowToTheSequence = "FollowToTheSequence";
        public const string ForgottenPasword = "ForgottenPasword";
        /// <summary>
        /// FormatIsIncorect, IncorectFormat and ValueIsIncorect are three distinct keys. Reordering
        /// the words produces a different string.
        /// </summary>
        public const string FormatIsIncorect = "FormatIsIncorect";
        public const string FrequencyOfSendingData = "FrequencyOfSendingData";
        public const string FuelStatus = "FuelStatus";

        public const string GasMeter = "GasMeter";
        public const string GasMeterValue = "GasMeterValue";
        public const string GDRPStatement = "GDRPStatement";
        public const string GeneralStatement = "GeneralStatement";
        public const string GeolocationServiceIsNotEnabledOnDevice = "GeolocationServiceIsNotEnabledOnDevice";
        public const string GetPremium = "GetPremium";
        public const string GetPremiumRequested = "GetPremiumRequested";

        /// <summary>
        /// Helpdesk and Hepldesk differ by the order of two letters, so they are separate keys.
        /// Each one reaches only its own entry.
        /// </summary>
        public const string Helpdesk = "Helpdesk";
        public const string Hepldesk = "Hepldesk";
        public const string HouseNumber = "HouseNumber";

        public const string IdentificationPlate = "IdentificationPlate";
        /// <summary>
        /// Immediately and Immediatly differ by one letter and are matched separately.
        /// </summary>
        public const string Immediately = "Immediately";
        public const string Immediatly = "Immediatly";
        public const string ImpulseRate = "ImpulseRate";
        public const string InCaseOfProblems = "InCaseOfProblems";
        public const string IncorectFormat = "IncorectFormat";
        public const string Info = "Info";
        public const string InProgress = "InProgress";
        public const string InputReadouts = "InputReadouts";
        public const string InsertBaterryHint = "InsertBaterryHint";
        public const string InstallApulse = "InstallApulse";
        public const string InstallApulseOnWatermeter = "InstallApulseOnWatermeter";
        public const string Installation = "Installation";
        public const string InstallationError = "InstallationError";
        public const string InstallationErrorHeader = "InstallationErrorHeader";
        public const string InstallationFailureDescr = "InstallationFailureDescr";
        public const string InstallationFailureOfficeHours = "InstallationFailureOfficeHours";
        public const string InstallationFailureText = "InstallationFailureText";
        public const string InstallationFailureTitle = "InstallationFailureTitle";
        /// <summary>
        /// InstallationForm1 and InstallationForm2 carry trailing digits inside the key text. They
        /// are two independent keys, not one key with an index.
        /// </summary>
        public const string InstallationForm1 = "InstallationForm1";
        public const string InstallationForm2 = "InstallationForm2";
        public const string InstallationReport = "InstallationReport";
        /// <summary>
        /// InstallationSuccess is also declared in SummaryInstallation. InstallationSuccessfully
        /// and the other keys that start with InstallationSuccess are separate strings, not
        /// variants of it.
        /// </summary>
        public const string InstallationSuccess = "InstallationSuccess";
        public const string InstallationSuccessConfirm = "InstallationSuccessConfirm";
        public const string InstallationSuccessfully = "InstallationSuccessfully";
        public const string InstallationSuccessHeader = "InstallationSuccessHeader";
        public const string InstallationSuccessText = "InstallationSuccessText";
        public const string InstallationSuccessTitle = "InstallationSuccessTitle";
        public const string InstallationSuccessWithRemarks = "InstallationSuccessWithRemarks";
        public const string InstallFullSet = "InstallFullSet";
        public const string InstallOKOInsideACO = "InstallOKOInsideACO";
        public const string InsufficientPermissions = "InsufficientPermissions";
        public const string InsufficientPermissionsForCounter = "InsufficientPermissionsForCounter";
        public const string InsufficientPermissionsForCounterSet = "InsufficientPermissionsForCounterSet";
        public const string InsufficientPermissionsToLogin = "InsufficientPermissionsToLogin";

        public const string KeepMagnet = "KeepMagnet";
        /// <summary>
        /// KnobBoth, KnobLeft, KnobNone and KnobRight are distinct from the plain keys Both, Left,
        /// None and Right. Choosing between the Knob form and the plain form selects a different
        /// entry.
        /// </summary>
        public const string KnobBoth = "KnobBoth";
        public const string KnobLeft = "KnobLeft";
        public const string KnobNone = "KnobNone";
        public const string KnobRight = "KnobRight";
        public const string ksjsdjsjadsasaopidas = "ksjsdjsjadsasaopidas";
        /// <summary>
        /// This key starts with a lower-case k. Because matching is ordinal,
        /// "KWinputtedappeartoexceed" with a capital K would be a different string.
        /// </summary>
        public const string kWinputtedappeartoexceed = "kWinputtedappeartoexceed";

        public const string LackDepositoryLocation = "LackDepositoryLocation";
        public const string LackGroupingLocation = "LackGroupingLocation";
        public const string LackWarehouse = "LackWarehouse";
        public const string LanguageChangeLogOut = "LanguageChangeLogOut";
        public const string LastCylinderChange = "LastCylinderChange";
        public const string LastReadout = "LastReadout";
        public const string LastReserveDate = "LastReserveDate";
        /// <summary>
        /// LeaveALEVELOnLocation uses the upper-case ALEVEL form and is repeated in DetectionIoT
        /// with that same casing.
        /// </summary>
        public const string LeaveALEVELOnLocation = "LeaveALEVELOnLocation";
        public const string LeaveDeviceOnLocation = "LeaveDeviceOnLocation";
        public const string Left = "Left";
        public const string LeftCylinderIsEmpty = "LeftCylinderIsEmpty";
        public const string LeftCylinderIsReplaced = "LeftCylinderIsReplaced";
        public const string List = "List";
        /// <summary>
        /// StringKey.Location is "Location", while TypeOf.Location further down is
        /// "TypeOf_Location". The two share a field name but hold different keys.
        /// </summary>
        public const string Location = "Location";
        public const string LocationCID = "LocationCID";
        public const string LocationCreate = "LocationCreate";
        public const string LocationCreation = "LocationCreation";
        public const string LocationDot = "LocationDot";
        public const string LocationEdit = "LocationEdit";
        public const string LocationEstablishedAutomatically = "LocationEstablishedAutomatically";
        public const string LocationEstablishedManualy = "LocationEstablishedManualy";
        public const string LocationName = "LocationName";
        public const string LocationNotEstablished = "LocationNotEstablished";
        public const string LocationPermissionsRequired = "LocationPermissionsRequired";
        public const string Login = "Login";
        public const string LoginOrPasswordEmpty = "LoginOrPasswordEmpty";
        public const string LoginPasswordIncorrect = "LoginPasswordIncorrect";
        public const string LogOut = "LogOut";
        public const string LogOutNavigation = "LogOutNavigation";
        public const string LostConnectionWithBT = "LostConnectionWithBT";

        public const string ManufaturerTankSN = "ManufaturerTankSN";
        public const string Map = "Map";
        public const string MapDirections = "MapDirections";
        public const string MechanicalCounterVolume = "MechanicalCounterVolume";
        public const string MechanicalCouterToLarge = "MechanicalCouterToLarge";
        public const string MeterIndexFormat = "MeterIndexFormat";
        public const string MeterSeries = "MeterSeries";
        public const string MeterSize = "MeterSize";
        public const string MeterSN = "MeterSN";
        public const string MetersNotFound = "MetersNotFound";
        /// <summary>
        /// MeterType is repeated in SummaryInstallation, so the same text is reachable under two
        /// names.
        /// </summary>
        public const string MeterType = "MeterType";
        public const string MeterTypeCannotBeNull = "MeterTypeCannotBeNull";
        public const string ModifiedReadoutTask = "ModifiedReadoutTask";
        /// <summary>
        /// QueueDescription.ModyficationOfLocation holds this exact spelling. A change must be
        /// applied to both.
        /// </summary>
        public const string ModyficationOfLocation = "ModyficationOfLocation";
        public const string MountOnColdWater = "MountOnColdWater";
        public const string MountOnHotWater = "MountOnHotWater";
        public const string MountOnWaterType = "MountOnWaterType";
        public const string MRU = "MRU";
        public const string Multiple = "Multiple";

        public const string NameplatePhoto = "NameplatePhoto";
        /// <summary>
        /// NameplatePhoto and NamePlatePhoto differ only in the case of one letter. They are
        /// separate keys under ordinal comparison.
        /// </summary>
        public const string NamePlatePhoto = "NamePlatePhoto";
        public const string NewerVersionIsAvailable = "NewerVersionIsAvailable";
        public const string NewMeterAdding = "NewMeterAdding";
        public const string NewTank = "NewTank";
        /// <summary>
        /// NewTankAdding is also a QueueDescription key. NewTank is a separate, shorter key.
        /// </summary>
        public const string NewTankAdding = "NewTankAdding";
        public const string No = "No";
        public const string NoCamera = "NoCamera";
        public const string NoCameraAvailable = "NoCameraAvailable";
        public const string NoDataToDisplay = "NoDataToDisplay";
        public const string NoGroupContentConfigured = "NoGroupContentConfigured";
        public const string NoInternetConnection = "NoInternetConnection";
        public const string NoInternetConnectionToUseTheMap = "NoInternetConnectionToUseTheMap";
        public const string NoItemsToDisplay = "NoItemsToDisplay";
        /// <summary>
        /// NoLocationFoundInArea and NoLocationFoundInRange differ only in their last word, and
        /// each is a key in its own right.
        /// </summary>
        public const string NoLocationFoundInArea = "NoLocationFoundInArea";
        public const string NoLocationFoundInRange = "NoLocationFoundInRange";
        public const string None = "None";
        public const string NoPermission = "NoPermission";
        public const string NoReadoutInputs = "NoReadoutInputs";
        /// <summary>
        /// SummaryInstallation.NoServerCommunication repeats this value.
        /// </summary>
        public const string NoServerCommunication = "NoServerCommunication";
        public const string NotAllDataWasConfirmed = "NotAllDataWasConfirmed";
        public const string NotAllFieldsHasBeenFilledProperly = "NotAllFieldsHasBeenFilledProperly";
        public const string NotAssignedEmailAddress = "NotAssignedEmailAddress";
        public const string Note = "Note";
        public const string NotEnoughMemory = "NotEnoughMemory";
        public const string NotHaveDefineMagazine = "NotHaveDefineMagazine";
        public const string NotImplemented = "NotImplemented";
        public const string NotInstalled = "NotInstalled";
        public const string NotReciveRegistrationMail = "NotReciveRegistrationMail";
        public const string NotRestoreInternetConnection = "NotRestoreInternetConnection";
        /// <summary>
        /// NoValidReadouts is also reachable as DetectionIoT.NoValidReadouts.
        /// </summary>
        public const string NoValidReadouts = "NoValidReadouts";
        public const string NoWorkorderFoundInTheArea = "NoWorkorderFoundInTheArea";

        public const string OfficeEmailDescription = "OfficeEmailDescription";
        public const string OfficeEmailValue = "OfficeEmailValue";
        public const string OfficePhoneDescription = "OfficePhoneDescription";
        public const string OfficePhoneValue = "OfficePhoneValue";
        public const string Ok = "Ok";
        /// <summary>
        /// Ok and OK are different strings, because ordinary C# string equality is case-sensitive
        /// and ordinal. They are therefore two separate keys, and each needs its own entry wherever
        /// keys are looked up.
        /// </summary>
        public const string OK = "OK";
        public const string OperatorCreatedSuccessfully = "OperatorCreatedSuccessfully";
        public const string OperatorCreatingFailed = "OperatorCreatingFailed";
        public const string OperatorSettings = "OperatorSettings";
        public const string Or = "Or";
        /// <summary>
        /// Or and OR differ only by case. Under ordinal comparison they are distinct keys.
        /// </summary>
        public const string OR = "OR";
        /// <summary>
        /// These three OriginalDial_ keys use an underscore separator. They are unrelated to
        /// PhotoOfOriginalDial, which QueueDescription also repeats.
        /// </summary>
        public const string OriginalDial_Header = "OriginalDial_Header";
        public const string OriginalDial_NavigationBar = "OriginalDial_NavigationBar";
        public const string OriginalDial_Placeholder = "OriginalDial_Placeholder";
        public const string OtherDeviceDetected = "OtherDeviceDetected";
        public const string OtherOption = "OtherOption";
        public const string OtherTextMustBeFilled = "OtherTextMustBeFilled";

        public const string Parameter = "Parameter";
        public const string PartnerName = "PartnerName";
        public const string Password = "Password";
        public const string PasswordRecovery = "PasswordRecovery";
        public const string PerformTest = "PerformTest";
        public const string PhotoDescrPlaceholder = "PhotoDescrPlaceholder";
        public const string PhotoHeaderPlaceholder = "PhotoHeaderPlaceholder";
        public const string PhotoIsProcessed = "PhotoIsProcessed";
        public const string PhotoOfConnection = "PhotoOfConnection";
        public const string PhotoOfDevice = "PhotoOfDevice";
        public const string PhotoOfInstalledAlevel = "PhotoOfInstalledAlevel";
        public const string PhotoOfLocationNumber = "PhotoOfLocationNumber";
        /// <summary>
        /// PhotoOfNameplate, PhotoOfOriginalDial and PhotoOfTankSurroundings are each repeated in
        /// QueueDescription. NameplatePhoto and NamePlatePhoto are yet other keys.
        /// </summary>
        public const string PhotoOfNameplate = "PhotoOfNameplate";
        public const string PhotoOfOriginalDial = "PhotoOfOriginalDial";
        public const string PhotoOfTankSurroundings = "PhotoOfTankSurroundings";
        public const string PhotoOfWatermeterReading = "PhotoOfWatermeterReading";
        public const string PhysicalStatus = "PhysicalStatus";
        public const string Placeholder_LocationNumber = "Placeholder_LocationNumber";
        public const string Placeholder_SerialNbr = "Placeholder_SerialNbr";
        public const string PleaseWait = "PleaseWait";

        public const string PostCode = "PostCode";
        public const string PremiumMode = "PremiumMode";
        public const string PremiumRequestIssue = "PremiumRequestIssue";
        /// <summary>
        /// ProcessCompletedFailed and the two ProcessCompletedSuccessfully keys below are each
        /// repeated in SummaryInstallation.
        /// </summary>
        public const string ProcessCompletedFailed = "ProcessCompletedFailed";
        public const string ProcessCompletedSuccessfully = "ProcessCompletedSuccessfully";
        public const string ProcessCompletedSuccessfullyWithRemarks = "ProcessCompletedSuccessfullyWithRemarks";
        public const string Processing = "Processing";
        
        /// <summary>
        /// Short keys such as Q3, Q4, Qmax and Qmin still have to be unique across the whole class.
        /// A second field with the same name fails to compile, but two fields with different names
        /// and the same value would both compile without any warning.
        /// </summary>
        public const string Q3 = "Q3";
        public const string Q4 = "Q4";
        public const string Qmax = "Qmax";
        public const string Qmin = "Qmin";

        public const string ReadersNoteSelected = "ReadersNoteSelected";
        public const string Readout = "Readout";
        public const string ReadoutReportWasSent = "ReadoutReportWasSent";
        public const string ReenterPassword = "ReenterPassword";
        public const string Register = "Register";
        public const string RememberMe = "RememberMe";
        public const string RemoveAlevel = "RemoveAlevel";
        public const string RemoveAlevelTank = "RemoveAlevelTank";
        public const string RemoveConnection = "RemoveConnection";
        public const string RemoveDescr = "RemoveDescr";
        public const string RemoveDevice = "RemoveDevice";
        public const string RemoveDeviceAlert = "RemoveDeviceAlert";
        public const string RemoveDeviceAndMeterDescr = "RemoveDeviceAndMeterDescr";
        public const string RemoveMagnet = "RemoveMagnet";
        public const string RemoveOverlay = "RemoveOverlay";
        public const string RemovePressureRetry = "RemovePressureRetry";
        public const string RemoveTheDevice = "RemoveTheDevice";
        public const string Replace = "Replace";
        public const string Replacement = "Replacement";
        public const string ReplaceOverlay = "ReplaceOverlay";
        public const string ReplaceTheDevice = "ReplaceTheDevice";
        public const string ReportForm = "ReportForm";
        /// <summary>
        /// The key spells out the whole identifier, so its value is long. Like every other key
        /// here, it must match its resource entry character for character.
        /// </summary>
        public const string RequestCannotBeCompletedAtThisTimeBecauseNoInternetDetectedPleaseTurnOnNetworkConnectionToEndUpTheProcess = "RequestCannotBeCompletedAtThisTimeBecauseNoInternetDetectedPleaseTurnOnNetworkConnectionToEndUpTheProcess";
        public const string ReserveMode = "ReserveMode";
        public const string ResetLoginEmpty = "ResetLoginEmpty";
        public const string ResetPassword = "ResetPassword";
        public const string ResetPasswordCannotBeEmpty = "ResetPasswordCannotBeEmpty";
        public const string ResetPasswordChanged = "ResetPasswordChanged";
        public const string ResetPasswordDescr = "ResetPasswordDescr";
        /// <summary>
        /// ResetPasswordDescr and ResetPasswordDescription are two keys, not an abbreviation and
        /// its full form.
        /// </summary>
        public const string ResetPasswordDescription = "ResetPasswordDescription";
        public const string ResetPasswordEmailSent = "ResetPasswordEmailSent";
        public const string ResetPasswordRequestConfirm = "ResetPasswordRequestConfirm";
        public const string RestartPasswordNotThisSame = "RestartPasswordNotThisSame";
        public const string RestoreInternetConnection = "RestoreInternetConnection";
        public const string Retry = "Retry";
        /// <summary>
        /// ReturnToIoTCancel is repeated in DetectionIoT.
        /// </summary>
        public const string ReturnToIoTCancel = "ReturnToIoTCancel";
        public const string Right = "Right";
        public const string RightCylinderIsEmpty = "RightCylinderIsEmpty";
        public const string RightCylinderIsReplaced = "RightCylinderIsReplaced";
        public const string Route = "Route";
        public const string RouteLocationListMarkerCustomTooltipFormat = "RouteLocationListMarkerCustomTooltipFormat";

        public const string Save = "Save";

        public const string ScanAgain = "ScanAgain";
        public const string ScanBarcode = "ScanBarcode";
        public const string ScanBarcodeDescr = "ScanBarcodeDescr";
        public const string ScanBarcodeDevice = "ScanBarcodeDevice";
        public const string ScanBarcodeLocation = "ScanBarcodeLocation";
        public const string Scanner = "Scanner";
        public const string Search = "Search";
        public const string SeeAcoStatus = "SeeAcoStatus";
        public const string SelectColor = "SelectColor";
        public const string SelectedWrongDevice = "SelectedWrongDevice";
        public const string SelectLORROTECServer = "SelectLORROTECServer";
        public const string SelectItemFromList = "SelectItemFromList";
        public const string SelectLocationOnMap = "SelectLocationOnMap";
        public const string SelectMeterImpulse = "SelectMeterImpulse";
        public const string SelectMeterIndex = "SelectMeterIndex";
        public const string SelectMeterSeries = "SelectMeterSeries";
        public const string SelectSetFromList = "SelectSetFromList";
        public const string SerialCantBeNull = "SerialCantBeNull";
        public const string SerialNbr = "SerialNbr";
        public const string SerialNumber = "SerialNumber";
        public const string Service = "Service";
        public const string ServiceMode = "ServiceMode";
        public const string SessionExpired = "SessionExpired";
        public const string SetAutomatically = "SetAutomatically";
        /// <summary>
        /// The platform words in these two keys keep their own casing, Android and IoS, inside the
        /// value. A literal written with different letter case would reach neither key.
        /// </summary>
        public const string SetAutomaticallyTimeAndroid = "SetAutomaticallyTimeAndroid";
        public const string SetAutomaticallyTimeIoS = "SetAutomaticallyTimeIoS";
        public const string SetCounterDecimel = "SetCounterDecimel";
        public const string SetLocation = "SetLocation";
        public const string SetLocationManualy = "SetLocationManualy";
        public const string Settings = "Settings";
        public const string Skip = "Skip";
        public const string SkipTheStep = "SkipTheStep";
        public const string SortBy = "SortBy";
        public const string Status = "Status";
        public const string StatusOfBank = "StatusOfBank";
        /// <summary>
        /// Step_1_2 and Step_2_2 follow a different pattern from Step00 to Step11. For example,
        /// Step_1_2 and Step01 are unrelated strings.
        /// </summary>
        public const string Step_1_2 = "Step_1_2";
        public const string Step_2_2 = "Step_2_2";
        public const string Step_InputReadouts = "Step_InputReadouts";
        public const string Step_Map = "Step_Map";
        public const string Step_Note = "Step_Note";
        public const string Step_SendingData = "Step_SendingData";
        public const string Step_Settings = "Step_Settings";
        public const string Step_TaskList = "Step_TaskList";
        public const string Step_UploadingList = "Step_UploadingList";
        /// <summary>
        /// Step00 through Step11 are twelve separate keys with two-digit numbering. A new step key
        /// added here needs a matching entry wherever the keys are looked up.
        /// </summary>
        public const string Step00 = "Step00";
        public const string Step01 = "Step01";
        public const string Step02 = "Step02";
        public const string Step03 = "Step03";
        public const string Step04 = "Step04";
        public const string Step05 = "Step05";
        public const string Step06 = "Step06";
        public const string Step07 = "Step07";
        public const string Step08 = "Step08";
        public const string Step09 = "Step09";
        public const string Step10 = "Step10";
        public const string Step11 = "Step11";
        public const string String1 = "String1";
        /// <summary>
        /// Success, Summary and SummaryIoTInstallation are all repeated in SummaryInstallation.
        /// </summary>
        public const string Success = "Success";
        public const string Summary = "Summary";
        public const string SummaryIoTInstallation = "SummaryIoTInstallation";
        public const string SurroundPhoto = "SurroundPhoto";
        public const string SupplierTankSN = "SupplierTankSN";
        public const string SwipeMagnet = "SwipeMagnet";
        public const string SwitchCustomer = "SwitchCustomer";
        public const string Synchronization = "Synchronization";
        public const string SyncMeter = "SyncMeter";

        public const string TakeAlevelPhoto = "TakeAlevelPhoto";
        public const string TakeConnectionPhoto = "TakeConnectionPhoto";
        public const string TakeDevicePhoto = "TakeDevicePhoto";
        public const string TakeLocationNumberPhoto = "TakeLocationNumberPhoto";
        public const string TakePhoto = "TakePhoto";
        public const string TakeTankPhoto = "TakeTankPhoto";
        public const string TakeWatermeterPhoto = "TakeWatermeterPhoto";
        public const string Tank = "Tank";
        public const string TankCapacityShort = "TankCapacityShort";
        public const string TankPhoto = "TankPhoto";
        public const string TapContinueToSelectLocation = "TapContinueToSelectLocation";
        public const string TapToSeeUploadingList = "TapToSeeUploadingList";
        public const string TapToSelectLocation = "TapToSelectLocation";
        public const string Task = "Task";
        /// <summary>
        /// TASK_ACO_TEST_SKIPPED and TASK_IOT_TEST_SKIPPED are upper-case with underscores, and the
        /// values match those names exactly. A PascalCase variant such as "TaskAcoTestSkipped"
        /// would be a different key.
        /// </summary>
        public const string TASK_ACO_TEST_SKIPPED = "TASK_ACO_TEST_SKIPPED";
        public const string TASK_IOT_TEST_SKIPPED = "TASK_IOT_TEST_SKIPPED";
        public const string TaskData = "TaskData";
        public const string TaskList = "TaskList";
        /// <summary>
        /// TaskTimeExpired and the TaskTimeout key near the top are separate keys with separate
        /// entries.
        /// </summary>
        public const string TaskTimeExpired = "TaskTimeExpired";
        public const string Tasks = "Tasks";
        public const string ToBeReplaced = "ToBeReplaced";
        public const string ToDo = "ToDo";
        public const string TownCity = "TownCity";
        public const string TriggerTransmission = "TriggerTransmission";
        public const string TriggerTransmission_Description_Step_1 = "TriggerTransmission_Description_Step_1";
        public const string TriggerTransmission_Description_Step_2 = "TriggerTransmission_Description_Step_2";
        public const string TriggerTransmission_Header = "TriggerTransmission_Header";
        /// <summary>
        /// TryAgain, TryAgainCanTakeSeverealSeconds and Bluetooth_TryAgain are three separate keys.
        /// Each must be spelled exactly as declared.
        /// </summary>
        public const string TryAgain = "TryAgain";
        public const string TryAgainCanTakeSeverealSeconds = "TryAgainCanTakeSeverealSeconds";
        public const string TypeClientEmail = "TypeClientEmail";
        public const string TypeClientEmailToSendMessage = "TypeClientEmailToSendMessage";
        /// <summary>
        /// These eight values repeat the ones in the nested TypeOf class. Keep both sets identical.
        /// </summary>
        public const string TypeOf_DataArchDW = "TypeOf_DataArchDW";
        public const string TypeOf_Location = "TypeOf_Location";
        public const string TypeOf_LocationEquipment = "TypeOf_LocationEquipment";
        public const string TypeOf_Meter = "TypeOf_Meter";
        public const string TypeOf_Task = "TypeOf_Task";
        public const string TypeOf_TaskAttachment = "TypeOf_TaskAttachment";
        public const string TypeOf_TaskDataLatch = "TypeOf_TaskDataLatch";
        public const string TypeOf_TaskStatusChange = "TypeOf_TaskStatusChange";

        /// <summary>
        /// This key also contains the Bluettoth spelling. It stays distinct from
        /// UnableToConnectWithDevice and from any key spelled with Bluetooth.
        /// </summary>
        public const string UnableToConnectWithBluettothDevice = "UnableToConnectWithBluettothDevice";
        public const string UnableToConnectWithDevice = "UnableToConnectWithDevice";
        public const string UnableToInstallSetOnMeter = "UnableToInstallSetOnMeter";
        public const string UnableToSynchronize = "UnableToSynchronize";
        public const string UnexpectedErrorOccuredDuringDownloadDataBase = "UnexpectedErrorOccuredDuringDownloadDataBase";
        public const string UnexpectedErrorOccuredDuringOcrProcess = "UnexpectedErrorOccuredDuringOcrProcess";
        /// <summary>
        /// Occurred has a double r here, while the two keys above use a single r. Callers must
        /// match the spelling of the specific key they mean.
        /// </summary>
        public const string UnexpectedErrorOccurredDuringConnectingToServer = "UnexpectedErrorOccurredDuringConnectingToServer";
        public const string Unread = "Unread";
        public const string UploadFiles = "UploadFiles";
        public const string UploadingList = "UploadingList";
        public const string UseCamera = "UseCamera";
        public const string Username = "Username";

        public const string ValueIsIncorect = "ValueIsIncorect";
        public const string ValueIsOutOfForecastedRange = "ValueIsOutOfForecastedRange";
        public const string ValueIsRequired = "ValueIsRequired";
        /// <summary>
        /// ValueIsRequired and ValueRequired are two keys, and an entry under one does not serve
        /// the other.
        /// </summary>
        public const string ValueRequired = "ValueRequired";
        public const string Verification = "Verification";
        public const string VerifyInstall = "VerifyInstall";
        public const string Version = "Version";

        public const string Wait = "Wait";
        /// <summary>
        /// WaitForGPS and WaitingForGPS are separate keys. WaitForSignal and WaitingForPacket,
        /// which appear next, are also repeated in DetectionIoT.
        /// </summary>
        public const string WaitForGPS = "WaitForGPS";
        public const string WaitForSignal = "WaitForSignal";
        public const string WaitingForGPS = "WaitingForGPS";
        public const string WaitingForPacket = "WaitingForPacket";
        public const string WakeUpDevice_Description = "WakeUpDevice_Description";
        public const string WakeUpDevice_NavigationBar = "WakeUpDevice_NavigationBar";
        public const string WantContinueInstallation = "WantContinueInstallation";
        public const string WantReplaceAlevel = "WantReplaceAlevel";
        /// <summary>
        /// WarehouseMovement is repeated in QueueDescription.
        /// </summary>
        public const string WarehouseMovement = "WarehouseMovement";
        public const string Warn = "Warn";
        public const string WithOutIdentificationPlate = "WithOutIdentificationPlate";
        public const string WithTankSurroundings = "WithTankSurroundings";
        /// <summary>
        /// Workorder and WorkOrder appear with both casings in this run, for example
        /// WorkorderCreation beside WorkOrderList. Using the fields rather than literals means a
        /// caller who types the wrong casing gets a compile error instead of a silent missed
        /// lookup.
        /// </summary>
        public const string WorkorderCreation = "WorkorderCreation";
        public const string WorkorderDataUpdate = "WorkorderDataUpdate";
        public const string WorkOrderList = "WorkOrderList";
        public const string WorkorderModifying = "WorkorderModifying";
        public const string WorkorderParameters = "WorkorderParameters";
        public const string WorkorderProvidedData = "WorkorderProvidedData";
        public const string WorkOrders = "WorkOrders";
        public const string WorkorderStatusChange = "WorkorderStatusChange";
        public const string WrongCounterValue = "WrongCounterValue";
        public const string WrongImpulseWeight = "WrongImpulseWeight";
        public const string WrongInstalled = "WrongInstalled";
        public const string WrongMVAndPC = "WrongMVAndPC";

        /// <summary>
        /// Yes and No are separate keys. Like every const here, they can be used as case labels,
        /// attribute arguments and default parameter values.
        /// </summary>
        public const string Yes = "Yes";

        /// <summary>
        /// These values keep the "TypeOf_" prefix, and each one equals a top-level constant (for
        /// example TypeOf.Meter and TypeOf_Meter are both "TypeOf_Meter"). If a value changes here,
        /// the matching top-level constant must change with it. Otherwise the two ways of naming
        /// the same key point at different entries.
        /// </summary>
        public class TypeOf
        {
            /// <summary>
            /// TypeOf.Location holds "TypeOf_Location", not "Location". In a switch, case
            /// StringKey.Location: and case TypeOf.Location: are different labels.
            /// </summary>
            public const string Location = "TypeOf_Location";
            public const string Meter = "TypeOf_Meter";
            /// <summary>
            /// TypeOf.Task is "TypeOf_Task", whereas StringKey.Task is "Task". Code inside TypeOf
            /// that writes an unqualified Task gets this nested field, not the outer one.
            /// </summary>
            public const string Task = "TypeOf_Task";
            public const string TaskAttachment = "TypeOf_TaskAttachment";
            public const string TaskDataLatch = "TypeOf_TaskDataLatch";
            public const string TaskStatusChange = "TypeOf_TaskStatusChange";
            /// <summary>
            /// These last two fields are declared in a different order from the top-level TypeOf_
            /// block. The order has no effect on their values.
            /// </summary>
            public const string LocationEquipment = "TypeOf_LocationEquipment";
            public const string DataArchDW = "TypeOf_DataArchDW";
        }

        /// <summary>
        /// Each value here is the same string as the top-level constant with the same name. This
        /// class only gives the keys a narrower scope. Changing a value on one side alone would
        /// make the two ways of naming one entry diverge.
        /// </summary>
        public class QueueDescription
        {
            /// <summary>
            /// Because QueueDescription.ModyficationOfLocation and StringKey.ModyficationOfLocation
            /// compile to the same constant, placing both as case labels in one switch is a
            /// duplicate-label compile error.
            /// </summary>
            public const string ModyficationOfLocation = "ModyficationOfLocation";
            public const string ChangeGPSCoordinatesOfLocation = "ChangeGPSCoordinatesOfLocation";
            public const string WorkorderCreation = "WorkorderCreation";
            public const string WorkorderStatusChange = "WorkorderStatusChange";
            /// <summary>
            /// Inside QueueDescription, an unqualified PhotoOfTankSurroundings refers to this
            /// nested field. Since its text equals the outer one, the result is the same string.
            /// </summary>
            public const string PhotoOfTankSurroundings = "PhotoOfTankSurroundings";
            public const string PhotoOfNameplate = "PhotoOfNameplate";
            public const string PhotoOfOriginalDial = "PhotoOfOriginalDial";
            public const string NewTankAdding = "NewTankAdding";
            public const string EditionAddingTankParameters = "EditionAddingTankParameters";
            public const string AlevelAssemblingOnLocation = "AlevelAssemblingOnLocation";
            public const string WarehouseMovement = "WarehouseMovement";
            public const string DeviceParameters = "DeviceParameters";
            public const string DeviceDisassembly = "DeviceDisassembly";
            /// <summary>
            /// ErrorReport is the last of the fourteen keys in this class, and each of them repeats
            /// a top-level constant.
            /// </summary>
            public const string ErrorReport = "ErrorReport";
        }
        /// <summary>
        /// The values repeat top-level constants of the same name. Any change must be made in both
        /// places.
        /// </summary>
        public class DetectionIoT
        {
            /// <summary>
            /// The fields here keep the top-level spelling and casing exactly, including
            /// EndInstallationWithoutSucces and LeaveALEVELOnLocation, so both routes yield the
            /// same key.
            /// </summary>
            public const string AlevelConfig = "AlevelConfig";
            public const string DetectedIoT = "DetectedIoT";
            public const string EndInstallationWithoutSucces = "EndInstallationWithoutSucces";
            public const string LeaveALEVELOnLocation = "LeaveALEVELOnLocation";
            public const string NoValidReadouts = "NoValidReadouts";
            public const string ReturnToIoTCancel = "ReturnToIoTCancel";
            public const string WaitForSignal = "WaitForSignal";
            /// <summary>
            /// WaitingForPacket ends this set of eight. WaitForSignal, declared just above it, is a
            /// separate key.
            /// </summary>
            public const string WaitingForPacket = "WaitingForPacket";
        }

        /// <summary>
        /// Almost every value repeats a top-level constant of the same name, and those pairs must
        /// stay equal.
        /// </summary>
        public class SummaryInstallation
        {
            /// <summary>
            /// Each field in this class except InstallationIncomplete equals a top-level key, so
            /// SummaryInstallation.Failed and StringKey.Failed are the same string "Failed".
            /// </summary>
            public const string ConnectionEstablished = "ConnectionEstablished";
            public const string Failed = "Failed";
            public const string InstallationError = "InstallationError";
            public const string InstallationErrorHeader = "InstallationErrorHeader";
            /// <summary>
            /// This is the only key in this class that has no top-level constant, so it can be
            /// reached only as SummaryInstallation.InstallationIncomplete.
            /// </summary>
            public const string InstallationIncomplete = "InstallationIncomplete";
            /// <summary>
            /// InstallationSuccess here and InstallationSuccessHeader below both have top-level
            /// twins, and each pair must keep identical text.
            /// </summary>
            public const string InstallationSuccess = "InstallationSuccess";
            public const string InstallationSuccessHeader = "InstallationSuccessHeader";
            public const string InstallationSuccessWithRemarks = "InstallationSuccessWithRemarks";
            public const string MeterType = "MeterType";
            public const string NoServerCommunication = "NoServerCommunication";
            public const string ProcessCompletedFailed = "ProcessCompletedFailed";
            public const string ProcessCompletedSuccessfully = "ProcessCompletedSuccessfully";
            public const string ProcessCompletedSuccessfullyWithRemarks = "ProcessCompletedSuccessfullyWithRemarks";
            public const string Success = "Success";
            public const string Summary = "Summary";
            /// <summary>
            /// SummaryIoTInstallation is also declared at top level with the same value.
            /// </summary>
            public const string SummaryIoTInstallation = "SummaryIoTInstallation";

        }
    }
    }
}
