/*
 * Delegate types for saving an Intent and for moving on to a given BasePage.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public static class Delegates
    {
        public delegate void Save(Intent intent);
        public delegate void GoNextPage(BasePage page);
    }
}
