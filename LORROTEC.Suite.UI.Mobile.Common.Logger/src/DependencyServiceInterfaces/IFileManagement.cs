/*
 * Returns, as a string, the path of the platform's assets folder.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface IFileManagement
    {
        string GetAssetsPath();
    }
}
