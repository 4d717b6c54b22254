/*
 * Collects string keys as compile-time constants, each value equal to its member name, so callers
 * share one spelling and a mistyped member fails at compile time instead of yielding an unknown
 * key.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Utils.Constants
{
    /// <summary>
    /// Const values are copied into each calling assembly at compile time, so changing a value
    /// requires rebuilding those callers.
    /// </summary>
    public static class LocalStringKey
    {
        public const string AlevelDetected = "AlevelDetected";
        public const string AlevelInstallation = "AlevelInstallation";
        public const string AlevelMountingHint = "AlevelMountingHint";
        /// <summary>
        /// This key and RemoveAlevel differ in casing and wording and have separate values, so use
        /// the one whose value the resource defines.
        /// </summary>
        public const string ALEVELRemove = "ALEVELRemove";
        public const string BarcodeDescr = "BarcodeDescr";
        public const string BarcodeHeader = "BarcodeHeader";
        public const string EditOptions = "EditOptions";
        public const string EditTank = "EditTank";
        public const string IdentificationPlate = "IdentificationPlate";
        public const string Info = "Info";
        public const string NotHaveDefineMagazine = "NotHaveDefineMagazine";
        public const string RemoveAlevel = "RemoveAlevel";
        public const string RemoveAlevelTank = "RemoveAlevelTank";
        public const string RemoveMagnet = "RemoveMagnet";
        public const string SwipeMagnet = "SwipeMagnet";
        public const string TakeAlevelPhoto = "TakeAlevelPhoto";
        public const string TakeTankPhoto = "TakeTankPhoto";
        public const string TriggerTransmission = "TriggerTransmission";
        public const string UseCamera = "UseCamera";
        public const string WantContinueInstallation = "WantContinueInstallation";
        public const string WantReplaceAlevel = "WantReplaceAlevel";
        public const string Warn = "Warn";
        public const string WithOutIdentificationPlate = "WithOutIdentificationPlate";
        public const string WithTankSurroundings = "WithTankSurroundings";
        public const string KeepMagnet = "KeepMagnet";


        /// <summary>
        /// These three keys share the OriginalDial prefix, then an underscore and the part each one
        /// labels.
        /// </summary>
        public const string OriginalDial_NavigationBar = "OriginalDial_NavigationBar";
        public const string OriginalDial_Header = "OriginalDial_Header";
        public const string OriginalDial_Placeholder = "OriginalDial_Placeholder";
    }
}
