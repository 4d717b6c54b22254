/*
 * Builds the list of detail pages shown for one location, each page being an ILocationDetails kept
 * in the observable Items collection. The three-argument constructor reads location flags from the
 * session's active location view definitions and seeds Items with at most one page: an average
 * page, or a single-meter page. Update then builds one page per non-tank meter, orders them,
 * numbers them and appends them to Items on the UI thread.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Linq;
using System.Collections.ObjectModel;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Interfaces;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Mobile.SITA2.ViewModels
{
    public class LocationDetailsViewModel
    {
        UserSession UserSession { get; set; }
        public OpLocation Location { get; set; }

        public ObservableCollection<ILocationDetails> Items { get; set; }
        public Command LoadItemsCommand { get; set; }
        public string Title { get; set; }
        public int? MeterCount { get; private set; }

        public bool HasMeters { get; private set; }

        public MeterTypeClass MeterTypeClass { get; private set; }

        public bool HasInstallationTank { get; private set; }


        public LocationDetailsViewModel(UserSession session, OpLocation location)
        {
            UserSession = session;
            Title = location?.Name;
            Items = new ObservableCollection<ILocationDetails>();
        }

        public LocationDetailsViewModel(UserSession session, OpLocation location, System.Collections.Generic.List<ValueItem> summaryValues) : this(session, location)
        {
            UserSession = session;
            Location = location;
            // Each value is read through the session's LOCATION view definition, so this
            // constructor needs a session with that entry and a non-null location.
            MeterTypeClass = (MeterTypeClass)Location.GetDynamicValue<int>(
                    UserSession.ActiveViewDefinitions[ReferenceType.LOCATION]
                    , 10025L);

            HasMeters = Location.GetDynamicValue<int>(
                    UserSession.ActiveViewDefinitions[ReferenceType.LOCATION]
                    , 10003L) != 0;
            MeterCount = Location.GetDynamicValue<int>(
                    UserSession.ActiveViewDefinitions[ReferenceType.LOCATION]
                    , 10193L);

            // The key is built by concatenation, for example "MET1_10018_0"; slot 2 is read only
            // when slot 1 is not a tank.
            var slotMeterType = Location.GetDynamicValue<long>(
                    UserSession.ActiveViewDefinitions[ReferenceType.LOCATION]
                    , "MET" + 1 + "_" + 10018L + "_" + 0);
            if(slotMeterType != (int)MeterType.Tank)
            {
                slotMeterType = Location.GetDynamicValue<long>(
                    UserSession.ActiveViewDefinitions[ReferenceType.LOCATION]
                    , "MET" + 2 + "_" + 10018L + "_" + 0);
            }
            HasInstallationTank = slotMeterType == (int)MeterType.Tank;

            if (MeterCount != null)
            {
                // Clamps the count when the meters flag is off, for example 3 becomes 1, so the
                // single-meter page below is chosen instead of the average page.
                if (MeterCount > 0 && !HasMeters)
                {
                    MeterCount = 1;
                }
            }
            // The average page needs a tank, the operator permission and more than one meter; it
            // uses index -1 so it stays apart from the meter pages, which are numbered from 0.
            if (HasInstallationTank && UserSession.LoggedOperator.HasPermission((int)Operation.WEBSITA_OPERATION_AVG))
            {
                if (MeterCount != null)
                {
                    if (MeterCount > 1)
                    {
                        Items.Insert(0, new LocationDetailsAvgModel(UserSession, Location, summaryValues, MeterCount) { currentMeterIndex = -1 });
                    }
                }
            }
            // Because this needs exactly one and the average page needs more than one, Items holds
            // at most one entry after construction.
            if (MeterCount != null)
            {
                if (MeterCount == 1)
                {
                    Items.Insert(0, new LocationDetailsModel(UserSession, Location) { currentMeterIndex = 0 });
                }
            }
        }

        public void Update(UserSession session, OpLocation location, int? meterCount = null)
        {
            try
            {
                // ADD NEW ITEMS
                Location = location;
                var meterPages = new ObservableCollection<ILocationDetails>();
                // A null CurrentMeters gives no pages instead of throwing; tank meters never get
                // their own page.
                foreach (var opMeter in Location.CurrentMeters?.Where(q => (q.IdMeterType != (int)MeterType.Tank)) ?? new System.Collections.Generic.List<OpMeter>())
                {
                    var locationDetailsModel = new LocationDetailsModel(session, Location, opMeter);
                    meterPages.Add(locationDetailsModel);
                }
                // APPLY SORTING
                meterPages = new ObservableCollection<ILocationDetails>(meterPages.OrderBy((ILocationDetails q) => q.DeviceStatus).ThenBy(w => w.FuelStatus));
                // Indices follow the sorted order, so the page with the lowest DeviceStatus, then
                // the lowest FuelStatus, gets 0.
                meterPages.ForEach(q => q.currentMeterIndex = meterPages.IndexOf(q));
                // An average page left by the constructor is kept and only given the new location.
                if ((Items.Count == 1) && Items.First() is LocationDetailsAvgModel)
                {
                    (Items.FirstOrDefault() as LocationDetailsAvgModel).Location = location;
                }
                // Existing Items are not cleared, so the new pages are appended after any entries
                // already present.
                if (meterCount == null || meterCount > 1)
                {
                    foreach (var item in meterPages)
                    {
                        // The catch only covers scheduling the call. An exception inside the
                        // queued action is not caught here, and the pages appear after Update
                        // returns.
                        try
                        {
                            // ADD ITEMS USING MAIN THREAD FOR UI CONTROLS
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                Items.Add(item);
                            });
                        }
                        catch (System.Exception Ex)
                        {
                            MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.Exception, Ex);
                        }
                    }
                }
            }
            catch (System.Exception Ex)
            {
                MobileLogger.Log(EventID.ViewModels.LocationDetailsModel.Exception, Ex);
            }
        }
    }
}
