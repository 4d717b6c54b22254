/*
 * Presents edit options for a meter handed over in the page's intent: edit its tank, remove an
 * Alevel, or go back. The constructor reads the OpMeter from the intent, hides buttons by device
 * and permission state, and sets localized texts. The opMeter field it fills is later read by the
 * edit handler. Each action, including the hardware back button, navigates by sending a ChangePage
 * message with a fresh Intent to "MainApp", always flagged with MoveAdditionalStep.
 */
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LORROTEC.Suite.UI.Mobile.Common.Logger;
using MLogger = LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger;
using LORROTEC.Suite.UI.Business.Components.CORE;
using Enums = LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;

namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditOptionsMeterMenuPage : BasePage, IBasePage
    {
        #region Members

        /// <summary>
        /// Set once in the constructor from the incoming intent; BEditTank_Clicked forwards it
        /// unchanged to the edit step.
        /// </summary>
        OpMeter opMeter;

        #endregion

        #region Constructor

        /// <summary>
        /// Chains to the intent constructor with a null intent.
        /// </summary>
        public EditOptionsMeterMenuPage() : this(null) { }

        public EditOptionsMeterMenuPage(Intent intent) : base(intent)
        {
            // Must run first, because it creates the named XAML elements (bEditTank,
            // bRemoveAlevel, bBack) that the following lines use.
            InitializeComponent();

            MLogger.Log(EventID.Forms.Installation.IntentContent, MLogger.Params(Intent));

            // Set before the text lookups at the end of the constructor, which all read from this
            // resource manager.
            TranslateExtension.LocalResourceManager = Jalsarel.Resources.Resources.ResourceManager;
            
            bEditTank.Clicked += BEditTank_Clicked;
            bRemoveAlevel.Clicked += BRemoveAlevel_Clicked;
            bBack.Clicked += BBack_Clicked;

            // The meter under the OpMeter field is kept for the whole life of the page.
            opMeter = Intent.TryGetValue<OpMeter>(Enums.FieldName.OpMeter);

            // With no current device on the meter, the remove option is hidden.
            if (opMeter.CurrentDevice == null)
            {
                bRemoveAlevel.IsVisible = false;
            }
            // The edit-tank option stays visible only when the logged operator holds permission
            // 23.
            if (!UserSession.LoggedOperator.HasPermission(23, null))
            {
                bEditTank.IsVisible = false;
            }
            bRemoveAlevel.Text = TranslateExtension.LocalResourceManager.GetString("RemoveAlevel");
            bEditTank.Text = TranslateExtension.LocalResourceManager.GetString("EditTank");
            NavigationBarOptions.Title = TranslateExtension.LocalResourceManager.GetString("EditOptions");
        }

        #endregion

        #region Implementations LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces.IBasePage

        /// <summary>
        /// Returning null means the page contributes no bottom buttons.
        /// </summary>
        public BottomButton[] GetBottomButtonList()
        {
            return null;
        }

        public void LoadPageResources()
        {
            MLogger.Log(EventID.Forms.Installation.EnterFunction);

            // The background image comes from the intent under the PageBackGorund field name as it
            // stands.
            PageBackGround.Source = Intent.TryGetValue<ImageSource>(Enums.FieldName.PageBackGorund);

            MLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        /// <summary>
        /// The returned handler ignores every message it receives.
        /// </summary>
        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, args) =>
            {

            };
        }

        #endregion

        #region Events

        /// <summary>
        /// The removal step is only requested after two checks pass. These are a fitter depository
        /// found for the operator and a depository location set on the operator. If either fails,
        /// the same alert is shown and the page stays.
        /// </summary>
        private async void BRemoveAlevel_Clicked(object sender, EventArgs e)
        {
            MLogger.Log(EventID.Forms.Installation.EnterFunction);

            var depo = DepositoryComponent.GetFitterDepository(UserSession.MobileDataProvider,UserSession.LoggedOperator);
            if (depo == null)
            {
                // Title and message come from the local resources, but the OK text comes from the
                // shared TranslateExtension.ResourceManager.
                await DisplayAlert(
                    TranslateExtension.LocalResourceManager.GetString("Alert"),
                   TranslateExtension.LocalResourceManager.GetString("NotHaveDefineMagazine"),
                   TranslateExtension.ResourceManager.GetString("OK"));
                return;
            }
            if (!UserSession.LoggedOperator.IdDepositoryLocation.HasValue)
            {
                await DisplayAlert(
                    TranslateExtension.LocalResourceManager.GetString("Alert"),
                    TranslateExtension.LocalResourceManager.GetString("NotHaveDefineMagazine"),
                    TranslateExtension.ResourceManager.GetString("OK"));
                return;
            }

            // Only the step flag and the target step are sent; the meter is not added here.
            Intent intent = new Intent();

            intent.AddValue(Enums.FieldName.MoveAdditionalStep, true);
            intent.AddValue(Enums.FieldName.AdditionalStepValue, Constants.JalsarelAdditionalStep.RemoveAlevelPage);

            SendMessage(Enums.MessageSource.ChangePage, intent, "MainApp");

            MLogger.Log(EventID.Forms.Installation.ExitFunction);
        }
        private void BEditTank_Clicked(object sender, EventArgs e)
        {
            MLogger.Log(EventID.Forms.Installation.EnterFunction);

            Intent intent = new Intent();

            intent.AddValue(Enums.FieldName.MoveAdditionalStep, true);
            // The meter read in the constructor goes to the edit-tank step under the MeterToEdit field
            // name the edit-tank page reads.
            intent.AddValue(Enums.FieldName.MeterToEdit, opMeter);
            intent.AddValue(Enums.FieldName.AdditionalStepValue, Constants.JalsarelAdditionalStep.EditMeterPage);

            SendMessage(Enums.MessageSource.ChangePage, intent, "MainApp");

            MLogger.Log(EventID.Forms.Installation.ExitFunction);
        }
        /// <summary>
        /// Sends the same MoveBack intent as OnBackButtonPressed, so the on-screen and hardware
        /// back act alike.
        /// </summary>
        private void BBack_Clicked(object sender, EventArgs e)
        {
            MLogger.Log(EventID.Forms.Installation.EnterFunction);

            Intent intent = new Intent();

            intent.AddValue(Enums.FieldName.MoveAdditionalStep, true);
            intent.AddValue(Enums.FieldName.MoveBack, true);

            SendMessage(Enums.MessageSource.ChangePage, intent, "MainApp");

            MLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        #endregion

        #region OverrideMethods

        protected override bool OnBackButtonPressed()
        {
            MLogger.Log(EventID.Forms.Installation.EnterFunction);

            Intent intentNewPage = new Intent();

            intentNewPage.AddValue(Enums.FieldName.MoveAdditionalStep, true);
            intentNewPage.AddValue(Enums.FieldName.MoveBack, true);

            SendMessage(Enums.MessageSource.ChangePage, intentNewPage, "MainApp");
            MLogger.Log(EventID.Forms.Installation.ExitFunction);
            // Returning true marks the press as handled, so the platform's own back navigation
            // does not run and MainApp performs the move instead.
            return true;
        }

        #endregion

    }
}
