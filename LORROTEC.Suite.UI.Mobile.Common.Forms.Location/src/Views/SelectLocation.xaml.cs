/*
 * Page for picking a location: it finds the device's GPS coordinates and shows work orders within
 * a chosen radius. The constructor reads the contact link and the meter data-type list from the
 * intent, wires the four buttons, hides Contact, locks Continue, and starts PrepareData on a
 * background thread. Each time the page appears, it takes one of three paths, depending on whether
 * the web view has loaded and whether both coordinates are known.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectLocation : BasePage, IMapPage
    {
        #region Private properties
        /// <summary>
        /// Starts true; OnAppearing does nothing unless this flag and IsLoaded are both true.
        /// </summary>
        private bool _permissionGranted = true;
        private bool FirstRun = false;
        private bool GetWorkOrderListInRadiusInProgress = false;
        private bool LoadPageResourcesCompleted = false;
        private bool LoadWebViewCompleted = false;
        private bool PrepareDataInProgress = false;
        private bool ReinitWebView = false;
        private DateTime? LastUpdateTime = null;
        private Dictionary<long, double> CalculatedDistance = null;
        private double? Latitude = null;
        private double? Longitude = null;
        private CancellationTokenSource cancelLookGPS = new CancellationTokenSource();
        private IGeolocator geolocator = null;
        private IMapProvider MapProvider = null;
        private int FoundTaskCount = 0;
        private int[] AvailableRadiusList = new int[] { 500, 1000, 2000 };
        private int? SelectedRadius = null;
        private List<long> DataTypeForMeter = null;
        private List<Marker> locationMarkerList = null;
        private List<OpLocation> locationList = null;
        private List<OpTask> taskList = null;
        private OpLocation selectedLocation = null;
        private OpTask selectedTask = null;
        private string ContactUsLink = string.Empty;
        #endregion Private properties
        #region public SelectLocation()
        /// <summary>
        /// The parameterless constructor passes a null intent to the main constructor.
        /// </summary>
        public SelectLocation() : this(null)
        {
        }

        public SelectLocation(Intent intent) : base(intent)
        {
            InitializeComponent();

            // Logs the intent's content before any values are read from it.
            MobileLogger.Log(EventID.Forms.Login.IntentContent, MobileLogger.Params(Intent));

            // Created empty before the background task below starts, so the dictionary already
            // exists when that task runs.
            CalculatedDistance = new Dictionary<long, double>();
            ContactUsLink = Intent.TryGetValue<string>(FieldName.ContactUsLink);
            DataTypeForMeter = Intent.TryGetValue<List<long>>(FieldName.DataTypeForMeter);

            bBack.Clicked += BBack_Clicked;
            bContinue.Clicked += BContinue_Clicked;
            bWorkOrderList.Clicked += BWorkOrderList_Clicked;
            bContact.Clicked += BContact_Clicked;

            // Contact stays hidden when the page opens.
            bContact.IsVisible = false;

            LockContinueButton(lockButton: true);

            // PrepareData runs on the thread pool and is not awaited, so the constructor returns
            // at once and the page can appear before preparation finishes.
            Task.Run(() => PrepareData());
        }
        #endregion
        #region OnAppearing
        protected override void OnAppearing()
        {
            if (IsLoaded && _permissionGranted)
            {
                // Web view loaded and both coordinates known: hide the spinner, show the
                // established-coordinates text and filter the locations again by the selected
                // radius. The returned in-radius list is not used here.
                if (LoadWebViewCompleted && Latitude != null && Longitude != null)
                {
                    Device.BeginInvokeOnMainThread(delegate
                    {
                        pbCoordinates.IsRunning = false;
                        pbCoordinates.IsVisible = false;
                    });
                    Device.BeginInvokeOnMainThread(delegate
                    {
                        lCurrentCoordinates.Text = TranslateExtension.ResourceManager.GetString("CoordinatesEstablished");
                    });
                    GetWorkOrderListInRadius(locationList, SelectedRadius.Value, out List<OpLocation> locationsInRadius);
                }
                else if (LoadWebViewCompleted)
                {
                    // Web view loaded but coordinates still missing: show the spinner and request
                    // the current coordinates.
                    Device.BeginInvokeOnMainThread(delegate
                    {
                        pbCoordinates.IsVisible = true;
                        pbCoordinates.IsRunning = true;
                    });
                    GetCurrentCoordinates();
                }
                else if (!LoadWebViewCompleted)
                {
                    // Web view not loaded yet: clear the resource-completion flag before loading
                    // the resources again. The label is set directly because OnAppearing runs on
                    // the main thread.
                    LoadPageResourcesCompleted = false;
                    lCurrentCoordinates.Text = TranslateExtension.ResourceManager.GetString("CheckingGPSCoordinates");
                    LoadPageResources();
                }
            }
            // The base handler runs on every call, including when both checks above fail.
            base.OnAppearing();
        }
        #endregion
        #region GetBottomButtonList
        public BottomButton[] GetBottomButtonList()
        {
            // Returns null rather than an array, so this page supplies no bottom buttons.
            return null;
        }
        #endregion
    }
}
