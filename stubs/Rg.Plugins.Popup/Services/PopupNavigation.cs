// Stand-in for the Rg.Plugins.Popup package (not served here): PopupNavigation, the popup stack behind
// the NavigationExtension methods (009 ProgressPopUp, TakePhotoPage, 013 ChangePasswordPage;
// `using Rg.Plugins.Popup.Services` in 009 SaveOnServer.Dispatch).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    /// <summary>
    /// Shows popups as modal pages on the application's navigation
    /// (Application.Current.MainPage.Navigation) and keeps them in a stack, the last shown on top.
    /// </summary>
    public class PopupNavigation
    {
        private static readonly Lazy<PopupNavigation> instance = new Lazy<PopupNavigation>(() => new PopupNavigation());

        private readonly List<PopupPage> popupStack = new List<PopupPage>();

        public static PopupNavigation Instance => instance.Value;

        public async Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (popupStack)
            {
                if (popupStack.Contains(page))
                    throw new InvalidOperationException("This popup is shown already");
                popupStack.Add(page);
            }
            try
            {
                await AppNavigation().PushModalAsync(page, animate);
            }
            catch
            {
                lock (popupStack) popupStack.Remove(page);
                throw;
            }
        }

        /// <summary>
        /// Closes the popup on top. Throws IndexOutOfRangeException when no popup is shown.
        /// </summary>
        public async Task PopAsync(bool animate = true)
        {
            PopupPage page;
            lock (popupStack)
            {
                if (popupStack.Count == 0)
                    throw new IndexOutOfRangeException("No popup is shown");
                page = popupStack[popupStack.Count - 1];
                popupStack.RemoveAt(popupStack.Count - 1);
            }
            await RemoveModalAsync(page, animate);
        }

        /// <summary>
        /// Closes every popup, the top one first. Throws IndexOutOfRangeException when no popup is shown.
        /// </summary>
        public async Task PopAllAsync(bool animate = true)
        {
            PopupPage[] pages;
            lock (popupStack)
            {
                if (popupStack.Count == 0)
                    throw new IndexOutOfRangeException("No popup is shown");
                pages = popupStack.ToArray();
                popupStack.Clear();
            }
            for (int i = pages.Length - 1; i >= 0; i--)
                await RemoveModalAsync(pages[i], animate);
        }

        private static INavigation AppNavigation()
        {
            INavigation navigation = Application.Current?.MainPage?.Navigation;
            if (navigation == null)
                throw new InvalidOperationException("No application page to show the popup on");
            return navigation;
        }

        /// <summary>
        /// Pops the popup's modal page when it is the top modal page; a popup covered by another modal
        /// page has already left the screen with it and is only dropped from the stack.
        /// </summary>
        private static async Task RemoveModalAsync(PopupPage page, bool animate)
        {
            INavigation navigation = AppNavigation();
            IReadOnlyList<Page> modalStack = navigation.ModalStack;
            if (modalStack.Count > 0 && modalStack[modalStack.Count - 1] == page)
                await navigation.PopModalAsync(animate);
        }
    }
}
