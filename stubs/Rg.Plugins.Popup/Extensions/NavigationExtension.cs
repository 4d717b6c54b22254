// Stand-in for the Rg.Plugins.Popup package (not served here): NavigationExtension, called as
// Navigation.PushPopupAsync(page[, animate]) (009 TakePhotoPage, 013 ChangePasswordPage) and as
// NavigationExtension.PushPopupAsync/PopPopupAsync/PopAllPopupAsync (009 ProgressPopUp).
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Extensions
{
    /// <summary>
    /// Popup calls on a page's Navigation. Popups live on the application's popup stack
    /// (PopupNavigation.Instance), whichever page's Navigation they are called on.
    /// </summary>
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return PopupNavigation.Instance.PushAsync(page, animate);
        }

        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
        {
            return PopupNavigation.Instance.PopAsync(animate);
        }

        public static Task PopAllPopupAsync(this INavigation sender, bool animate = true)
        {
            return PopupNavigation.Instance.PopAllAsync(animate);
        }
    }
}
