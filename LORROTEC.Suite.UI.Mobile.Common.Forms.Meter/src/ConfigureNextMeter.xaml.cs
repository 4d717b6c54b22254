/*
 * Shows a yes/no prompt about configuring another meter and reports the answer through the base
 * page's messaging. The constructor logs the incoming intent and hides the navigation arrow.
 * LoadPageResources then wires the buttons and takes the background and icon images from that
 * intent. Yes sends MoveNext and No sends MoveBack, both tagged as ConfigureNextMeterDialog. The
 * back button is swallowed, so the user must choose one of the two.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Meter.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfigureNextMeter : BasePage, IBasePage
    {
        public ConfigureNextMeter() : this(null)
        {
        }

        public ConfigureNextMeter(Intent intent) : base(intent)
        {
            InitializeComponent();
            MobileLogger.Log(EventID.Forms.Meter.ConfigureNextMeter.IntentContent, MobileLogger.Params(Intent));

            NavigationBar.EnableNavigationArrow(false);
        }

        public BottomButton[] GetBottomButtonList()
        {
            // Null, not an empty array, is what this page hands back for its bottom buttons.
            return null;
        }

        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.EnterFunction);

            // Handlers are attached here rather than in the constructor, so the buttons do nothing
            // until this method runs.
            bYes.Clicked += BYes_Clicked;
            bNo.Clicked += BNo_Clicked;

            PageBackground.Source = Intent.TryGetValue<ImageSource>(FieldName.Background, false);
            iImage.Source = Intent.TryGetValue<ImageSource>(FieldName.ConfigureIcon, false);
        }

        public System.Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            // The returned handler accepts every incoming message and ignores it.
            return (sender, args) =>
            {
            };
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so the page stays open.
            return true;
        }

        void BNo_Clicked(object sender, System.EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.EnterFunction);

            // The No answer carries only MoveBack, so a receiver must check for that key rather
            // than expect MoveNext to be false.
            var intent = new Intent();
            intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.ConfigureNextMeterDialog, intent);

            MobileLogger.Log(EventID.Forms.Location.SelectLocation.ExitFunction);
        }

        void BYes_Clicked(object sender, System.EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.EnterFunction);

            var intent = new Intent();
            intent.AddValue(FieldName.MoveNext, true);
            SendMessage(MessageSource.ConfigureNextMeterDialog, intent);

            MobileLogger.Log(EventID.Forms.Location.SelectLocation.ExitFunction);
        }

        void BCancel_Clicked(object sender, System.EventArgs e)
        {
            var intent = new Intent();
            intent.AddValue(FieldName.CanceledByUser, true);
            // Unlike Yes and No, this reports with LocationMotionScreen as its source, flagged
            // CanceledByUser.
            SendMessage(MessageSource.LocationMotionScreen, intent);
        }
    }
}
