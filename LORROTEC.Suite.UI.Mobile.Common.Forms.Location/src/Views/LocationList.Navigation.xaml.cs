/*
 * Navigation handlers for the location list page. A navigation-arrow tap runs the back-button
 * handler, while opening details finds the location with the given id among the view model's
 * items, loads it with flow flags into the page Intent, messages the details source and then
 * clears the list selection.
 */
using System.Linq;
using LORROTEC.Suite.UI.Business;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.ViewModels;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    public partial class LocationList : BasePage, Controls.Map.Interfaces.IMapPage
    {
        /// <summary>
        /// Sender and event args are ignored, so the arrow takes the same path as a back-button
        /// press.
        /// </summary>
        private void OnNavigationArrowTapped(View sender, object e)
        {
            OnBackButtonPressed();
        }

        private async void OpenLocationDetails(long idLocation)
        {
            try
            {
                MobileLogger.Log(EventID.Forms.Location.LocationList.EnterFunction);

                // A null view model or item list falls through to the not-found branch; if ids
                // repeat, the first match is used.
                var selectedLocation = ViewModel?.AllItems?.FirstOrDefault(q => q.BaseLocation.IdLocation == idLocation);
                if (selectedLocation == null)
                {
                    MobileLogger.Log(EventID.Forms.Location.LocationList.Info, MobileLogger.Params($"Cannot find location: {idLocation}"));
                    // When no item matches, nothing is sent and the list selection stays as it
                    // was.
                    return;
                }

                Intent.AddValue(FieldName.PreSelectedLocation, selectedLocation.BaseLocation);
                Intent.AddValue(FieldName.FlowTypeValue, false);
                Intent.AddValue(FieldName.UpdateDataValue, true);
                Intent.AddValue(FieldName.NoSnackbarErrorValue, false);
                Intent.AddValue(FieldName.MoveNext, true);
                SendMessage(MessageSource.LocationDetails, Intent, "MainApp");
                // Selection is cleared only after the message is sent, so an exception before this
                // point leaves it set.
                ItemsListView.SelectedItem = null;

                MobileLogger.Log(EventID.Forms.Location.LocationList.EnterFunction);
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed here, because an async void method has no
                // caller to receive them.
                MobileLogger.Log(EventID.Forms.Location.LocationList.Exception, ex);
            }
        }
    }
}
