using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.Common;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Components;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Resources;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.ViewModels;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Enums = LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using Protocol = LORROTEC.Suite.Common.Enums.Protocol;
using LocationState = LORROTEC.Suite.Common.Enums.LocationState;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SummaryIoTInstallation : BasePage, IBasePage
    {
        private OpDevice deviceToInstall;
        private OpMeter tankToInstall;
        private OpLocation locationToInstall;
        private OpTask task;
        private ObservableCollection<SignalStrengthRow> _measureToDispley;
        private Dictionary<Protocol,List<MeasureCollection>> _measures;
        private List<Tuple<string, string, byte[]>> photoToSend;
        private bool TankDataEdited;
        private bool InstallationEndWithSuccess;
        private List<OpMeter> TankDataToSave;
        private Queue<QueueElement> objectToSend;
        private SummaryIoTInstallationViewModel viewModel; 
        public SummaryIoTInstallation() : this(null) { }
        public SummaryIoTInstallation(Intent intent) : base(intent)
        {
            InitializeComponent();
            MobileLogger.Log(EventID.Forms.Installation.IntentContent, MobileLogger.Params(Intent));
            // The local resource manager has to be set before the GetString call below, or the
            // title is looked up in the wrong resources.
            TranslateExtension.LocalResourceManager = Resources.Resources.ResourceManager;
            deviceToInstall = Intent.TryGetValue<OpDevice>(Enums.FieldName.P_CORE_SelectedDevice);
            tankToInstall = Intent.TryGetValue<OpMeter>(Enums.FieldName.TankToUpdateWithMeasure);
            task = Intent.TryGetValue<OpTask>(Enums.FieldName.BackTask);
            // BackTask must be in the intent. A null task throws here, before the page is built.
            locationToInstall = task.Location;
            TankDataEdited = Intent.TryGetValue<bool>(Enums.FieldName.TankDataEdited);
            TankDataToSave =
                Intent.TryGetValue<List<OpMeter>>(Enums.FieldName.TankDataToSave);
            NavigationBar.Title = TranslateExtension.GetString("SummaryIoTInstallation");

            List<InformationModel> info = Intent.TryGetValue<List<InformationModel>>(Enums.FieldName.TaskInformation);
            viewModel = new SummaryIoTInstallationViewModel(info);
            BindingContext = viewModel;
            // The measures are read untyped and cast, so the entry must hold exactly this
            // dictionary type. A missing entry leaves _measures null, and then no signal rows are
            // shown.
            _measures = (Dictionary<Protocol,List<MeasureCollection>>)Intent.TryGetValue(Enums.FieldName.P_CORE_Measures);
            _measureToDispley = new ObservableCollection<SignalStrengthRow>();
            if (_measures != null && _measures.Count > 0)
            {
                _measureToDispley.Clear();
                List<OpDataType> DT_Installation = UserSession.MobileDataProvider.GetDataTypeFilter(IdDataTypes: new long[] { 2005L });
                // There is one row per protocol key. Every row repeats the same tank serial number
                // and capacity. This needs tankToInstall to be non-null whenever measures are
                // present.
                _measureToDispley.AddRange(_measures.Select(q => new SignalStrengthRow(tankToInstall.MeterSerialNbr, tankToInstall.TankCapacity.ToString(), q.Key, q.Value ,DT_Installation)));
                ItemsListView.ItemsSource = _measureToDispley;
            }
            photoToSend = new List<Tuple<string, string, byte[]>>();
            // This replaces the empty list above with the intent value, which may be null.
            photoToSend = Intent.TryGetValue<List<Tuple<string, string, byte[]>>>(Enums.FieldName.P_USE_PhotoListItem);
            bNext.Clicked += BNext_Clicked;
            bBack.Clicked += BBack_Clicked;
        }

        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            PageBackGround.Source = (ImageSource)Intent.TryGetValue(Enums.FieldName.PageBackground);
        }

        public BottomButton[] GetBottomButtonList()
        {
            return null;
        }

        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, args) =>
            {

            };
        }
        /// <summary>
        /// Returning true consumes the hardware back press. The main app is asked to reload and
        /// show the information page instead of popping this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Intent intent = new Intent();
            intent.AddValue(Enums.FieldName.Reload, true);
            SendMessage(Enums.MessageSource.ShowInformationPage, intent, "MainApp");
            return true;
        }

        #region Button Event
        private void BBack_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            Intent intent = new Intent();
            intent.AddValue(Enums.FieldName.Reload, true);
            // Back asks for the previous popup with a reload. It does not run the installation
            // steps and does not pass any outcome.
            SendMessage(Enums.MessageSource.ShowPreviousPopup, intent, "MainApp");
            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        private void BNext_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            Intent intent = new Intent();
            // InstallationProces runs before the intent is filled because it sets
            // InstallationEndWithSuccess and objectToSend. If it runs after the AddValue calls,
            // the main app gets their earlier values instead.
            InstallationProces();
            // ForceData and IsFinalStep tell the main app that this is the closing step. The
            // success flag and the queued objects travel with them.
            intent.AddValue(Enums.FieldName.ForceData, true);
            intent.AddValue(Enums.FieldName.IsFinalStep,true);
            intent.AddValue(Enums.FieldName.PageEndWithSuccess, InstallationEndWithSuccess);
            intent.AddValue(Enums.FieldName.P_CORE_TaskUrl, objectToSend);
            SendMessage(Enums.MessageSource.ShowPreviousPopup, intent, "MainApp");
            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        private bool ChangeStateLocation(ref OpLocation location,bool LeaveALEVELOnLocation)
        {
            // The non-short-circuit | evaluates both flags. The location moves to Completed when
            // the installation succeeded or when LeaveALEVELOnLocation asks for it. A null
            // location is left alone and false is returned.
            if (location != null && (InstallationEndWithSuccess | LeaveALEVELOnLocation))
            {
                MobileLogger.Log(EventID.Forms.Installation.ChangeLocationStateTo, MobileLogger.Params(location.IdLocation,LocationState.Completed));
                location.IdLocationStateType = (long)LocationState.Completed;
                // The Completed state is also recorded as a data entry of type 10008. The location
                // is marked Modified so that both changes go out together.
                location.DataList.Add(new OpData { IdDataType = 10008L, Value = (int)LocationState.Completed, OpState = OpChangeState.Modified });
                location.OpState = OpChangeState.Modified;
                return true;
            }
            return false;
        }
        #endregion


    }
}
