/*
 * Shows a choice to replace, add a tank or go back, and turns the operator's pick into a
 * navigation message for the step flow. The constructor resolves the location from the intent's
 * task, falling back to a separate location value, then loads that location's meters, hides the
 * add-tank button without the new-meters permission and sets translated texts. Each button, and
 * the hardware back button, builds a fresh Intent with navigation flags and sends it through
 * SendMessage as GO_TO_START_STEP. The meters loaded in the constructor are read only by the
 * add-tank handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Views;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Resources;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Views
{
    using Utils = LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmReplaceAlevelPage : BasePage, IBasePage
    {
        #region Fields

        /// <summary>
        /// Handed to the next step so it knows which parameter group to edit when a tank is added.
        /// </summary>
        private const string DataTypeGroupNameToEdit = "IMREVAINSTALLATION_METER_PANEL_PARAMS_TO_EDIT";

        /// <summary>
        /// Meters of the resolved location, filtered by dataTypeForMeter; used only to decide which
        /// meters without a current device are passed on when adding a tank.
        /// </summary>
        private List<OpMeter> opMeters;
        private OpLocation opLocation;
        private OpTask task;
        private List<long> dataTypeForMeter;

        #endregion Fields

        #region Constructors

        public ConfirmReplaceAlevelPage() : this(null) { }

        public ConfirmReplaceAlevelPage(Intent intent) : base(intent)
        {
            InitializeComponent();

            MobileLogger.Log(EventID.Forms.Installation.IntentContent, MobileLogger.Params(intent));

            // Set before the texts below are read, because several of them come from
            // LocalResourceManager while the rest use the shared ResourceManager.
            Utils.TranslateExtension.LocalResourceManager = LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Resources.Resources.ResourceManager;

            bBack.Clicked += BBack_Clicked;
            bReplace.Clicked += BReplace_Clicked;
            bAddTank.Clicked += BAddTank_Clicked;

            // The task's own location wins; the intent's Location value is used only when there is
            // no task or the task has no location.
            task = Intent.TryGetValue<OpTask>(FieldName.OpTask);
            if (task != null && task.Location != null)
            {
                opLocation = task.Location;
            }
            if (opLocation == null)
            {
                opLocation = Intent.TryGetValue<OpLocation>(FieldName.Location);
            }
            dataTypeForMeter = Intent.TryGetValue<List<long>>(FieldName.AvailableDataTypesForMeter);
            // Runs after opLocation and dataTypeForMeter are resolved; either can still be null if
            // the intent lacks both sources.
            opMeters = MeterListPage.GetMeter(UserSession.MobileDataProvider, opLocation, dataTypeForMeter);

            // Operators without the new-meters permission get only the replace and back options.
            if (!UserSession.LoggedOperator.HasPermission(OpPermission.Permission.InstallationNewMeters))
            {
                bAddTank.IsVisible = false;
            }

            NavigationBarOptions.Title      = Utils.TranslateExtension.LocalResourceManager.GetString("ALEVELRemove");
            bReplace.Text                   = Utils.TranslateExtension.LocalResourceManager.GetString("WantReplaceAlevel");
            bAddTank.Text                   = Utils.TranslateExtension.ResourceManager.GetString("AddTank");
            lOr.Text                        = Utils.TranslateExtension.ResourceManager.GetString("OR");
            bBack.Text                      = Utils.TranslateExtension.ResourceManager.GetString("Back");
            lDescr.Text                     = Utils.TranslateExtension.LocalResourceManager.GetString("AlevelDetected");
        }

        #endregion Constructors

        #region Public Methods

        public BottomButton[] GetBottomButtonList()
        {
            // The page adds no bottom buttons; its actions are the buttons in its own layout.
            return null;
        }

        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);

            // The cast assumes the intent's background value, when present, is an ImageSource.
            PageBackGround.Source           = (ImageSource)Intent.TryGetValue(FieldName.BACKGROUND_IMAGE);
            bImageRemove.Source             = StyleManager.GetImageSource("alevelRemove.png");

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        public Action<Xamarin.Forms.IMessagingCenter, object[]> OnMessageReceived()
        {
            // Empty handler, so messages delivered to this page are ignored.
            return delegate (Xamarin.Forms.IMessagingCenter sender, object[] args)
            {
            };
        }

        #endregion Public Methods

        #region Click

        private void BAddTank_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            Intent intent = new Intent();
            intent.AddValue(FieldName.MoveAdditionalStep, true);
            intent.DeleteValue(FieldName.NUMBER_METER);
            // A list is passed only when more than one meter has no current device; for example,
            // three meters with two unassigned pass those two, while one or zero unassigned meters
            // removes the key instead.
            if (opMeters != null && opMeters.Count(q => q.CurrentDevice == null) > 1)
            {
                intent.AddValue(FieldName.LIST_OP_METER_WITH_COUNT, opMeters.FindAll(q => q.CurrentDevice == null));
            }
            else
            {
                intent.DeleteValue(FieldName.LIST_OP_METER_WITH_COUNT);
            }
            intent.AddValue(FieldName.DATA_TYPE_GROUP_NAME_TO_EDIT, DataTypeGroupNameToEdit);
            intent.AddValue(FieldName.SERVICE_LABEL_REFERENCE_TYPE, ReferenceType.TAB_TYPE_PARAM_GROUP);
            // Tells the next step which assignment type and group kind to use when looking up the
            // parameters to edit.
            intent.AddValue(FieldName.REFERENCE_TYPES_ID_DICTIONARY, new Dictionary<ReferenceType, long> { { ReferenceType.ASSIGNMENT_TYPE, (long)AssignmentType.METER }, { ReferenceType.GROUP_KIND, (long)GroupKind.PANEL } });
            intent.AddValue(FieldName.AdditionalStepValue, Constants.JalsarelAdditionalStep.AddMeterPage);

            SendMessage(MessageSource.GO_TO_START_STEP, intent);
            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        private void BReplace_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            Intent intent = new Intent();
            // Only MoveNext is set, so the flow moves on to its regular next step rather than an
            // additional one.
            intent.AddValue(FieldName.MoveNext, true);

            SendMessage(MessageSource.GO_TO_START_STEP, intent);
            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        private void BBack_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);

            Intent intent = new Intent();
            intent.AddValue(FieldName.MoveAdditionalStep, true);
            // This flag pair is the same one the hardware back button sends, so both exits behave
            // alike.
            intent.AddValue(FieldName.MoveBack, true);

            SendMessage(MessageSource.GO_TO_START_STEP, intent);

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        protected override bool OnBackButtonPressed()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);

            Intent intent = new Intent();
            intent.AddValue(FieldName.MoveAdditionalStep, true);
            intent.AddValue(FieldName.MoveBack, true);

            SendMessage(MessageSource.GO_TO_START_STEP, intent);

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
            // Returning true consumes the back press so the platform does not pop the page itself;
            // navigation is left to the GO_TO_START_STEP message.
            return true;
        }

        #endregion Click
    }
}
