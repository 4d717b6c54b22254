/*
 * Shows a helper image page whose background, image, description and image layout come from the
 * Intent it was built with, and logs that intent when the page is created. The page never
 * navigates by itself. Its continue button, its back button and the device back button each send a
 * new intent to "MainApp" under the HelperImage message source. Continue sets MoveNext to true,
 * and both back paths set MoveBack to true.
 */
using System;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelperImagePage : BasePage, IBasePage
	{
		/// <summary>
		/// Passes a null intent on to the main constructor.
		/// </summary>
		public HelperImagePage() : this(null)
		{
		}

        public HelperImagePage(Intent intent) : base(intent)
		{
			// Must run before the handlers are attached, because bContinue and bBack are fields
			// created from the XAML here.
			InitializeComponent();

		    MobileLogger.Log(EventID.Forms.Login.IntentContent, MobileLogger.Params(Intent));

            bContinue.Clicked += BContinue_Clicked;
            bBack.Clicked += BBack_Clicked;
			
		}
		
		/// <summary>
		/// Returns null, so the page offers no bottom buttons.
		/// </summary>
		public BottomButton[] GetBottomButtonList()
        {
            return null;            
        }

		public void LoadPageResources()
        {
            PageBackground.Source = Intent.TryGetValue<ImageSource>(FieldName.LoadBackground);

            iImageHelp.Source = Intent.TryGetValue<ImageSource>(FieldName.HelperImage);

            var descr = Intent.TryGetValue<string>(FieldName.DescriptionTxt);
            // Without description text the label is hidden rather than left empty.
            if (!string.IsNullOrEmpty(descr))
            {
                iImageDescr.Text = descr;                
            }
            else
            {
                iImageDescr.IsVisible = false;
            }

            // Each size or layout value below is applied only when the intent carries it, so the
            // XAML settings stay otherwise.
            if (Intent.HasValue(FieldName.HelperImageHeightRequest))
            {
                iImageHelp.HeightRequest = Intent.TryGetValue<int>(FieldName.HelperImageHeightRequest);
            }

            if (Intent.HasValue(FieldName.HelperImageWidthRequest))
            {
                iImageHelp.WidthRequest = Intent.TryGetValue<int>(FieldName.HelperImageWidthRequest);
            }

            if (Intent.HasValue(FieldName.HelperImageVerticalOptions))
            {
                iImageHelp.VerticalOptions = Intent.TryGetValue<LayoutOptions>(FieldName.HelperImageVerticalOptions);
            }
            if (Intent.HasValue(FieldName.HelperImageHorizontalOptions))
            {
                iImageHelp.HorizontalOptions = Intent.TryGetValue<LayoutOptions>(FieldName.HelperImageHorizontalOptions);
            }
            if (Intent.HasValue(FieldName.HelperImageMargin))
            {
                iImageHelp.Margin = Intent.TryGetValue<Thickness>(FieldName.HelperImageMargin);
            }
        }

		/// <summary>
		/// Returns an empty handler, so every received message is ignored.
		/// </summary>
		public System.Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, args) =>
            {
            };
		}

        private void BContinue_Clicked(object sender, System.EventArgs e)
        {
            MobileLogger.Log(EventID.Core.EnterFunction);

            var intent =new Intent();
            // The message holds only this flag. The receiver decides what the next step is.
            intent.AddValue(FieldName.MoveNext, true);

            SendMessage(MessageSource.HelperImage, intent, "MainApp");

            MobileLogger.Log(EventID.Core.ExitFunction);
        }

        private void BBack_Clicked(object sender, System.EventArgs e)
        {
            MobileLogger.Log(EventID.Core.EnterFunction);

            var intent = new Intent();
            // Same message as continue, but flagged MoveBack.
            intent.AddValue(FieldName.MoveBack, true);

            SendMessage(MessageSource.HelperImage, intent, "MainApp");

            MobileLogger.Log(EventID.Core.ExitFunction);
        }

        protected override bool OnBackButtonPressed()
        {
            MobileLogger.Log(EventID.Core.EnterFunction);
            
            var intent = new Intent();
            intent.AddValue(FieldName.MoveBack, true);

            SendMessage(MessageSource.HelperImage, intent, "MainApp");

            MobileLogger.Log(EventID.Core.ExitFunction);

            // Returning true cancels the default back navigation, so the device back button acts
            // like bBack.
            return true;
        }        
    }
}
