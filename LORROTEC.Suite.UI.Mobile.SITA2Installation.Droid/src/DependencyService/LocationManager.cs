/*
 * Reports whether the device's secure mock-location setting is on, reading it through the
 * application context's content resolver on each access. Only the exact stored string "0" counts
 * as off; any other value reports enabled.
 */
using Android.OS;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService;
using Plugin.CurrentActivity;
using System;
using System.Text;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    class LocationManager : ILocationManager
    {
        public bool IsMockSettigsEnabled
        {
            get
            {
                if (Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.MockLocation).Equals("0"))
                {
                    return false;
                }
                return true;
            }
        }
    }
}
