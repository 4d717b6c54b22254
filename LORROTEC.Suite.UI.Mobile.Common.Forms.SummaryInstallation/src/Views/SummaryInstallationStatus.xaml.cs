/*
 * Shows an installation status page whose only way out is its OK action. The constructor builds
 * the view model from the page's intent, user session and navigation bar, passes it the OK handler
 * as a callback, and binds it. Pressing OK messages the main app instead of navigating locally.
 */
using System;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.ViewModels;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SummaryInstallationStatus : BasePage, IBasePage
    {
        private SummaryInstallationStatusViewModel ViewModel { get; set; }
        public SummaryInstallationStatus() : this(null)
        {
        }
        public SummaryInstallationStatus(Intent intent) : base(intent)
        {
            InitializeComponent();

            ViewModel = new SummaryInstallationStatusViewModel(Intent, UserSession, BOk_Clicked, NavigationBar, NavigationBarOptions);
            BindingContext = ViewModel;

            MobileLogger.Log(EventID.Forms.Installation.IntentContent, MobileLogger.Params(Intent));
        }
        public BottomButton[] GetBottomButtonList()
        {
            // Returning null means the page has no bottom buttons.
            return null;
        }

        public void LoadPageResources()
        {          
        }

        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            // The returned handler is empty, so any message delivered to this page is ignored.
            return (sender, args) =>
            {
            };
        }
       
        protected override bool OnBackButtonPressed()
        { 
            // Returning true marks the hardware back press as handled, so it cannot close the
            // page.
            return true; 
        }

        private void BOk_Clicked()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            var intent = new Intent();
            // MoveNext tells the main app to go on from the installation status.
            intent.AddValue(FieldName.MoveNext, true);
            // Sent under the installation page source to the "MainApp" receiver.
            SendMessage(MessageSource.InstallationPageCall, intent, "MainApp");

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }
    }
}
