/*
 * Shows a modal progress popup, using Rg.Plugins.Popup, with a text label and an optional button.
 * ShowPopUp pushes it onto the popup stack, and ClosePopup or CloseAllPopup removes it. IsShowing
 * is updated before each push or pop, so it reflects the requested state even if navigation then
 * fails. Errors while closing are logged here and never reach the caller.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressPopUp : PopupPage
    {
        public bool IsShowing { get; private set; } = false;

        public ProgressPopUp(string label, bool buttonVisibility, string buttonLabel, EventHandler onSkip)
        {
            InitializeComponent();
            indicatorLabel.Text = label;
            bCancel.IsVisible = buttonVisibility;
            // A null or empty buttonLabel keeps the button text defined in XAML.
            if (!String.IsNullOrEmpty(buttonLabel))
                bCancel.Text = buttonLabel;

            // A supplied onSkip replaces the default handler, so clicking the button closes
            // nothing unless onSkip does so.
            if (onSkip == null)
                bCancel.Clicked += BCancel_Clicked;
            else
                bCancel.Clicked += onSkip;
        }

        private void BCancel_Clicked(object sender, EventArgs e)
        {
            ClosePopup(true);
        }

        /// <summary>
        /// This constructor leaves the label and button as defined in XAML and attaches no click
        /// handler.
        /// </summary>
        public ProgressPopUp()
        {
            InitializeComponent();
        }

        public async System.Threading.Tasks.Task<bool> ShowPopUp(bool animate = true)
        {
            IsShowing = true;
            await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Navigation, this, animate);
            // The result is true whenever the push completes; an exception from the push reaches
            // the caller instead.
            return true;
        }

        protected override bool OnBackButtonPressed()
        {
            return false;
        }

        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        /// <summary>
        /// Because this is async void, callers cannot await the pop, so its exceptions are caught
        /// here.
        /// </summary>
        public async void ClosePopup(bool animation = true)
        {
            try
            {
                IsShowing = false;
                await Rg.Plugins.Popup.Extensions.NavigationExtension.PopPopupAsync(Navigation, animation);
            }
            catch (IndexOutOfRangeException ex)
            {
                // This exception is only logged; any other exception is also added to the service
                // queue.
                LORROTECLog.AddToLog(EventID.Core.Exception, ex);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Core.Exception, ex);
                Core.Utils.ServiceQueue.ServiceQueue.Add(ex);
            }
        }

        public async void CloseAllPopup()
        {
            try
            {
                IsShowing = false;
                // This pops every popup on the stack, not only this one.
                await Rg.Plugins.Popup.Extensions.NavigationExtension.PopAllPopupAsync(Navigation);
            }
            catch (IndexOutOfRangeException ex)
            {
                LORROTECLog.AddToLog(EventID.Core.Exception, ex);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Core.Exception, ex);
                Core.Utils.ServiceQueue.ServiceQueue.Add(ex);
            }
        }
    }
}
