using System;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Geolocator;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    public partial class SelectLocation : BasePage, IBasePage, IMapPage
    {
        /// <summary>
        /// Background, radius picker (first radius preselected), GPS and the map page. The map is
        /// loaded last; its OnPageFinished starts the coordinate lookup.
        /// </summary>
        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.EnterFunction);

            PageBackground.Source = Intent.TryGetValue<ImageSource>(FieldName.LoadBackground);

            if (SelectedRadius == null)
            {
                SelectedRadius = AvailableRadiusList[0];
            }

            // The picker is filled and set before its handler is attached, so the preselection
            // does not count as a radius change.
            pPicker.SelectedIndexChanged -= PPicker_SelectedIndexChanged;
            pPicker.ItemsSource = AvailableRadiusList.Select(q => $"{q} m").ToList();
            pPicker.SelectedIndex = Array.IndexOf(AvailableRadiusList, SelectedRadius.Value);
            pPicker.SelectedIndexChanged += PPicker_SelectedIndexChanged;

            if (geolocator == null)
            {
                geolocator = CrossGeolocator.Current;
            }

            if (locationMarkerList == null)
            {
                locationMarkerList = new System.Collections.Generic.List<Controls.Map.Marker>();
            }

            webView2.mapPage = this;
            InitMapWebView();

            LoadPageResourcesCompleted = true;
            MobileLogger.Log(EventID.Forms.Location.SelectLocation.ExitFunction);
        }

        /// <summary>
        /// A new task of the operator at the location, not yet saved (IdTask 0): not started,
        /// registered by the operator now, for the operator's distributor.
        /// </summary>
        public static OpTask CreateNewTask(IMobileDataProvider mobileDataProvider, int idOperator, int idDistributor, OpLocation location)
        {
            if (location == null)
            {
                return null;
            }

            OpTask task = new OpTask
            {
                IdTaskStatus = (int)OpTaskStatus.Enum.Not_Started,
                IdOperatorRegistering = idOperator,
                IdOperatorPerformer = idOperator,
                IdDistributor = idDistributor,
                CreationDate = DateTime.Now,
                IdLocation = location.IdLocation,
                Location = location
            };

            MobileLogger.Log(EventID.Forms.Location.SelectLocation.AssignNewTask, MobileLogger.Params(location.IdLocation));
            return task;
        }
    }
}
