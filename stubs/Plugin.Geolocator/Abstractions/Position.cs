// Stand-in for the Xam.Plugin.Geolocator package (not served here): Position, read by 011
// DetectionSignalPage and 012 SelectLocation (Latitude, Longitude, IsFromMockProvider).
namespace Plugin.Geolocator.Abstractions
{
    /// <summary>
    /// A GPS fix in degrees (WGS84).
    /// </summary>
    public class Position
    {
        public Position()
        {
        }

        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>
        /// Whether the fix came from a mock location provider instead of the GPS.
        /// </summary>
        public bool IsFromMockProvider { get; set; }
    }
}
