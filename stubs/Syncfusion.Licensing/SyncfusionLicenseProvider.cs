// Stand-in for the Syncfusion.Licensing package (not served here): SyncfusionLicenseProvider.RegisterLicense,
// called by 018 App. The stand-in controls are not licensed products, so the key is kept and checks nothing.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        private static string licenseKey;

        /// <summary>
        /// Registers the application's licence key for the controls. Nothing is validated here.
        /// </summary>
        public static void RegisterLicense(string licenseKey)
        {
            SyncfusionLicenseProvider.licenseKey = licenseKey;
        }
    }
}
