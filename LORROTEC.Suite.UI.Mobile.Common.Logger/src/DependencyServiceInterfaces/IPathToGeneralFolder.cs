/*
 * Returns the path of the general folder as a string.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface IPathToGeneralFolder
    {
        string GetPath();
    }
}
