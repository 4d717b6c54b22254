using System;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map.DistanceCalculation
{
    /// <summary>
    /// Great-circle distance between two coordinates given in degrees (haversine formula on a
    /// sphere with the Earth's mean radius).
    /// </summary>
    public static class GeoCodeCalc
    {
        public const double EarthRadiusInMeters = 6371008.8;
        private const double MetersPerMile = 1609.344;

        public static double ToRadian(double degrees)
        {
            return degrees * Math.PI / 180d;
        }

        public static double CalcDistance(double lat1, double lng1, double lat2, double lng2, GeoCodeCalcMeasurement measurement)
        {
            double dLat = ToRadian(lat2 - lat1);
            double dLng = ToRadian(lng2 - lng1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ToRadian(lat1)) * Math.Cos(ToRadian(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            // The clamp keeps rounding from pushing a above 1 for antipodal points.
            double meters = EarthRadiusInMeters * 2 * Math.Asin(Math.Sqrt(Math.Min(1d, a)));

            switch (measurement)
            {
                case GeoCodeCalcMeasurement.Kilometers:
                    return meters / 1000d;
                case GeoCodeCalcMeasurement.Miles:
                    return meters / MetersPerMile;
                default:
                    return meters;
            }
        }
    }
}
