/*
 * Reads and sets the thread's culture, and reports the local time zone's identifier.
 */
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using System.Globalization;
using System;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    class RegionInfoImplementation : IRegionInfo
    {
        public string GetCultureName()
        {
            var cultureName = CultureInfo.CurrentCulture.Name;

            // The invariant culture has an empty name, so in that case en-GB is reported instead.
            if (!String.IsNullOrEmpty(cultureName))
            {
                return cultureName;
            }

            return "en-GB";
        }

        /// <summary>
        ///  Sets the current UI culture and the current culture
        /// </summary>
        public void SetCultureInfo(CultureInfo cultureInfo)
        {
            CultureInfo.CurrentUICulture = cultureInfo;
            CultureInfo.CurrentCulture = cultureInfo;
        }

        public string GetLocalTimeZoneID()
        {
            // The ID comes from the runtime's time zone data, so its form follows the platform.
            return TimeZoneInfo.Local.Id;
        }
    }
}
