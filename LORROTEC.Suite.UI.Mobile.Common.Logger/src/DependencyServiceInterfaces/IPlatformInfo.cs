/*
 * Reports the application version and whether location permissions have been granted.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface IPlatformInfo
    {
        string GetApplicationVersion();
        bool CheckIfLocationPermissionsGranted();
    }
}
