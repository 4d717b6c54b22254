/*
 * Lets the user either request a password reset by user name or set a new password, depending on
 * whether the opening Intent carries ChangePasswordParams. With that value present, the
 * constructor takes the session GUID from it and shows the password fields. Otherwise it shows
 * only the user-name field. The reset button picks its path from whether GUID is empty. Both paths
 * validate input, check IsOnline, push the shared progress popup, run the data-provider call on a
 * background thread, show the result on the main thread, and close the popup in a finally block.
 */
using LORROTEC.Suite.Services.Common.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.PopUp;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Enums = LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Login.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordPage : BasePage, IBasePage
    {
        bool RestartPass;
        bool passwordEnterd;
        bool repasswordEnterd;
        string GUID;
        ProgressPopUp progress;

        public ChangePasswordPage() : this(null)
        {
        }
        public ChangePasswordPage(Intent intent) :
            base(intent)
        {
            InitializeComponent();
            // An empty or missing value selects the user-name reset mode. Any non-empty value
            // selects the new-password mode.
            string changePasswordParams = Intent.TryGetValue<string>(Enums.FieldName.ChangePasswordParams);

            if (!string.IsNullOrEmpty(changePasswordParams))
            {
                this.lDescr.Text = TranslateExtension.ResourceManager.GetString("ResetPasswordDescription");
                // Every occurrence of the prefix is removed, so "sessionGuid=abc123" gives
                // "abc123". A value of exactly "sessionGuid=" leaves GUID empty, and the button
                // then takes the reset path even though the user-name field is hidden.
                GUID = changePasswordParams.Replace("sessionGuid=", string.Empty);
                RestartPass = true;
                this.bContact.IsVisible = false;
                this.eUserName.IsVisible = false;
            }
            else
            {
                this.lDescr.Text = TranslateExtension.ResourceManager.GetString("ResetPasswordDescr");
                this.ePassword.IsVisible = false;
                this.eRePassword.IsVisible = false;
                this.bContact.IsVisible = false;               
            }
            this.bRessetPassword.Clicked += BRessetPassword_ClickedAsync;
            this.bCancel.Clicked += BCancel_Clicked;

            // One popup instance serves both flows. It is pushed on each attempt and closed again
            // in each flow's finally block.
            this.progress = new ProgressPopUp(TranslateExtension.ResourceManager.GetString("PleaseWait"), false, string.Empty, null);
        }

        /// <summary>
        /// Passes false whatever isVisible is, so this page always asks the base class for a hidden
        /// bottom menu.
        /// </summary>
        protected override void CreateBottomButtonMenu(ref BottomButton[] bottomButtonArray, bool isVisible, out bool useCustomButton)
        {
            base.CreateBottomButtonMenu(ref bottomButtonArray, false, out useCustomButton);
        }
        /// <summary>
        /// Supplies no bottom-button list. Callers receive null, not an empty array.
        /// </summary>
        public LORROTEC.Suite.UI.Mobile.Common.Core.Utils.BottomButton[] GetBottomButtonList()
        {
            return null;
        }


        public void LoadPageResources()
        {
            this.PageBackground.Source = StyleManager.GetImageSource("login.png", Enums.ResourceType.ContentImage, true);
            this.CompanyLogo.Source = StyleManager.GetImageSource("evaLogoLogin.png", Enums.ResourceType.LocalImage, true);
        }

        /// <summary>
        /// The returned handler ignores every message and its arguments.
        /// </summary>
        public Action<global::Xamarin.Forms.IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, args) =>
            {
                
            };
        }

        private async void BRessetPassword_ClickedAsync(object sender, EventArgs e)
        {
            // The mode is chosen from GUID alone; RestartPass is not consulted here.
            if (string.IsNullOrEmpty(GUID))
            {
                // Neither flow is awaited. Each one runs on its own, and its errors are handled
                // inside it.
                ResetPasswordAsync();
            }
            else
            {
                ChangePasswordAsync();
            }           
        }

        private async void BCancel_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private async void ResetPasswordAsync()
        {
            MobileLogger.Log(EventID.Forms.Login.EnterFunction);

            // A null Text stays null and whitespace-only input becomes empty, so the next check
            // catches both.
            var username = this.eUserName.Text?.Trim();

            // The empty-name check comes before the connectivity check, so an offline user with a
            // blank name sees the empty-name alert.
            if (string.IsNullOrEmpty(username))
            {
                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("ResetLoginEmpty"), TranslateExtension.ResourceManager.GetString("OK"));
                return;

            }
            if (!this.IsOnline)
            {
                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
                return;
            }

            try
            {
                MobileLogger.Log(EventID.Forms.Login.ResetPassword, MobileLogger.Params(username));
                await Navigation.PushPopupAsync(progress);
                 // The blocking provider call runs off the UI thread. The target is the hub's
                 // web-service address when a hub server is set, otherwise TargetDBCollector.
                 await System.Threading.Tasks.Task.Run(() =>
                {
                    string productSchema = UserSession.HubLORROTECServer != null ? UserSession.HubLORROTECServer.LORROTECEliseWebServiceAddress : UserSession.TargetDBCollector;
                    UserSession.MobileDataProvider.ResetOperatorPassword(productSchema, username, false);                        
                });
                // Reached only when the background call did not throw, because awaiting Task.Run
                // rethrows its exception into the catch below.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("ResetPasswordEmailSent"), TranslateExtension.ResourceManager.GetString("OK"));
                });

                MobileLogger.Log(EventID.Forms.Login.MainHasBeenSent);

            }
            catch (Exception ex)
            {
                // The raw exception message is shown to the user, then logged.
                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), ex.Message, TranslateExtension.ResourceManager.GetString("OK"));
                MobileLogger.Log(EventID.Forms.Login.Exception, ex);
            }
            finally
            {
                // The validation returns above exit before the try block, so the popup is only
                // closed for attempts that pushed it. The close is posted to the main thread.
                HideActivityIndicator();
                Device.BeginInvokeOnMainThread(() => {
                    this.progress.ClosePopup();
                });
                MobileLogger.Log(EventID.Forms.Login.ExitFunction);
            }
        }

        private async void ChangePasswordAsync()
        {
            MobileLogger.Log(EventID.Forms.Login.EnterFunction);

            var password = this.ePassword.Text;
            var rePassword = this.eRePassword.Text;

            // Emptiness is checked first. For example, "abc" with an empty second entry gives the
            // cannot-be-empty alert, not the mismatch alert.
            if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(rePassword))
            {
                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("ResetPasswordCannotBeEmpty"), TranslateExtension.ResourceManager.GetString("OK"));
                return;

            }
            if (!this.IsOnline)
            {
                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
                return;
            }

            // string.Equals compares ordinally and is case-sensitive, so "Pass1" and "pass1" count
            // as different.
            if (!password.Equals(rePassword))
            {
                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("RestartPasswordNotThisSame"), TranslateExtension.ResourceManager.GetString("OK"));
                return;
            }

            try
            {
                await Navigation.PushPopupAsync(progress);

                await System.Threading.Tasks.Task.Run(() =>
                {
                    string productSchema = UserSession.HubLORROTECServer != null ? UserSession.HubLORROTECServer.LORROTECEliseWebServiceAddress : UserSession.TargetDBCollector;
                    // Only the GUID taken from the Intent and the new password are supplied; the
                    // other two arguments are null.
                    UserSession.MobileDataProvider.ChangeOperatorPassword(productSchema, null, GUID, password, null);                      
                });
                // The page is popped only after the user dismisses the success alert, because
                // PopAsync follows the awaited DisplayAlert.
                Device.BeginInvokeOnMainThread(async () =>
                {                      
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("ResetPasswordChanged"), TranslateExtension.ResourceManager.GetString("OK"));
                    Navigation.PopAsync();
                    
                });

                MobileLogger.Log(EventID.Forms.Login.MainHasBeenSent);                   

            }
            catch (Exception ex)
            {
                // A failure leaves the page open, so the user can correct the entries and retry.
                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), ex.Message, TranslateExtension.ResourceManager.GetString("OK"));
                MobileLogger.Log(EventID.Forms.Login.Exception, ex);
            }
            finally
            {
                HideActivityIndicator();
                Device.BeginInvokeOnMainThread(() => {
                    this.progress.ClosePopup();
                });
                MobileLogger.Log(EventID.Forms.Login.ExitFunction);
            }
        }

    }
}
