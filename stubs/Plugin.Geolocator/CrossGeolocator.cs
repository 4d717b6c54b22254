// Stand-in for the Xam.Plugin.Geolocator package (not served here): CrossGeolocator.Current, the GPS
// (`using Plugin.Geolocator` in 012 SelectLocation/LocationDetails).
// The GPS reports the position named by the setting LORROTEC_GPS_POSITION="lat,lon" (decimal degrees with
// a dot, e.g. "46.0569,14.5058"; a third item "mock" marks it as coming from a mock provider). Without the
// setting there is no fix and the position is null.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        private static readonly Lazy<IGeolocator> implementation = new Lazy<IGeolocator>(() => new GeolocatorImplementation());

        public static IGeolocator Current => implementation.Value;

        private class GeolocatorImplementation : IGeolocator
        {
            public const string SettingName = "LORROTEC_GPS_POSITION";

            /// <summary>
            /// The configured position comes at once, so the timeout is never reached; a cancelled token
            /// cancels the call.
            /// </summary>
            public Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? cancelToken = null, bool includeHeading = false)
            {
                cancelToken?.ThrowIfCancellationRequested();

                return Task.FromResult(ReadSetting());
            }

            /// <summary>
            /// Reads "lat,lon[,mock]" from the setting; an unset, empty or unreadable setting gives null.
            /// </summary>
            private static Position ReadSetting()
            {
                string setting = Environment.GetEnvironmentVariable(SettingName);
                if (string.IsNullOrWhiteSpace(setting))
                    return null;

                string[] parts = setting.Split(',');
                if (parts.Length < 2 ||
                    !double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double latitude) ||
                    !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double longitude) ||
                    latitude < -90 || latitude > 90 || longitude < -180 || longitude > 180)
                    return null;

                return new Position(latitude, longitude)
                {
                    IsFromMockProvider = parts.Length > 2 && string.Equals(parts[2].Trim(), "mock", StringComparison.OrdinalIgnoreCase)
                };
            }
        }
    }
}
