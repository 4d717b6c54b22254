/*
 * Returns the URI prefix through which Android serves files packed into the app's assets folder.
 */
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    public class FileManagement : IFileManagement
    {
        public string GetAssetsPath()
        {
            return @"file:///android_asset/";
        }
    }
}
