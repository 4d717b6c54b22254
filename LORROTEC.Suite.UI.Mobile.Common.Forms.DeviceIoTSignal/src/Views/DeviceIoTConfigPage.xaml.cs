/*
 * Shows a page with three translated text lines and Back and Next buttons, and reports the user's
 * choice by sending a "DetectionIoT" message through the Xamarin.Forms MessagingCenter. The
 * constructor builds the view, marks the page running and points the shared local resource manager
 * at this module's resources before filling the labels. Back, from the hardware button or bBack,
 * sends an empty Intent. Next asks a Yes/No question and sends an Intent with
 * OwnedByCurrentInstance, plus LatchStair on Yes. Each message is an object array whose first
 * element is MessageSource.DetectionIoT.
 */
#region using

using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

#endregion

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceIoTConfigPage : BasePage, IBasePage
    {

        #region IBasePage Members

        #region BottomButton
        /// <summary>
        /// Returns null rather than an array, so this page supplies no bottom buttons of its own.
        /// </summary>
        public BottomButton[] GetBottomButtonList()
        {
            return null;
        }
        #endregion

        #region LoadPageResources
        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction, null);

            // The background image comes from the Intent the page was opened with, under the
            // PageBackground key.
            PageBackGround.Source = (ImageSource)Intent.TryGetValue(FieldName.PageBackground);
            NavigationBar.Title = TranslateExtension.LocalResourceManager.GetString("AlevelConfig");
            iImage.Source = StyleManager.GetImageSource("alevelClick.png", ResourceType.Local, false);

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction, null);
        }
        #endregion

        #endregion

        public DeviceIoTConfigPage()
            : this(null)
        {

        }

        public DeviceIoTConfigPage(Intent intent)
            : base(intent)
        {
            this.InitializeComponent();

            // IsRunning is static and nullable: it is null until a page is first constructed, true
            // from construction and false once the page disappears.
            IsRunning = true;

            this.Log(EventID.Forms.Installation.IntentContent, Intent);

            // This must run before the GetString calls below and in LoadPageResources. The
            // resource manager is static, so any page built later that sets it replaces it for all
            // users.
            TranslateExtension.LocalResourceManager = global::LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Resources.Resources.ResourceManager;

            bNext.Clicked += BNext_Clicked;
            bBack.Clicked += BBack_Clicked;

            lFirstLine.Text = TranslateExtension.LocalResourceManager.GetString("NoValidReadouts");
            lSecondLine.Text = TranslateExtension.LocalResourceManager.GetString("ReturnToIoTCancel");
            lThirdLine.Text = TranslateExtension.LocalResourceManager.GetString("EndInstallationWithoutSucces");
        }

        #region Public
        public static bool? IsRunning { get; private set; }

        #region OnMessageReceived
        /// <summary>
        /// Hands back a handler that does nothing, so messages routed to this page are ignored.
        /// </summary>
        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, args) => { };
        }
        #endregion


        #endregion

        protected override void OnDisappearing()
        {
            IsRunning = false;
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so the page is not popped
            // by default. Navigation is left to whatever handles the message that GoBack sends.
            GoBack();
            return true;
        }

        #region Events

        private void BBack_Clicked(object sender, EventArgs e)
        {
            GoBack();
        }

        #region GoBack
        /// <summary>
        /// Static, so it can be called without a page instance. The message has the same shape
        /// SendMessageToIoT builds, with an empty Intent as the only payload: [DetectionIoT,
        /// intent].
        /// </summary>
        public static void GoBack()
        {
            MobileLogger.Log(EventID.Core.EnterFunction, null);

            var intent = new Intent();
            var messageContent = new List<object>();
            messageContent.Add(MessageSource.DetectionIoT);
            messageContent.Add(intent);
            MessagingCenter.Send<IMessagingCenter, object[]>(MessagingCenter.Instance, "DetectionIoT", messageContent.ToArray());
        }
        #endregion

        private async void BNext_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The handler is detached while the alert is awaited, so repeated taps cannot open
                // a second alert or send a second message. The finally block attaches it again,
                // even after an exception.
                bNext.Clicked -= BNext_Clicked;

                this.Log(EventID.Forms.Installation.Info, "select End installation without success");
                // Validation pop up
                if (await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                    TranslateExtension.LocalResourceManager.GetString("LeaveALEVELOnLocation"),
                    TranslateExtension.ResourceManager.GetString("Yes"),
                    TranslateExtension.ResourceManager.GetString("No")))
                {
                    this.Log(EventID.Forms.Installation.Info, "select to leave ALEVEL in location");
                    // Leave is on location button pressed

                    var joinCase = new Intent();
                    joinCase.AddValue(FieldName.LatchStair, true);
                    joinCase.AddValue(FieldName.OwnedByCurrentInstance, true);
                    // Message carries both flags: LatchStair and OwnedByCurrentInstance. The
                    // "No" branch sends only OwnedByCurrentInstance, so receivers should treat a
                    // missing LatchStair as not kept.
                    this.SendMessageToIoT(joinCase);
                }
                else
                {
                    var joinCase = new Intent();
                    joinCase.AddValue(FieldName.OwnedByCurrentInstance, true);
                    this.SendMessageToIoT(joinCase);
                }

            }
            catch (Exception exp)
            {
                // Exceptions are caught here because an async void handler has no caller that
                // could observe them.
                this.LogException(EventID.Forms.Installation.Exception, exp);
            }
            finally
            {
                bNext.Clicked += BNext_Clicked;
            }
        }

        #endregion


        #region Log
        /// <summary>
        /// Writes a log entry of this page with the given values as its format arguments.
        /// </summary>
        private void Log(LogData logData, params object[] args)
        {
            MobileLogger.Log(logData, args);
        }

        /// <summary>
        /// Writes an exception of this page to the log.
        /// </summary>
        private void LogException(LogData logData, Exception exception)
        {
            MobileLogger.Log(logData, exception);
        }
        #endregion

        /// <summary>
        /// Sends the message to IoT.
        /// </summary>
        /// <param name="args">The arguments.</param>
        protected void SendMessageToIoT(params object[] args)
        {
            // The source marker goes first and the arguments follow in order, so a single Intent
            // becomes the two-element array [DetectionIoT, intent].
            var messageContent = new List<object>();
            messageContent.Add(MessageSource.DetectionIoT);
            messageContent.AddRange(args);
            MessagingCenter.Send<IMessagingCenter, object[]>(MessagingCenter.Instance, "DetectionIoT", messageContent.ToArray());
        }

    }
}
