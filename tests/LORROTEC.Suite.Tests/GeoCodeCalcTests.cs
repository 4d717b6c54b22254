// 007 GeoCodeCalc: the distance SelectLocation (J14) compares with the chosen radius in metres.
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.DistanceCalculation;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    public class GeoCodeCalcTests
    {
        [Fact]
        public void CalcDistance_gives_metres_kilometres_and_miles()
        {
            // 0.009 degrees of latitude is about 1000.8 m anywhere on the meridian.
            Assert.InRange(GeoCodeCalc.CalcDistance(54.35, 18.65, 54.359, 18.65, GeoCodeCalcMeasurement.Meters), 999.5, 1002);
            // Gdansk - Krakow, about 486 km.
            double km = GeoCodeCalc.CalcDistance(54.352, 18.6466, 50.0647, 19.945, GeoCodeCalcMeasurement.Kilometers);
            Assert.InRange(km, 480, 492);
            Assert.InRange(GeoCodeCalc.CalcDistance(54.352, 18.6466, 50.0647, 19.945, GeoCodeCalcMeasurement.Miles), km / 1.61, km / 1.608);
            Assert.Equal(0, GeoCodeCalc.CalcDistance(54.35, 18.65, 54.35, 18.65, GeoCodeCalcMeasurement.Meters));
        }
    }
}
