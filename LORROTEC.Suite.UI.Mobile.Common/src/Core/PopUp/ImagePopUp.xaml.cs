using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.PopUp
{
    /// <summary>
    /// Shows one image (e.g. a taken photo) full size above the current page; a tap on the image,
    /// on the background or the back button closes it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImagePopUp : PopupPage
    {
        /// <summary>
        /// True once an image has been set, so the popup has something to show.
        /// </summary>
        public bool ImageExist { get; private set; } = false;

        public ImagePopUp()
        {
            InitializeComponent();

            TapGestureRecognizer closeTap = new TapGestureRecognizer();
            closeTap.Tapped += CloseTap_Tapped;
            iImage.GestureRecognizers.Add(closeTap);
        }

        public void SetImage(ImageSource imageSource)
        {
            iImage.Source = imageSource;
            ImageExist = imageSource != null;
        }

        private void CloseTap_Tapped(object sender, EventArgs e)
        {
            ClosePopup();
        }

        /// <summary>
        /// The back button closes the popup instead of leaving the page below it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ClosePopup();
            return true;
        }

        /// <summary>
        /// Every failure is caught and logged here; callers cannot await the close.
        /// </summary>
        private async void ClosePopup()
        {
            try
            {
                await Rg.Plugins.Popup.Extensions.NavigationExtension.PopPopupAsync(Navigation, true);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Core.Exception, ex);
            }
        }
    }
}
