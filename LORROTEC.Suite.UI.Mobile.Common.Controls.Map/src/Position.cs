/*
 * Holds a latitude and longitude pair as doubles; the constructor stores them without any range
 * check.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public Position(double latitude, double longitude)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
        }
    }
}
