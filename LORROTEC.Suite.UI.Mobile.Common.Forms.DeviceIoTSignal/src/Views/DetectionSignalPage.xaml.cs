/*
 * Drives a step page that lists signal strength rows per protocol and decides how the installation
 * continues. The constructor builds the XAML and replaces any earlier "DetectionIoT" subscription
 * on the shared messaging center. LoadPageResources then binds the list, reads the business
 * objects from the Intent, hides both error icons and starts a geolocation request. The Next
 * button checks the error icons, then the collected rows and then the GPS state before calling
 * GoNext. Back requests go to "MainApp" as a MoveBack step change. Geolocator_PositionOccured
 * stores the coordinates and, if the GPS wait popup is open, closes it and continues.
 */
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Resources; //Resource
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.PopUp; //ProgressPopUp
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Geolocator.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Constants;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetectionSignal : BasePage, IBasePage
    {
        /// <summary>
        /// Filled from the incoming Intent in LoadPageResources; they stay null until that runs.
        /// </summary>
        public OpDevice opDevice = null;
        public OpMeter opMeter = null;
        public OpTask opTask = null;
        public OpLocation opLocation = null;

        /// <summary>
        /// Set in LoadPageResources to five minutes before loading, so loading at 10:05 stores
        /// 10:00.
        /// </summary>
        private DateTime _minTime;

        private CancellationToken geolocatorToken;

        private ManualResetEvent geolocatorEvent;
        /// <summary>
        /// Created in LoadPageResources; BNext_Clicked polls its PositionOccuredEvent without
        /// blocking to learn whether a position has arrived.
        /// </summary>
        private Geolocator geolocator;

        /// <summary>
        /// Shown only from BNext_Clicked when the user chooses to wait for GPS;
        /// Geolocator_PositionOccured closes it and continues the flow.
        /// </summary>
        private ProgressPopUp progress;

        /// <summary>
        /// Written only by Geolocator_PositionOccured, so they stay null while no position has been
        /// received.
        /// </summary>
        private double? Latitude;
        private double? Longitude;
        /// <summary>
        /// Read from the Intent as a nullable int, so an absent dial value can be represented.
        /// </summary>
        private int? OldDialValue;

        // In charge of handle and display the strength of measures.
        private Dictionary<Protocol, SignalStrengthRow> _measures;

        // List of strength of measures that will be displayed (only one strength per protocol)
        private ObservableCollection<SignalStrengthRow> _measureToDispley;

        /// <summary>
        /// Set to true by both back paths and reset to false in LoadPageResources.
        /// </summary>
        private bool _stopScanning;

        private ManualResetEvent resetEvent;

        private long[] dataTypesToGet = new long[]
        {
                104697L,
                104733L,
                104851L,
                104775L,
                104848L,
                104458L,
                104162L,
                100102L,
                104849L,
                100111L
        };

        /// <summary>
        /// Chains to the main constructor with a null intent.
        /// </summary>
        public DetectionSignal() : this(null) { }

        public DetectionSignal(Intent intent)
            : base(intent)
        {
            // Set before InitializeComponent so that translations resolved while the XAML is built
            // use this module's resources.
            TranslateExtension.LocalResourceManager = LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Resources.Resources.ResourceManager;
            InitializeComponent();

            MobileLogger.Log(EventID.Forms.Installation.IntentContent, MobileLogger.Params(Intent));

            // The subscriber is the shared MessagingCenter instance, so unsubscribing first drops
            // a handler left by an earlier instance of this page and keeps one live subscription.
            MessagingCenter.Unsubscribe<IMessagingCenter, object[]>(MessagingCenter.Instance, "DetectionIoT");

            // The handler comes from OnMessageReceivedIoT, not from OnMessageReceived.
            MessagingCenter.Subscribe<IMessagingCenter, object[]>(MessagingCenter.Instance, "DetectionIoT", OnMessageReceivedIoT());
        }

        protected override void OnAppearing()
        {
            // Later appearances, such as returning from the config page, re-apply the style
            // assembly and resources; the page built in the constructor and loaded on its first
            // appearance (BasePage sets IsLoaded then) is kept as it is.
            if (IsLoaded)
            {
                // These are shared static settings, so another page may have replaced them while
                // this one was hidden.
                StyleManager.CurrentDllAssembly = Assembly.GetExecutingAssembly();
                TranslateExtension.LocalResourceManager = LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Resources.Resources.ResourceManager;
            }

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Configure the pull-to-refresh feature for the list.
        /// </summary>
        protected override void OnRefresh()
        {
            // Removing before adding keeps exactly one handler even if OnRefresh runs more than
            // once; removing a handler that is not attached has no effect.
            ItemsListView.Refreshing -= ItemsListView_Refreshing;

            ItemsListView.Refreshing += ItemsListView_Refreshing;

            base.OnRefresh();
        }

        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction, null);
            PageBackGround.Source = (ImageSource)Intent.TryGetValue(FieldName.HeaderSource);

            // The dictionary keeps one row per protocol, and the list view is bound to the
            // observable collection of displayed rows.
            _measures = new Dictionary<Protocol, SignalStrengthRow>();
            _measureToDispley = new ObservableCollection<SignalStrengthRow>();
            ItemsListView.ItemsSource = _measureToDispley;

            opDevice = (OpDevice)Intent.TryGetValue(FieldName.OpDevice);
            opMeter = (OpMeter)Intent.TryGetValue(FieldName.OpMeter);
            opTask = (OpTask)Intent.TryGetValue(FieldName.OpTask);
            opLocation = (OpLocation)Intent.TryGetValue(FieldName.Location);
            OldDialValue = Intent.TryGetValue<int?>(FieldName.SelectedDial);

            // This runs after the collections and Intent objects are set; pull-to-refresh runs it
            // again.
            this._minTime = DateTime.Now.AddMinutes(-5);

            bNext.Clicked += BNext_Clicked;
            bBack.Clicked += BBack_Clicked;

            this.AddExpectedIoT();
            this._stopScanning = false;

            geolocatorEvent = new ManualResetEvent(false);
            geolocator = new Geolocator();
            geolocator.PositionOccured += Geolocator_PositionOccured;
            // The request is not awaited; its result arrives through PositionOccured on
            // Geolocator_PositionOccured.
            geolocator.GetPositionAsync();

            // The popup is built here but only shown later; its skip button calls
            // BSkipGeolocatro_Clicked.
            progress = new ProgressPopUp(TranslateExtension.ResourceManager.GetString("WaitingForGPS"), true, TranslateExtension.ResourceManager.GetString("Skip"), BSkipGeolocatro_Clicked);

            this.bError.Source = StyleManager.GetImageSource("floatingButtonError.png", ResourceType.Image, false);
            TapGestureRecognizer iconTap = new TapGestureRecognizer();
            iconTap.Tapped += TapGestureRecognizer_Tapped;
            this.bError.GestureRecognizers.Add(iconTap);
            // Both icons start hidden, and their visibility selects the first branches of
            // BNext_Clicked.
            this.bError.IsVisible = false;

            this.bDialError.Source = StyleManager.GetImageSource("floatingButtonDialError.png", ResourceType.Image, false);
            TapGestureRecognizer dialIconTap = new TapGestureRecognizer();
            dialIconTap.Tapped += dialTapGestureRecognizer_Tapped;
            this.bDialError.GestureRecognizers.Add(dialIconTap);
            this.bDialError.IsVisible = false;

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction, null);
        }

        public BottomButton[] GetBottomButtonList()
        {
            return null;
        }

        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return new Action<IMessagingCenter, object[]>((sender, args) => 
            {

            });
        }

        /// <summary>
        /// The guard covers a click that comes before LoadPageResources has created the geolocator.
        /// </summary>
        private void BSkipGeolocatro_Clicked(object sender, EventArgs e)
        {
            if (geolocator == null)
                return;

            geolocator.Cancel();
        }

        /// <summary>
        /// Checks run in this order: the configuration error icon, then the dial error icon, then
        /// the collected measures with the GPS wait, and last the no-signal dialogs.
        /// </summary>
        private async void BNext_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction, null);

            #region Handle Wavenis back verification
            // The config page opens only when it is not already running; if it is running, the
            // checks below still apply.
            if (this.bError.IsVisible)
            {
                if (!DeviceIoTConfigPage.IsRunning.HasValue || !DeviceIoTConfigPage.IsRunning.Value)
                {
                    DeviceIoTConfigPage page = new DeviceIoTConfigPage(Intent);
                    await Navigation.PushAsync(page, true);

                    return;
                }
            }
            #endregion

            // This branch always returns; cancelling the first dialog leaves the user on this
            // page.
            if (this.bDialError.IsVisible)
            {
                //On affiche une alerteconfirm pour demander si on confirme la sortie sans succés,
                if (await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.LocalResourceManager.GetString("WaitForSignal"), TranslateExtension.ResourceManager.GetString("OK"), TranslateExtension.ResourceManager.GetString("Cancel")))
                {
                    MobileLogger.Log(EventID.Forms.Installation.Info, MobileLogger.Params("select End installation without success"));

                    //Si oui, on propose de laisser ou de désactiver l'ALEVEL
                    if (await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.LocalResourceManager.GetString("LeaveALEVELOnLocation"), TranslateExtension.ResourceManager.GetString("Yes"), TranslateExtension.ResourceManager.GetString("No")))
                    {
                        MobileLogger.Log(EventID.Forms.Installation.Info, MobileLogger.Params("select to leave ALEVEL in location"));

                        Intent intentOut = new Intent();

                        // Choosing Yes adds VolumeSent next to DialErrorIgnored, and choosing No
                        // sends DialErrorIgnored alone.
                        intentOut.AddValue(FieldName.VolumeSent, true);
                        intentOut.AddValue(FieldName.DialErrorIgnored, true);

                        GoNext(intentOut);
                    }
                    else
                    {
                        Intent intentOut = new Intent();

                        intentOut.AddValue(FieldName.DialErrorIgnored, true);

                        GoNext(intentOut);
                    }
                }

                return;
            }
            // The gas level and Time checks may pass on different rows. For example, row A with
            // gas 40 and no Time plus row B with Time and no gas level still goes on.
            if (_measures != null && _measures.Count > 0 && _measures.Count(q => q.Value.GasLevelPercentageValue.HasValue) > 0 && _measures.Select(q => q.Value).ToList().Exists(q => q.Time != null)) //S'il y a des mesures
            {
                #region Handle geolocator
                // The GPS wait applies only when the location has a DataList and both coordinates
                // are exactly 0.
                if (opLocation != null && opLocation.DataList != null
                    && opLocation.Latitude == 0 && opLocation.Longitude == 0)
                {
                    // WaitOne(0) returns immediately, so it tests whether the position event has
                    // already been set.
                    if (!geolocator.PositionOccuredEvent.WaitOne(0))
                    {
                        if (await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("WaitForGPS"), TranslateExtension.ResourceManager.GetString("Wait"), TranslateExtension.ResourceManager.GetString("Cancel")))
                        {
                            // The check is repeated because a position may arrive while the alert
                            // is open.
                            if (geolocator.PositionOccuredEvent.WaitOne(0))
                            {
                                GoNext();
                            }
                            else
                            {
                                // GoNext is then called from Geolocator_PositionOccured when a
                                // position, or a null one, arrives.
                                await progress.ShowPopUp(true);
                            }
                        }
                        else
                        {
                            GoNext();
                        }

                        return;
                    }
                }
                #endregion

                GoNext();
            }
            else
            {
                // No row has both a gas level and a Time, so the signal count is logged as 0.
                MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.IoTSignalCount, new object[] { "0" });

                if (await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.LocalResourceManager.GetString("WaitForSignal"), TranslateExtension.ResourceManager.GetString("OK"), TranslateExtension.ResourceManager.GetString("Cancel")))
                {
                    MobileLogger.Log(EventID.Forms.Installation.Info, MobileLogger.Params("select End installation without success"));

                    //Si oui, on propose de laisser ou de désactiver l'ALEVEL
                    if (await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.LocalResourceManager.GetString("LeaveALEVELOnLocation"), TranslateExtension.ResourceManager.GetString("Yes"), TranslateExtension.ResourceManager.GetString("No")))
                    {
                        MobileLogger.Log(EventID.Forms.Installation.Info, MobileLogger.Params("select to leave ALEVEL in location"));

                        Intent intentOut = new Intent();

                        intentOut.AddValue(FieldName.VolumeSent, true);
                        // This is true when rows exist even without readings; two rows that lack
                        // Time give true here.
                        intentOut.AddValue(FieldName.DeviceCommunicates, _measures != null && _measures.Count > 0);

                        GoNext(intentOut);
                    }
                    else
                    {
                        Intent intentOut = new Intent();

                        intentOut.AddValue(FieldName.DeviceCommunicates, _measures != null && _measures.Count > 0);

                        GoNext(intentOut);
                    }
                }
            }

            // The returns after the config page, the dial dialogs and the GPS wait skip this exit
            // log.
            MobileLogger.Log(EventID.Core.ExitFunction, null);
        }

        /// <summary>
        /// Uses the same not-running check as the first branch of BNext_Clicked before opening the
        /// config page.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (!DeviceIoTConfigPage.IsRunning.HasValue || !DeviceIoTConfigPage.IsRunning.Value)
            {
                DeviceIoTConfigPage page = new DeviceIoTConfigPage(Intent);
                await Navigation.PushAsync(page, true);
            }
        }

        private async void dialTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction, null);
            Intent intent = new Intent();
            intent.AddValue(FieldName.MoveAdditionalStep, true);
            // Asks the main app to switch to the check-installed-dial step instead of navigating
            // from this page.
            intent.AddValue(FieldName.AdditionalStepValue, Constants.JalsarelAdditionalStep.CheckInstalledDial);

            this.SendMessage(MessageSource.StepChanged, intent, "MainApp");
            MobileLogger.Log(EventID.Forms.Installation.ExitFunction, null);

        }

        private void BBack_Clicked(object sender, EventArgs e)
        {
            // The flag is set before the step change is sent, matching OnBackButtonPressed.
            _stopScanning = true;

            MobileLogger.Log(EventID.Forms.Installation.EnterFunction, null);

            // generate a message to the system to go back one step.
            Intent intent = new Intent();
            intent.AddValue(FieldName.MoveBack, true);

            this.SendMessage(MessageSource.StepChanged, intent, "MainApp");

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction, null);
        }

        protected override bool OnBackButtonPressed()
        {
            _stopScanning = true;

            MobileLogger.Log(EventID.Forms.Installation.EnterFunction, null);

            Intent intentout = new Intent();

            intentout.AddValue(FieldName.MoveBack, true);

            base.SendMessage(MessageSource.StepChanged, intentout, "MainApp");

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction, null);

            // Returning true stops the platform's default back navigation, so going back happens
            // only through the MoveBack message.
            return true;
        }

        private void ItemsListView_Refreshing(object sender, EventArgs e)
        {
            // Adds the expected rows again and then ends the spinner at once.
            this.AddExpectedIoT();


            ItemsListView.IsRefreshing = false;

        }

        private void Geolocator_PositionOccured(object sender, Position e)
        {
            // With a null position the popup, if shown, is closed and the flow continues without
            // coordinates.
            if (e == null) { if (progress.IsShowing) { progress.ClosePopup(true); GoNext(); } return; }

            // These values are kept in the page's own fields; opLocation is not changed here.
            Latitude = e.Latitude;
            Longitude = e.Longitude;
            if (progress.IsShowing)
            {
                 progress.ClosePopup(true); GoNext();
            }
        }
    }
}
