/*
 * An immutable latitude and longitude pair, set only through the constructor.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils
{
	public struct Position
	{
		public Position(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }

		public double Longitude { get; }
	}
}
