/*
 * Reads the current culture name and local time zone ID, and sets the culture.
 */
using System.Globalization;

namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface IRegionInfo
    {
        string GetCultureName();
        void SetCultureInfo(CultureInfo cultureInfo);
        string GetLocalTimeZoneID();
    }
}
