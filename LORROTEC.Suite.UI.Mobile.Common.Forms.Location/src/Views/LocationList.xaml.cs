/*
 * A Xamarin.Forms page that lists locations beside a Leaflet-style map drawn in a web view, with
 * sortable headers and a back arrow. The constructor binds a LocationViewModel and seeds
 * per-header sort orders from the operator settings. It also builds the map HTML through
 * OpenStreetMapsProvider with injected JavaScript, and registers itself as the map view's page so
 * map callbacks reach it. LoadPageResources fills icons and localized labels. OnTooltipClick and
 * OnPageFinished take the map events; OnTooltipClick opens the selected location's details, and
 * OnPageFinished records that the map has loaded.
 */
using FFImageLoading.Forms;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Resources;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SortType = LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper.SortType;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationList : BasePage, IBasePage, IMapPage
    {
        private string jsToInvoke;
        /// <summary>
        /// Stays false until OnPageFinished reports that the map web view has finished loading.
        /// </summary>
        private bool isMapLoaded = false;

        private IMapProvider MapProvider;
        private LocationViewModel ViewModel;

        private TaskStatus SearchButtonPressedTaskStatus = TaskStatus.WaitingForActivation;

        #region FilterAndSorting

        /// <summary>
        /// Static, so one value is shared by every LocationList instance instead of each page
        /// keeping its own.
        /// </summary>
        public static bool IsLocationSelected = false;

        private Action<View, object> MapClick;
        public bool againRefresh = false;

        /// <summary>
        /// Holds only the headers whose sort type the operator settings define, so a header absent
        /// here has no stored order.
        /// </summary>
        private Dictionary<SortableHeaderType, SortType> SortTypeDictionary;

        #endregion FilterAndSorting
        public LocationList(Intent intent) : base(intent)
        {
            // Assigned before InitializeComponent so that translation lookups made while the XAML
            // loads resolve against this assembly's resource file.
            TranslateExtension.LocalResourceManager = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Resources.Resources.ResourceManager;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            // Shows the busy indicator before the view model exists and before anything is bound.
            DisplayActivityIndicator();
            ViewModel = new LocationViewModel();
            BindingContext = ViewModel;
            ItemsListView.ItemSelected += ItemsListView_ItemSelected;
            // The search box is cleared only when the XAML produced one.
            if (SearchView != null)
                SearchView.Text = "";

            #region FilterAndSorting

            // For example, if only the fuel-level and location-name sort types have values, the
            // dictionary ends up with exactly those two entries.
            SortTypeDictionary = new Dictionary<SortableHeaderType, SortType>();
            if (UserSession.OperatorSettings.FuelLevelSortType.HasValue)
                SortTypeDictionary.Add(SortableHeaderType.FuelLevel, UserSession.OperatorSettings.FuelLevelSortType.Value);
            if (UserSession.OperatorSettings.LastReadoutDateSortType.HasValue)
                SortTypeDictionary.Add(SortableHeaderType.LastReadoutDate, UserSession.OperatorSettings.LastReadoutDateSortType.Value);
            if (UserSession.OperatorSettings.LocationNameSortType.HasValue)
                SortTypeDictionary.Add(SortableHeaderType.LocationName, UserSession.OperatorSettings.LocationNameSortType.Value);
            if (UserSession.OperatorSettings.LocationStatusSortType.HasValue)
                SortTypeDictionary.Add(SortableHeaderType.LocationStatus, UserSession.OperatorSettings.LocationStatusSortType.Value);

            #endregion FilterAndSorting

            // Gives the web view a reference to this page, which implements IMapPage, so map
            // events can be routed to OnTooltipClick and OnPageFinished.
            MapView.mapPage = this;
            MapProvider = new OpenStreetMapsProvider();
            // The provider is initialized before GenerateMap builds the HTML from it.
            MapProvider.Initialize();

            // Runs when any popup opens. If the popup's marker carries a customId, the script
            // stores the event in the global q, converts the id to a number and passes it to
            // CSharp.MarkerClick. Popups on markers without a customId trigger nothing.
            string javascriptCode = "map.on('popupopen', function(e) { if(e.popup._source.options.customId) { q = e; var id = Number(e.popup._source.options.customId); CSharp.MarkerClick(id); } });";
            MapView.Source = new HtmlWebViewSource() { Html = MapProvider.GenerateMap(javascriptCode) };

            // A tap on the arrow area takes the same path as the system back action.
            NavigationArrowStackLayout.GestureRecognizers.Add(new TapGestureRecognizer((sender, e) =>
            {
                OnBackButtonPressed();
            }));
        }

        public BottomButton[] GetBottomButtonList()
        {
            return null;
        }

        public void LoadPageResources()
        {
            fuelStatusIcon.Source = StyleManager.GetImageSource("fuelStatus3.png");
            locationIcon.Source = StyleManager.GetImageSource("location.png");
            readoutDateIcon.Source = StyleManager.GetImageSource("calendar.png");
            deviceStatusIcon.Source = StyleManager.GetImageSource("deviceStatus.png");
            // When there is no intent, or the intent carries no image, the page falls back to the
            // bundled logo asset.
            if (Intent != null && Intent.HasValue(Common.Core.Utils.Enums.FieldName.Image))
            {
                applicationLogo.Source = Intent.TryGetValue<ImageSource>(Common.Core.Utils.Enums.FieldName.Image);
            }
            else
            {
                applicationLogo.Source = StyleManager.GetImageSource("evaLogo.png", ResourceType.Assets);
            }
            fuelStatusLabel.Text = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Resources.Resources.FuelStatus;
            locationLabel.Text = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Resources.Resources.Location;
            readoutDateLabel.Text = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Resources.Resources.LastReadout;
            deviceStatusLabel.Text = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Resources.Resources.DeviceStatus;
            listviewInfoLabel.Text = LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Resources.Resources.NoDataToDisplay;

            // The list background comes from the background resource set, while the icons above
            // use the default resource type.
            ListViewBackground.Source = StyleManager.GetImageSource("listview.jpg", ResourceType.Background);
            ItemsListView.SeparatorColor = Color.White;

            locationWithProblem.Source = StyleManager.GetImageSource("deviceStatusError.png");
            locationWithoutProblem.Source = StyleManager.GetImageSource("deviceStatusOK.png");
        }

        /// <summary>
        /// Gets an action to perform when a message has been received.
        /// </summary>
        /// <returns>The action to consume.</returns>
        public Action<Xamarin.Forms.IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, ev) =>
            {
            };
        }

        public void OnMarkerClick(long idLocation)
        {
        }

        public void OnTooltipClick(long idLocation)
        {
            // The id comes from the marker's popup tooltip and selects the location whose details
            // are opened.
            OpenLocationDetails(idLocation);
        }

        public void OnPageFinished()
        {
            isMapLoaded = true;
        }

    }
}
